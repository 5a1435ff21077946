using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PriviNia
{
    /// <summary>
    /// 校对结果标记类
    /// </summary>
    public class AddMarkProgressForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;

        public AddMarkProgressForm(string time_text)
        {
            InitializeComponent();
            label1.Text = time_text;
        }
        private void AddMarkProgressForm_Shown(object sender, EventArgs e)
        {
            int mark_num = 0;
            string reasons = SelriVikCorrectMethod.GetWrongReasonsString();
            JavaScriptSerializer jsObj = new JavaScriptSerializer();
            foreach (Result.PPTCorrectResult entry in SelriVikCorrectMethod.selrivikcorrectresults)
            {
                PowerPoint.Slide slide = entry.sentence.Parent.Parent;
                foreach (Result.CorrectResult result in jsObj.Deserialize<List<Result.CorrectResult>>(entry.error_string))
                {
                    //错误词位置,offset从0开始
                    int start = entry.offset + int.Parse(result.offset);
                    PowerPoint.TextRange range = entry.sentence.Characters(start + 1, result.error_word.Length);
                    Result.WrongReason reason = SelriVikCorrectMethod.GetErrorType(reasons, result.error_classify);
                    string mark_text = result.error_word + "→" + result.right_word;
                    //标记宽度按错误词的字宽估算
                    float width = range.BoundWidth / Math.Max(1, result.error_word.Length) * mark_text.Length;
                    //标记放在错误词下方
                    PowerPoint.Shape mark = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, range.BoundLeft, range.BoundTop + range.BoundHeight, width, range.BoundHeight);
                    mark.TextFrame.TextRange.Text = mark_text;
                    mark.Fill.ForeColor.RGB = ColorTranslator.ToOle(ColorTranslator.FromHtml(reason.color));
                    mark.Tags.Add("selrivikcorrect", "1");
                    mark.Tags.Add("error_word", result.error_word);
                    mark.Tags.Add("right_word", result.right_word);
                    mark.Tags.Add("classify", reason.classify);
                    mark.Tags.Add("color", reason.color);
                    string error_num = slide.Tags["error_num"];
                    slide.Tags.Add("error_num", ((error_num == "" ? 0 : int.Parse(error_num)) + 1).ToString());
                    mark_num++;
                }
            }
            label2.Text = "共标记错误:" + mark_num.ToString() + "处";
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "共用时:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "正在标记错误...";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(154, 70);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(66, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "确  定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // AddMarkProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 106);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMarkProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "校对完成";
            this.Shown += new System.EventHandler(this.AddMarkProgressForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
