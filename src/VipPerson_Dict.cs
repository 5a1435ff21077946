/*
 * Window listing important persons. When it is constructed, it requests getDict_vipPersonsByToken
 * for the current user and token. The JSON reply is turned into rows of name, rank and titles and
 * shown in a three-column list, and the only button closes the window.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace PriviNia
{
    /// <summary>
    /// 重要人物库
    /// </summary>
    public class VipPerson_Dict : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button button1;

        public VipPerson_Dict()
        {
            InitializeComponent();
            // The request runs in the constructor, so the form is filled before it is first shown.
            // The user name is added to the URL without encoding.
            string responsestr = SelriVikCorrectMethod.GetGeneralContent("getDict_vipPersonsByToken?user_code=" + SelriVikCorrectMethod.username + "&token=" + Globals.ThisAddIn.token);
            // Any failure while parsing or filling, such as an empty or malformed reply, is
            // swallowed. The list then stays empty, or keeps the rows added before the failure.
            try
            {
                foreach (Result.GetVipPersonResult vip in new JavaScriptSerializer().Deserialize<List<Result.GetVipPersonResult>>(responsestr))
                {
                    // A person's titles are joined with '、' into one cell; titles A and B show as
                    // "A、B".
                    listView1.Items.Add(new ListViewItem(new string[] { vip.name, vip.rank, string.Join("、", vip.title) }));
                }
            }
            catch (Exception)
            {
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(440, 260);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "姓名";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "级别";
            this.columnHeader2.Width = 60;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "职务";
            this.columnHeader3.Width = 260;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(386, 282);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(66, 28);
            this.button1.TabIndex = 1;
            this.button1.Text = "关  闭";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // VipPerson_Dict
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 320);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipPerson_Dict";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "重要人物";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
