/*
 * Dialog for choosing the subject domain of the text. The list is filled from the '|'-separated
 * domains value in UISetting.ini, and the current SelriVikCorrectMethod.domain is preselected. OK
 * writes the choice both to that static field and back to the ini file before closing; Cancel
 * closes without saving.
 */
using System;
using System.Windows.Forms;

namespace PriviNia
{
    /// <summary>
    /// 学科领域设置类
    /// </summary>
    public class SciSettingForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        public SciSettingForm()
        {
            InitializeComponent();
            comboBox1.Items.AddRange(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "domains").Split('|'));
            // IndexOf gives -1 when the saved domain is not in the list, for example an empty
            // domain before any choice is saved. Math.Max turns that -1 into 0, so the first
            // domain is selected instead.
            comboBox1.SelectedIndex = Math.Max(0, comboBox1.Items.IndexOf(SelriVikCorrectMethod.domain));
        }
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            SelriVikCorrectMethod.domain = comboBox1.Text;
            // The field changes the domain for the running session, and the ini entry is what
            // ThisAddIn reads back at the next startup.
            SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "domain", comboBox1.Text);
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "学科领域";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(81, 24);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(180, 20);
            this.comboBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(123, 62);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(66, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "确  定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(195, 62);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(66, 28);
            this.button2.TabIndex = 3;
            this.button2.Text = "取  消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // SciSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(273, 100);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SciSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设定文本所属领域";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
