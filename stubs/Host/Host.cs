// Stand-in for PowerPoint, the host program that loads the add-in: it opens a deck, creates the
// add-in as the VSTO runtime does (Application, Globals, ribbon objects, Startup, then the ribbon's
// Load) and shows one window: the ribbon tab, a slide list, the current slide and the visible task
// panes. It does the host's part and no more.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
    public class HostWindow : Form, IServiceProvider
    {
        public readonly PowerPoint.Application Application = new PowerPoint.Application();
        public readonly Factory Factory = new Factory();
        public AddInBase AddIn;
        private readonly FlowLayoutPanel ribbonBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, BackColor = Color.WhiteSmoke };
        private readonly ListBox slideList = new ListBox { Dock = DockStyle.Left, Width = 70 };
        private readonly Panel paneArea = new Panel { Dock = DockStyle.Right, Width = 0 };
        private readonly SlideView slideView;

        [STAThread]
        public static void Main(string[] args)
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            string deck = args.Length > 0 ? args[0] : Path.Combine(here, "SampleDeck.json");
            string addin = args.Length > 1 ? args[1] : Path.Combine(here, "../../../../../src/bin/Debug/net48/PriviNia.dll");
            System.Windows.Forms.Application.Run(Start(addin, deck));
        }

        /// <summary>Opens the deck, loads the add-in and shows the window; call on the UI thread.</summary>
        public static HostWindow Start(string addinPath, string deckPath)
        {
            HostWindow host = new HostWindow();
            host.Application.Presentations.Open(deckPath);
            // The add-in's own dependencies are found in its folder, whatever version they ask for.
            string addinDir = Path.GetDirectoryName(Path.GetFullPath(addinPath));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(addinDir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(addinPath));
            Type addinType = assembly.GetTypes().First(t => t.IsSubclassOf(typeof(AddInBase)));
            host.AddIn = (AddInBase)Activator.CreateInstance(addinType, host.Factory, host);
            foreach (Type t in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(RibbonBase))))
                Activator.CreateInstance(t);
            host.AddIn.Start();
            foreach (RibbonBase ribbon in host.Factory.RibbonFactory.Ribbons.ToList())
                ribbon.PerformLoad();
            host.Show();
            host.RefreshView();
            return host;
        }

        public object GetService(Type serviceType) { return serviceType == typeof(PowerPoint.Application) ? Application : null; }

        private HostWindow()
        {
            Text = "PowerPoint";
            ClientSize = new Size(1200, 860);
            slideView = new SlideView(this) { Dock = DockStyle.Fill };
            Controls.Add(slideView);
            Controls.Add(paneArea);
            Controls.Add(slideList);
            Controls.Add(ribbonBar);
            slideList.SelectedIndexChanged += (s, e) =>
            {
                PowerPoint.Slides slides = Application.ActivePresentation.Slides;
                if (slideList.SelectedIndex >= 0 && Application.ActiveWindow.View.Slide != slides[slideList.SelectedIndex + 1])
                {
                    Application.ActiveWindow.View.GotoSlide(slideList.SelectedIndex + 1);
                    Application.ActiveWindow.Selection.Select(PowerPoint.PpSelectionType.ppSelectionNone, null, 0, 0);
                }
            };
            // The add-in moves the view or the selection from its panes and forms too, as from ribbon clicks.
            Application.ActiveWindow.Selection.Changed += (s, e) =>
            {
                if (Application.ActiveWindow.View.Slide != null)
                    slideList.SelectedIndex = Application.ActiveWindow.View.Slide.SlideIndex - 1;
                slideView.Invalidate();
            };
            FormClosed += (s, e) => AddIn.Stop();
        }

        /// <summary>Every group and control of the add-in's ribbons.</summary>
        public IEnumerable<RibbonComponent> Components()
        {
            foreach (RibbonBase ribbon in Factory.RibbonFactory.Ribbons)
                foreach (RibbonTab tab in ribbon.Tabs)
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        yield return group;
                        foreach (RibbonControl c in group.Items)
                        {
                            yield return c;
                            foreach (RibbonControl item in c.Items)
                                yield return item;
                        }
                    }
        }

        public RibbonComponent Find(string name) { return Components().First(c => c.Name == name); }

        /// <summary>Whether a control can be seen: it, its menu and its group are all visible.</summary>
        public bool IsShown(string name)
        {
            foreach (RibbonGroup group in Components().OfType<RibbonGroup>())
            {
                if (group.Name == name) return group.Visible;
                foreach (RibbonControl c in group.Items)
                {
                    if (c.Name == name) return group.Visible && c.Visible;
                    RibbonControl item = c.Items.FirstOrDefault(i => i.Name == name);
                    if (item != null) return group.Visible && c.Visible && item.Visible;
                }
            }
            return false;
        }

        /// <summary>A user's click on a ribbon control: raises its Click, then redraws. What the handler throws
        /// is shown in a message box, as the Office runtime reports an add-in's UI errors, and the host goes on.</summary>
        public void Click(string name)
        {
            RibbonControl control = (RibbonControl)Find(name);
            try
            {
                control.PerformClick();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Text);
            }
            RefreshView();
        }

        public void RefreshView()
        {
            ribbonBar.SuspendLayout();
            ribbonBar.Controls.Clear();
            foreach (RibbonTab tab in Factory.RibbonFactory.Ribbons.SelectMany(r => r.Tabs))
                ribbonBar.Controls.Add(new Label { Text = tab.Label, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
            foreach (RibbonGroup group in Components().OfType<RibbonGroup>().Where(g => g.Visible))
            {
                GroupBox box = new GroupBox { Text = group.Label };
                FlowLayoutPanel items = new FlowLayoutPanel { Location = new Point(3, 16), AutoSize = true, WrapContents = false };
                foreach (RibbonControl c in group.Items.Where(i => i.Visible && !(i is RibbonSeparator)))
                    items.Controls.Add(MakeControl(c));
                box.Controls.Add(items);
                box.Size = new Size(items.PreferredSize.Width + 8, items.PreferredSize.Height + 22);
                ribbonBar.Controls.Add(box);
            }
            ribbonBar.ResumeLayout();

            PowerPoint.Presentation p = Application.ActivePresentation;
            slideList.Items.Clear();
            for (int i = 1; i <= p.Slides.Count; i++)
                slideList.Items.Add("幻灯片 " + i);
            if (Application.ActiveWindow.View.Slide != null)
                slideList.SelectedIndex = Application.ActiveWindow.View.Slide.SlideIndex - 1;

            paneArea.Controls.Clear();
            paneArea.Width = 0;
            // Every visible pane is docked to fill the same panel, so several visible panes
            // overlap and the panel takes the width of the last one. PowerPoint docks each task
            // pane in a place of its own.
            foreach (CustomTaskPane pane in Factory.TaskPanes.Where(t => t.Visible))
            {
                pane.Control.Dock = DockStyle.Fill;
                paneArea.Controls.Add(pane.Control);
                paneArea.Width = pane.Width;
            }
            slideView.Invalidate();
        }

        private Control MakeControl(RibbonControl c)
        {
            string label = c.Label.Replace("\n", "");
            if (c is RibbonCheckBox)
            {
                CheckBox box = new CheckBox { Text = label, Checked = ((RibbonCheckBox)c).Checked, AutoSize = true };
                box.Click += (s, e) => Click(c.Name);
                return box;
            }
            Button button = new Button { Text = label, AutoSize = true, Height = 60 };
            if (c.Items.Count > 0)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                foreach (RibbonControl item in c.Items.Where(i => i.Visible))
                {
                    RibbonControl target = item;
                    menu.Items.Add(item.Label.Replace("\n", ""), null, (s, e) => Click(target.Name));
                }
                if (c is RibbonSplitButton)
                {
                    button.Click += (s, e) => Click(c.Name);
                    // A split button's menu opens here on a right-click of the whole button,
                    // whereas PowerPoint opens it from the button's arrow part.
                    button.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) menu.Show(button, 0, button.Height); };
                }
                else
                    button.Click += (s, e) => menu.Show(button, 0, button.Height);
            }
            else
                button.Click += (s, e) => Click(c.Name);
            return button;
        }
    }

    /// <summary>The current slide: shapes at their positions, text on the stand-in's grid.</summary>
    public class SlideView : Panel
    {
        private readonly HostWindow host;
        private PowerPoint.Shape dragShape;
        private int dragStart;

        public SlideView(HostWindow host) { this.host = host; DoubleBuffered = true; BackColor = Color.White; }

        private PowerPoint.Slide Slide { get { return host.Application.ActiveWindow.View.Slide; } }

        /// <summary>The text shapes of the slide, group members included, then marks on top.</summary>
        private IEnumerable<PowerPoint.Shape> Shapes()
        {
            if (Slide == null) yield break;
            foreach (PowerPoint.Shape s in Slide.Shapes)
            {
                if (s.Type == MsoShapeType.msoGroup)
                    foreach (PowerPoint.Shape g in s.GroupItems) yield return g;
                else yield return s;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PowerPoint.Selection sel = host.Application.ActiveWindow.Selection;
            // Every character is drawn in one fixed 11-point sans-serif black font, whatever the
            // text's own font, size or colour, unlike PowerPoint.
            using (Font font = new Font(FontFamily.GenericSansSerif, 11f))
                foreach (PowerPoint.Shape s in Shapes())
                {
                    RectangleF box = new RectangleF(s.Left, s.Top, s.Width, s.Height);
                    if (s.Type == MsoShapeType.msoAutoShape)
                        using (Brush fill = new SolidBrush(Color.FromArgb(120, s.Fill.ForeColor.RGB & 0xFF, (s.Fill.ForeColor.RGB >> 8) & 0xFF, (s.Fill.ForeColor.RGB >> 16) & 0xFF)))
                            e.Graphics.FillRectangle(fill, box);
                    bool selected = (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes || sel.Type == PowerPoint.PpSelectionType.ppSelectionText) && sel.TextRange.Parent == s;
                    e.Graphics.DrawRectangle(selected ? Pens.Blue : Pens.LightGray, box.X, box.Y, box.Width, box.Height);
                    PowerPoint.TextRange all = s.TextFrame.TextRange;
                    string text = all.Text;
                    for (int i = 0; i < text.Length; i++)
                    {
                        if (text[i] == '\r' || text[i] == '\v') continue;
                        PowerPoint.TextRange ch = all.Characters(i + 1, 1);
                        if (selected && sel.Type == PowerPoint.PpSelectionType.ppSelectionText && i + 1 >= sel.TextRange.Start && i + 1 < sel.TextRange.Start + sel.TextRange.Length)
                            e.Graphics.FillRectangle(Brushes.LightSkyBlue, ch.BoundLeft, ch.BoundTop, ch.BoundWidth, ch.BoundHeight);
                        e.Graphics.DrawString(text[i].ToString(), font, Brushes.Black, ch.BoundLeft, ch.BoundTop + 2);
                    }
                }
        }

        private bool Hit(PowerPoint.Shape s, Point p) { return p.X >= s.Left && p.X <= s.Left + s.Width && p.Y >= s.Top && p.Y <= s.Top + s.Height; }

        /// <summary>The character of shape s under p, by the stand-in's grid.</summary>
        private int CharAt(PowerPoint.Shape s, Point p)
        {
            PowerPoint.TextRange all = s.TextFrame.TextRange;
            for (int i = 0; i < all.Text.Length; i++)
            {
                PowerPoint.TextRange ch = all.Characters(i + 1, 1);
                if (p.Y < ch.BoundTop + ch.BoundHeight && p.X < ch.BoundLeft + ch.BoundWidth) return i;
            }
            return all.Text.Length;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            PowerPoint.Selection sel = host.Application.ActiveWindow.Selection;
            // Pressing on a shape never moves or resizes it here: autoshapes are only selected,
            // and text shapes begin a text selection. In PowerPoint, dragging a shape moves it.
            dragShape = Shapes().Reverse().FirstOrDefault(s => Hit(s, e.Location));
            if (dragShape == null)
                sel.Select(PowerPoint.PpSelectionType.ppSelectionNone, null, 0, 0);
            else if (dragShape.Type == MsoShapeType.msoAutoShape)
                dragShape.Select();
            else
                dragStart = CharAt(dragShape, e.Location);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragShape != null && dragShape.Type != MsoShapeType.msoAutoShape)
            {
                int end = CharAt(dragShape, e.Location);
                // A click without a drag still gives a length of 1. For example, pressing and
                // releasing on character 3 gives start 3 and length 1, so one character is
                // selected where PowerPoint would place a zero-length caret.
                int start = Math.Min(dragStart, end), length = Math.Abs(end - dragStart) + 1;
                host.Application.ActiveWindow.Selection.Select(PowerPoint.PpSelectionType.ppSelectionText, dragShape, start, Math.Min(length, dragShape.TextFrame.TextRange.Text.Length - start));
            }
            dragShape = null;
            Invalidate();
        }
    }
}
