/*
 * Correct-word dictionary window built on DictForm, with its own title, word label and list
 * request. Each row from the JSON reply holds the word, its context and the time it was added, and
 * a new word goes to SelriVikCorrectMethod.AddRightWord.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace PriviNia
{
    /// <summary>
    /// 正词库
    /// </summary>
    public class Right_Dict : DictForm
    {
        public Right_Dict() : base("正词库", "正确词", "getDict_rightWordsByToken")
        {
            //正确词没有建议词
            label2.Visible = false;
            textBox2.Visible = false;
            // Wrong_Dict and Special_Dict keep this column and give four values per row; here
            // GetRows gives only three.
            listView1.Columns.Remove(columnHeader2);
        }
        protected override IEnumerable<string[]> GetRows(JavaScriptSerializer jsonconverter, string responsestr)
        {
            return jsonconverter.Deserialize<List<Result.GetRightWordResult>>(responsestr).Select(r => new string[] { r.right_word, r.context, r.add_time });
        }
        protected override void AddWord()
        {
            SelriVikCorrectMethod.AddRightWord(textBox1.Text, textBox3.Text, true);
        }
    }
}
