using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class ProofreadTests
    {
        /// <summary>Each mark as "slide:text@left,top".</summary>
        private static string[] MarkList()
        {
            // Position is included, so two runs compare equal only if their marks land at the same
            // places.
            return Ui.Marks().Select(m => m.Parent.SlideIndex + ":" + m.TextFrame.TextRange.Text + "@" + m.Left + "," + m.Top).ToArray();
        }

        /// <summary>The text shapes of a slide, group members included.</summary>
        private static PowerPoint.Shape[] TextShapes(PowerPoint.Slide slide)
        {
            // Groups are opened one level, and a shape counts as deck text when its
            // selrivikcorrect tag is empty, which is how marks are told apart.
            return slide.Shapes.SelectMany(s => s.Type == MsoShapeType.msoGroup ? s.GroupItems.ToArray() : new[] { s }).Where(s => s.Tags["selrivikcorrect"] == "").ToArray();
        }

        [Fact]
        public void WholeDeckMarksEachReportedWordRightBelowIt()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" });
            Assert.Equal("共标记错误:4处", Ui.Proofread("button2"));
            var marks = Ui.Marks();
            Assert.Equal(new[] { "按装→安装", "既使→即使", "再接再励→再接再厉", "机密→" }, marks.Select(m => m.TextFrame.TextRange.Text));
            foreach (PowerPoint.Shape mark in marks)
            {
                string word = mark.Tags["error_word"];
                // Single also asserts that each reported word occurs in exactly one text shape of
                // its slide.
                PowerPoint.Shape shape = TextShapes(mark.Parent).Single(s => s.TextFrame.TextRange.Text.Contains(word));
                PowerPoint.TextRange range = shape.TextFrame.TextRange.Characters(shape.TextFrame.TextRange.Text.IndexOf(word) + 1, word.Length);
                // Characters is 1-based, hence IndexOf + 1; the mark's left edge matches the
                // word's left edge and its top matches the word's bottom, so it sits directly
                // below the word.
                Assert.Equal(range.BoundLeft, mark.Left);
                Assert.Equal(range.BoundTop + range.BoundHeight, mark.Top);
                Assert.Equal(MsoShapeType.msoAutoShape, mark.Type);
            }
            Assert.Equal(0x0000FF, marks[0].Fill.ForeColor.RGB);
            Assert.Equal("错别字", marks[0].Tags["classify"]);
            Assert.Equal("2", Ui.Host.Application.ActivePresentation.Slides[1].Tags["error_num"]);
        }

        [Fact]
        public void MarkingSettingsSwitchToCompressedPostAndParagraphsWithTheSameMarks()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" });
            Ui.Proofread("button2");
            string[] byGet = MarkList();

            Ui.ClickLater("button60");
            Form settings = Ui.WaitForm("AdvanceSettingForm");
            Ui.Type(settings, "textBox1", "abc");
            Ui.Press(settings, "button1");
            // A non-numeric timeout is refused with a message and leaves the stored timeout at 20.
            Assert.Equal("超时时间应为正整数!", Ui.Answer());
            Assert.Equal("20", Ui.Ini("UISetting.ini", "timeout"));
            Ui.Type(settings, "textBox1", "15");
            Ui.Run(() => { Ui.Get<ComboBox>(settings, "comboBox1").SelectedIndex = 1; Ui.Get<ComboBox>(settings, "comboBox2").SelectedIndex = 1; });
            Ui.Press(settings, "button1");
            Ui.WaitIdle();
            Assert.Equal(new[] { "15", "1", "1" }, new[] { "timeout", "sendtype", "splittype" }.Select(k => Ui.Ini("UISetting.ini", k)));

            // Comparing the POST /do counts before and after shows the second run used POST, and
            // its marks must match the GET run exactly.
            int posts = Ui.ServiceLog.Count(l => l.Contains("POST /do"));
            Ui.Proofread("button2");
            Assert.True(Ui.ServiceLog.Count(l => l.Contains("POST /do")) > posts);
            Assert.Equal(byGet, MarkList());
        }

        [Fact]
        public void CurrentSlideAndPageRangeCheckOnlyTheirSlides()
        {
            var host = Ui.StartSignedIn(new[] { "correct_type=2" });
            Ui.Run(() => host.Application.ActiveWindow.View.GotoSlide(2));
            Ui.Proofread("splitButton1");
            Assert.Equal(new[] { 2 }, Ui.Marks().Select(m => m.Parent.SlideIndex));

            Ui.ClickLater("button3");
            Form range = Ui.WaitForm("PageCorrectForm");
            // Ranges 3..1 and 3..4 are both refused with the same message; 2..3 is accepted and
            // starts the run directly.
            Ui.Type(range, "textBox1", "3");
            Ui.Type(range, "textBox2", "1");
            Ui.Press(range, "button1");
            Assert.Equal("页码范围错误,请重新输入!", Ui.Answer());
            Ui.Type(range, "textBox2", "4");
            Ui.Press(range, "button1");
            Assert.Equal("页码范围错误,请重新输入!", Ui.Answer());
            Ui.Type(range, "textBox1", "2");
            Ui.Type(range, "textBox2", "3");
            Ui.Press(range, "button1");
            Form done = Ui.WaitForm("AddMarkProgressForm");
            Ui.Press(done, "button1");
            Ui.WaitIdle();
            Assert.Equal(new[] { 2, 3 }, Ui.Marks().Select(m => m.Parent.SlideIndex));
        }

        [Fact]
        public void SelectionChecksOnlyTheSelectedTextAndAReplacedTokenMarksNothing()
        {
            var host = Ui.StartSignedIn(new[] { "correct_type=2" });
            PowerPoint.Shape body = host.Application.ActivePresentation.Slides[1].Shapes[2];
            // Index of the 。 before 既使; a 30-character selection starting three characters earlier
            // holds only one reported word.
            int start = body.TextFrame.TextRange.Text.IndexOf("。\r既使");
            Ui.Run(() => host.Application.ActiveWindow.Selection.Select(PowerPoint.PpSelectionType.ppSelectionText, body, start - 3, 30));
            Assert.Equal("共标记错误:1处", Ui.Proofread("button4"));
            var mark = Ui.Marks().Single();
            Assert.Equal("既使→即使", mark.TextFrame.TextRange.Text);
            // Characters(start + 3, 1) is the 0-based position start + 2, the 既 after "。\r", so
            // the mark aligns with the word rather than the selection start.
            Assert.Equal(body.TextFrame.TextRange.Characters(start + 3, 1).BoundLeft, mark.Left);

            // After this direct login request to the service for the same user, the next run
            // reports 0 marks.
            new WebClient().DownloadString("http://127.0.0.1:8080/shuyutong/plugInLoginVerification?type=word&userid=test&pwd=123456");
            Ui.Run(() => host.Application.ActiveWindow.Selection.Select(PowerPoint.PpSelectionType.ppSelectionText, body, 0, 20));
            Assert.Equal("共标记错误:0处", Ui.Proofread("button4"));
        }

        [Fact]
        public void ChosenPrecisionIsSentAsStrictDegree()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" });
            // button24 stores checklevel=4, which the next run sends as strict_degree=4; button23
            // then stores 2.
            Ui.Click("button24");
            Assert.Equal("4", Ui.Ini("UISetting.ini", "checklevel"));
            Ui.Proofread("button2");
            Assert.Contains(Ui.ServiceLog, l => l.Contains("method=proofread") && l.Contains("strict_degree=4"));
            Ui.Click("button23");
            Assert.Equal("2", Ui.Ini("UISetting.ini", "checklevel"));
        }

        [Fact]
        public void ProfessionalModeWithoutADomainOffersTheDomainFormFirst()
        {
            Ui.StartSignedIn(new[] { "correct_type=1", "domain=" });
            // With correct_type=1 and an empty domain, button2 asks first; answering No shows the
            // cancel message and adds no marks.
            Ui.ClickLater("button2");
            Assert.StartsWith("您还没有设置专业领域", Ui.Answer(DialogResult.No));
            Assert.Equal("您还没有设置学科领域，本次校对将取消！", Ui.Answer());
            Ui.WaitIdle();
            Assert.Empty(Ui.Marks());

            Ui.ClickLater("button2");
            Ui.Answer(DialogResult.Yes);
            Form domains = Ui.WaitForm("SciSettingForm");
            Assert.Equal("不限领域", Ui.Run(() => Ui.Get<ComboBox>(domains, "comboBox1").Items[0]));
            Ui.Run(() => Ui.Get<ComboBox>(domains, "comboBox1").SelectedItem = "计算机");
            Ui.Press(domains, "button1");
            Form done = Ui.WaitForm("AddMarkProgressForm");
            Ui.Press(done, "button1");
            Ui.WaitIdle();
            // The chosen domain is saved and sent with method=correct as a one-item list.
            Assert.Equal("计算机", Ui.Ini("UISetting.ini", "domain"));
            Assert.Contains(Ui.ServiceLog, l => l.Contains("method=correct") && l.Contains("domains=['计算机']"));
            Assert.Equal(4, Ui.Marks().Count);
        }

        [Fact]
        public void ModePrecisionAndBatchShowTheStoredSettingsAndSwitch()
        {
            var host = Ui.StartSignedIn(new[] { "correct_type=2", "checklevel=4", "sameword=1" });
            // The stored settings show on the ribbon as the buttons' Tag strings and the checkbox
            // state.
            Assert.Equal("true", host.Find("button59").Tag);
            Assert.Equal("false", host.Find("button20").Tag);
            Assert.Equal("true", host.Find("button24").Tag);
            Assert.True(((Microsoft.Office.Tools.Ribbon.RibbonCheckBox)host.Find("checkBox1")).Checked);

            Ui.Click("button20");
            Assert.Equal("1", Ui.Ini("UISetting.ini", "correct_type"));
            Assert.True(host.IsShown("group13"));
            Assert.False(host.IsShown("group9") || host.IsShown("group3") || host.IsShown("group4"));
            Ui.Click("checkBox1");
            Assert.Equal("0", Ui.Ini("UISetting.ini", "sameword"));
        }

        [Fact]
        public void CancelStopsTheRun()
        {
            // The listener stands in for correctpath2: it answers get_thread_number with 1 and
            // every other request with an empty array after a second, counting those.
            int requests = 0;
            var slow = new HttpListener();
            slow.Prefixes.Add("http://127.0.0.1:8021/");
            slow.Start();
            new Thread(() =>
            {
                while (slow.IsListening)
                {
                    HttpListenerContext c;
                    try { c = slow.GetContext(); } catch { return; }
                    bool threads = c.Request.RawUrl.Contains("get_thread_number");
                    if (!threads) { Interlocked.Increment(ref requests); Thread.Sleep(1000); }
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(threads ? "1" : "[]");
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            // The later correctpath2 line replaces the shared one in WriteIni, so port 8021 is
            // what gets written.
            Ui.Start(new[] { "correct_type=2" }, Ui.Addresses.Concat(new[] { "correctpath2=http://127.0.0.1:8021" }).ToArray());
            Ui.SignIn();
            Ui.ClickLater("button2");
            Form progress = Ui.WaitForm("ProgressForm");
            // Pressing button1 while a slow request is pending cancels the run; the result form
            // still appears and is closed.
            Ui.Press(progress, "button1");
            Form done = Ui.WaitForm("AddMarkProgressForm");
            Ui.Press(done, "button1");
            Ui.WaitIdle();
            slow.Stop();
            // One or two counted requests show the run stopped instead of going on through the
            // deck.
            Assert.InRange(requests, 1, 2);
        }
    }
}
