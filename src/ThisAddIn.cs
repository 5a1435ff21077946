/*
 * Add-in startup. It reads fixed values and server paths from Setting.ini and user choices from
 * UISetting.ini into SelriVikCorrectMethod's static fields and the fields below. It then restores
 * the ribbon's check-level buttons and same-word checkbox, and tries to log in with the saved
 * token. apppath must be set first, because every later read builds its file path from it.
 */
using System;
using System.IO;

namespace PriviNia
{
    public partial class ThisAddIn
    {
        public string dic_url = "";
        public string correct_url = "";
        public string correct_type = "";
        /// <summary>
        /// Token appended to server requests, for example by Special_Dict and Update; it is loaded
        /// from UISetting.ini at startup.
        /// </summary>
        public string token = "";
        /// <summary>
        /// Defaults to 20. Startup replaces it with the saved value when that value parses as an
        /// integer.
        /// </summary>
        public int timeout = 20;
        public int send_type = 0;
        public int split_type = 0;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            SelriVikCorrectMethod.apppath = Path.GetDirectoryName(typeof(ThisAddIn).Assembly.Location) + Path.DirectorySeparatorChar;
            SelriVikCorrectMethod.msgboxtitle = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "msgboxtitle");
            SelriVikCorrectMethod.version = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "version");
            SelriVikCorrectMethod.username = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username");
            token = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token");
            SelriVikCorrectMethod.domain = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "domain");
            correct_type = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "correct_type");
            // A missing or empty correct_type falls back to "1".
            if (correct_type == "")
            {
                correct_type = "1";
            }
            // The key name is built from correct_type: type 1 reads correctpath1 and type 2 reads
            // correctpath2.
            correct_url = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "correctpath" + correct_type);
            dic_url = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "dicpath");
            int txt;
            if (int.TryParse(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "timeout"), out txt))
            {
                timeout = txt;
            }
            else
            {
                // Any value that is not an integer, including an empty one, resets the timeout to
                // 20.
                timeout = 20;
            }
            // 按保存的设置显示校对精度与批处理
            Ribbon1 ribbon = Globals.Ribbons.Ribbon1;
            // Only a saved checklevel of "4" selects button24; any other value, including an empty
            // one, selects button23. The two buttons always get opposite Tag values and images.
            bool coverage = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "checklevel") != "4";
            ribbon.button23.Tag = coverage ? "true" : "false";
            ribbon.button23.Image = coverage ? Resource._checked : Resource._unchecked;
            ribbon.button24.Tag = coverage ? "false" : "true";
            ribbon.button24.Image = coverage ? Resource._unchecked : Resource._checked;
            // The checkbox is ticked only when sameword is exactly "1".
            ribbon.checkBox1.Checked = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "sameword") == "1";
            // 保存的令牌仍有效时保持登录
            if (SelriVikCorrectMethod.Login("", "", false))
            {
                ribbon.ShowLoginedGroups();
            }
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
        }

        #region VSTO 生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
