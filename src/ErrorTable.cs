/*
 * Lists correction marks across the active presentation and lets the user filter them by category
 * and jump to a mark. A mark is any autoshape whose "selrivikcorrect" tag is non-empty, and its
 * other tags supply the error word, the suggested word and the category. ListAllErrors rebuilds
 * both the category drop-down and the list from scratch on every call. The drop-down's handler is
 * detached while it is refilled. Selecting a row selects that slide and shape, or rebuilds the
 * list if the shape no longer exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace PriviNia
{
    /// <summary>
    /// 勘误表
    /// </summary>
    public class ErrorTable : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        public ErrorTable()
        {
            InitializeComponent();
        }
        private void ErrorTable_Load(object sender, EventArgs e)
        {
            // The first fill shows every category.
            ListAllErrors("所有错误");
        }
        public void ListAllErrors(string classify)
        {
            // An empty argument keeps whatever category the drop-down currently shows. The list
            // view handler uses this after a mark has been deleted.
            if (classify == "")
            {
                classify = comboBox1.Text;
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> marks = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // Detaching stops Items.Clear and the SelectedItem assignment below from raising
            // comboBox1_SelectedIndexChanged, which would call this method again in a loop.
            comboBox1.SelectedIndexChanged -= new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            comboBox1.Items.Clear();
            comboBox1.Items.Add("所有错误");
            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.ThisAddIn.Application.ActivePresentation.Slides)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (shape.Type == MsoShapeType.msoAutoShape && shape.Tags["selrivikcorrect"] != "")
                    {
                        marks.Add(shape);
                        // Each category is added once, in the order it is first met slide by
                        // slide.
                        if (!comboBox1.Items.Contains(shape.Tags["classify"]))
                        {
                            comboBox1.Items.Add(shape.Tags["classify"]);
                        }
                    }
                }
            }
            //当前类型已没有标记时列出所有错误
            if (!comboBox1.Items.Contains(classify))
            {
                // For example, if the filter was "X" and the last "X" mark was deleted, "X" is no
                // longer an item, so the list falls back to all errors.
                classify = "所有错误";
            }
            comboBox1.SelectedItem = classify;
            comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            listView1.Items.Clear();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in marks)
            {
                if (classify == "所有错误" || shape.Tags["classify"] == classify)
                {
                    // The cells follow the column order page, error word, suggested word,
                    // category. Tag keeps the shape so the selection handler can reach it.
                    ListViewItem item = new ListViewItem(new string[] { shape.Parent.SlideIndex.ToString(), shape.Tags["error_word"], shape.Tags["right_word"], shape.Tags["classify"] });
                    item.Tag = shape;
                    listView1.Items.Add(item);
                }
            }
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListAllErrors(comboBox1.Text);
        }
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared, leaving zero selected items.
            if (listView1.SelectedItems.Count < 1)
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Shape shape = (Microsoft.Office.Interop.PowerPoint.Shape)listView1.SelectedItems[0].Tag;
            bool exists = false;
            // The stored shape is looked for among the current shapes of its slide, to detect a
            // mark removed since the list was built.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shape.Parent.Shapes)
            {
                if (s == shape)
                {
                    exists = true;
                }
            }
            //标记已被删除
            if (!exists)
            {
                // The rebuild keeps the current filter and drops the stale row.
                ListAllErrors("");
                return;
            }
            // The slide is selected before the shape so the shape selection happens on the
            // displayed slide.
            Globals.ThisAddIn.Application.ActivePresentation.Slides[shape.Parent.SlideIndex].Select();
            shape.Select();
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "错误类型";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(67, 9);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 20);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(8, 37);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(384, 455);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "页码";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "错误词";
            this.columnHeader2.Width = 110;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "建议词";
            this.columnHeader3.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "错误类型";
            this.columnHeader4.Width = 90;
            // 
            // ErrorTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "ErrorTable";
            this.Size = new System.Drawing.Size(400, 500);
            this.Load += new System.EventHandler(this.ErrorTable_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
