using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace PriviNia
{
    /// <summary>
    /// 错误统计
    /// </summary>
    public class ErrorStats : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private Dictionary<string, int> counts = new Dictionary<string, int>();
        private Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private int total = 0;

        public ErrorStats()
        {
            InitializeComponent();
            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.ThisAddIn.Application.ActivePresentation.Slides)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (shape.Type == MsoShapeType.msoAutoShape && shape.Tags["selrivikcorrect"] != "")
                    {
                        if (!counts.ContainsKey(shape.Tags["classify"]))
                        {
                            counts.Add(shape.Tags["classify"], 0);
                            colors.Add(shape.Tags["classify"], ColorTranslator.FromHtml(shape.Tags["color"]));
                        }
                        counts[shape.Tags["classify"]] = counts[shape.Tags["classify"]] + 1;
                        total = total + 1;
                    }
                }
            }
            if (total == 0)
            {
                label1.Text = "没有错误标记";
                return;
            }
            label1.Text = "";
            foreach (KeyValuePair<string, int> pair in counts)
            {
                label1.Text = label1.Text + pair.Key + ": " + pair.Value.ToString() + "处 (" + (100.0 * pair.Value / total).ToString("f1") + "%)\r\n";
            }
            label1.Text = label1.Text.TrimEnd();
        }
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            float startangle = -90;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (KeyValuePair<string, int> pair in counts)
            {
                float sweepangle = 360f * pair.Value / total;
                using (SolidBrush brush = new SolidBrush(colors[pair.Key]))
                {
                    e.Graphics.FillPie(brush, 10, 10, pictureBox1.Width - 20, pictureBox1.Height - 20, startangle, sweepangle);
                }
                startangle = startangle + sweepangle;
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(240, 240);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(264, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 220);
            this.label1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(378, 258);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(66, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "确  定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ErrorStats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 294);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorStats";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "错误统计";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
