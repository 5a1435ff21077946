/*
 * Nested struct types that hold the data returned by text checking, word lists, login and document
 * queries, plus PowerPoint text ranges paired with their text. Most fields are strings, even ones
 * that hold numbers such as offsets, codes and confidence, so callers parse them before doing
 * arithmetic or comparisons. The types only store values and contain no logic. Being structs, they
 * are copied on assignment, so changing a copy does not change the original.
 */
using System.Collections.Generic;

namespace PriviNia
{
    class Result
    {
        /// <summary>
        /// Offset and confidence are strings here, so they must be parsed before they are used to
        /// index into the text or compared against a threshold.
        /// </summary>
        public struct CorrectResult
        {
            public string offset { get; set; }			//错误词语在文本中的位置，从0开始
            public string error_word { get; set; }		//错误词
            public string right_word { get; set; }		//建议词
            public string type { get; set; }			//错误类型 是否为高敏感词等 
            public string confidence { get; set; }		//可信性 
            public string error_classify { get; set; }   //错误类型,错词候选、格式不规格、内容不恰当、语法错误等

        }


        public struct WrongReason       //错因 
        {
            public string reason { get; set; }
            public string classify { get; set; }
            public string color { get; set; }
            public string pid { get; set; }
            public string id { get; set; }
        }

        public struct WrongReasons
        {
            public string msg { get; set; }       //错因信息
            /// <summary>
            /// WrongReason is a struct, so a list element cannot be changed in place: read it,
            /// change the copy, then store it back at the same index.
            /// </summary>
            public List<Result.WrongReason> wrongReasonModels { get; set; }
        }

        public struct LoginResult
        {
            /// <summary>
            /// Login success is carried as a string code and the message, not as a bool.
            /// </summary>
            public string ret_code { get; set; }
            public string token { get; set; }
            public string msg { get; set; }
        }

        public struct GetRightWordResult
        {
            public string right_word { get; set; }
            public string context { get; set; }
            public string add_time { get; set; }
        }

        public struct ReturnResult
        {
            public string return_code { get; set; }
            public string return_msg { get; set; }
        }

        public struct GetWrongWordResult
        {
            public string wrong_word { get; set; }
            public string right_word { get; set; }
            public string context { get; set; }
            public string add_time { get; set; }
        }

        public struct GetSpecialWordResult
        {
            public string special_word { get; set; }
            public string right_word { get; set; }
            public string context { get; set; }
            public string add_time { get; set; }
        }

        public struct GetVipPersonResult
        {
            public string name { get; set; }
            public string rank { get; set; }
            /// <summary>
            /// A person can have several titles, so title is a list rather than a single string.
            /// </summary>
            public List<string> title { get; set; }
        }

        public struct DomainResult
        {
            public string domain { get; set; }
            /// <summary>
            /// Weight is the only floating-point field among these types.
            /// </summary>
            public double weight { get; set; }			//权重
        }

        public struct PPTSentence
        {
            /// <summary>
            /// Unlike CorrectResult and ErrorResult, the offset here is an int and sits next to the
            /// live PowerPoint TextRange that the text came from.
            /// </summary>
            public Microsoft.Office.Interop.PowerPoint.TextRange sentence { get; set; }
            public string text { get; set; }
            public int offset { get; set; }
        }

		public struct PPTCorrectResult
        {
            public Microsoft.Office.Interop.PowerPoint.TextRange sentence { get; set; }
            public string text { get; set; }
            public int offset { get; set; }
            /// <summary>
            /// Same three fields as PPTSentence, plus the error text found in that range.
            /// </summary>
            public string error_string { get; set; }
        }

        //纠错结果
        public struct ErrorResult
        {
            public string error_word { get; set; }			//错误词
            public string right_word { get; set; }			//正确词
            public string text { get; set; }				//文本内容
            public string type { get; set; }				//类型 0:标点，1:检错候选， 2: 语法归纳库，兼检错,3：专名纠错结果 5：高敏感 7高频错词库结果
            public string error_type { get; set; }			//错误类型，0内容疑似不规范
            public string offset { get; set; }				//offset+1即为错误的位置
            public string parent_id { get; set; }			//父节点id
            public string error_classify { get; set; }

        }

        public struct CBQueryWord
        {
            /// <summary>
            /// Body is kept as an unparsed string, alongside status, success and timestamp, which
            /// are also strings.
            /// </summary>
            public string body { get; set; }
            public string code { get; set; }
            public string extra { get; set; }
            public string status { get; set; }
            public string success { get; set; }
            public string timestamp { get; set; }
        }

        public struct CBContent
        {
            public string docSource { get; set; }
            public string docXml { get; set; }
        }

        public struct CBBody
        {
            /// <summary>
            /// Each CBContent entry pairs a docSource string with a docXml string.
            /// </summary>
            public List<CBContent> content { get; set; }
        }

        public struct WechatLogin
        {
            public string ret_code { get; set; }
            /// <summary>
            /// Adds successFlag to the fields that LoginResult has.
            /// </summary>
            public string successFlag { get; set; }
            public string token { get; set; }
            public string msg { get; set; }
        }
    }
}
