/*
 * A small dialog that lets the user enter a bare server host, shows the host already stored in
 * Setting.ini, and on confirm probes three service endpoints on that host before saving them. Each
 * probe must return a non-empty body. The login and dictionary endpoints use port 8080 through
 * GetGeneralContent, the proofreading endpoint uses port 8020 through GetCorrectResult, and the
 * add-in's dic_url and correct_url are updated as each check passes.
 */
using System;
using System.Windows.Forms;

namespace PriviNia
{
    /// <summary>
    /// ip配置类
    /// </summary>
    public class IPConfigForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label2;

        public IPConfigForm()
        {
            InitializeComponent();
            textBox1.Text = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "loginpath").Replace("http://", "").Replace(":8080", "");
        }
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // GetGeneralContent swallows every error and returns an empty string, so an empty
            // result here means the host could not be reached or answered with nothing.
            if (SelriVikCorrectMethod.GetGeneralContent("http://" + textBox1.Text +":8080/shuyutong/plugInLoginVerification?type=word&userid=1&pwd=1&authedkey=1&call_time=1")=="")
            {
                MessageBox.Show("服务地址错误,无法登录!", SelriVikCorrectMethod.msgboxtitle);
                textBox1.Focus();
                textBox1.SelectAll();
                return;
            }
            // Settings are written after each successful probe, so if a later probe fails, the
            // earlier keys stay saved with the new host while the dialog stays open.
            SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "loginpath", "http://" + textBox1.Text + ":8080");
            if (SelriVikCorrectMethod.GetGeneralContent("http://" + textBox1.Text + ":8080/shuyutong/uploadDict_specialWordsByToken?user_code=1&special_word=1") == "")
            {
                MessageBox.Show("服务地址错误,无法增加词典!", SelriVikCorrectMethod.msgboxtitle);
                textBox1.Focus();
                textBox1.SelectAll();
                return;
            }
            SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "dicpath", "http://" + textBox1.Text + ":8080");
            Globals.ThisAddIn.dic_url = "http://" + textBox1.Text+":8080";
            // The proofreading service is checked on port 8020 through GetCorrectResult, which
            // also returns an empty string on any failure.
            if (SelriVikCorrectMethod.GetCorrectResult("http://" + textBox1.Text + ":8020/do?method=proofread&userid=1&text=1&domains=ALL&strict_degree=m&ukey=1") == "")
            {
                MessageBox.Show("服务地址错误,无法校对!", SelriVikCorrectMethod.msgboxtitle);
                textBox1.Focus();
                textBox1.SelectAll();
                return;
            }
            SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "correctpath1", "http://" + textBox1.Text + ":8020");
            // Both proofreading keys receive the same address.
            SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "correctpath2", "http://" + textBox1.Text + ":8020");
            Globals.ThisAddIn.correct_url = "http://" + textBox1.Text + ":8020";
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "服务器地址";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(93, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(184, 21);
            this.textBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(139, 87);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(66, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "确  定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(211, 87);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(66, 28);
            this.button2.TabIndex = 2;
            this.button2.Text = "取  消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(92, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(167, 24);
            this.label2.TabIndex = 3;
            this.label2.Text = "具体服务器请咨询管理员\r\n服务器ip示例：192.168.8.100";
            // 
            // IPConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 119);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置服务器地址";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
