/*
 * Key-monitoring word list window built on DictForm. Each row from the JSON reply holds the
 * monitored word, its correct word, context and time. Adding a word sends the user, both words,
 * the context and the token directly to the uploadDict_specialWordsByToken request.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace PriviNia
{
    /// <summary>
    /// 重点监控词库
    /// </summary>
    public class Special_Dict : DictForm
    {
        public Special_Dict() : base("重点监控", "监控词", "getDict_specialWordsByToken")
        {
        }
        protected override IEnumerable<string[]> GetRows(JavaScriptSerializer jsonconverter, string responsestr)
        {
            return jsonconverter.Deserialize<List<Result.GetSpecialWordResult>>(responsestr).Select(r => new string[] { r.special_word, r.right_word, r.context, r.add_time });
        }
        protected override void AddWord()
        {
            // Each value the user typed is URL-encoded, so characters such as & or = or Chinese
            // text cannot break the query string. The user name and token are appended as they
            // are.
            string response_str = SelriVikCorrectMethod.GetGeneralContent("uploadDict_specialWordsByToken" +
                "?user_code=" + SelriVikCorrectMethod.username +
                "&special_word=" + HttpUtility.UrlEncode(textBox1.Text) +
                "&right_word=" + HttpUtility.UrlEncode(textBox2.Text) +
                "&context=" + HttpUtility.UrlEncode(textBox3.Text) + "&token=" + Globals.ThisAddIn.token);
            // An empty or whitespace-only reply is treated as a failed add.
            if (response_str.Trim() == "")
            {
                MessageBox.Show("添加失败！", SelriVikCorrectMethod.msgboxtitle);
                return;
            }
            Result.ReturnResult Return = new JavaScriptSerializer().Deserialize<Result.ReturnResult>(response_str);
            // The server's message is shown for every result except '词语已存在', which is passed over
            // without a message box.
            if (Return.return_msg != "词语已存在")
            {
                MessageBox.Show(Return.return_msg, SelriVikCorrectMethod.msgboxtitle);
            }
        }
    }
}
