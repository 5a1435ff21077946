/*
 * Wrong-word dictionary window built on DictForm. Each row from the JSON reply holds the wrong
 * word, its correct word, context and time. A new entry goes to SelriVikCorrectMethod.AddWrongWord
 * with the wrong word, the correct word and the context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace PriviNia
{
    /// <summary>
    /// 错词库
    /// </summary>
    public class Wrong_Dict : DictForm
    {
        public Wrong_Dict() : base("错词库", "错误词", "getDict_wrongWordsByToken")
        {
        }
        protected override IEnumerable<string[]> GetRows(JavaScriptSerializer jsonconverter, string responsestr)
        {
            return jsonconverter.Deserialize<List<Result.GetWrongWordResult>>(responsestr).Select(r => new string[] { r.wrong_word, r.right_word, r.context, r.add_time });
        }
        protected override void AddWord()
        {
            // The order is wrong word, correct word, context, matching the text boxes for the
            // first, second and third fields.
            SelriVikCorrectMethod.AddWrongWord(textBox1.Text, textBox2.Text, textBox3.Text, true);
        }
    }
}
