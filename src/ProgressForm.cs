/*
 * Shows proofreading progress, with the bar's maximum set to the number of work items passed in.
 * Once the form is shown, it starts every thread in SelriVikCorrectMethod.selrivikthread. label1
 * and progressBar1 are public so other code can update them. Cancel only raises the shared
 * thread_exit flag.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace PriviNia
{
    /// <summary>
    /// 校对进度窗口
    /// </summary>
    public class ProgressForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button1;

        public ProgressForm(int count)
        {
            InitializeComponent();
            progressBar1.Maximum = count;
        }
        private void ProgressForm_Shown(object sender, EventArgs e)
        {
            // Starting here rather than in the constructor means the window is visible before any
            // work begins. A Thread can be started only once, so the list must hold fresh threads
            // each time.
            foreach (Thread t in SelriVikCorrectMethod.selrivikthread)
            {
                t.Start();
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // The running threads are not stopped here. The button is disabled so the flag is set
            // only once.
            SelriVikCorrectMethod.thread_exit = true;
            button1.Enabled = false;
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
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "正在校对,请稍候...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 38);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(246, 68);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(66, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "取  消";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 104);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在校对";
            this.Shown += new System.EventHandler(this.ProgressForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
