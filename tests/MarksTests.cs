/*
 * Tests moving between, clearing and reporting the marks that a whole-deck run leaves on the
 * sample deck. Every test starts from Checked, which leaves four marks: two on slide 1, one on
 * slide 2 and one on slide 3. Selected turns the current position into a "slide:word" string, so
 * navigation can be checked as plain arrays.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class MarksTests
    {
        /// <summary>
        /// Signs in with correct_type=2, proofreads with button2 and selects slide 1, so the first
        /// button6 click lands on the first mark.
        /// </summary>
        private static PowerPointHost.HostWindow Checked()
        {
            var host = Ui.StartSignedIn(new[] { "correct_type=2" });
            Ui.Proofread("button2");
            Ui.Run(() => host.Application.ActivePresentation.Slides[1].Select());
            return host;
        }

        private static string Selected()
        {
            // The word comes from the error_word tag reached through the selected text, so this
            // expects a mark's text to be selected.
            return Ui.Run(() => Ui.Host.Application.ActiveWindow.View.Slide.SlideIndex + ":" + Ui.Host.Application.ActiveWindow.Selection.TextRange.Parent.Tags["error_word"]);
        }

        [Fact]
        public void NextAndPreviousVisitTheMarksInSlideOrderAndStopAtTheEnds()
        {
            Checked();
            // Five clicks over four marks: the fifth repeats 3:机密, so moving forward stops at the
            // last mark instead of wrapping.
            var seen = Enumerable.Range(0, 5).Select(i => { Ui.Click("button6"); return Selected(); }).ToArray();
            Assert.Equal(new[] { "1:按装", "1:既使", "2:再接再励", "3:机密", "3:机密" }, seen);
            // From the last mark, three steps reach 1:按装 and the fourth stays there.
            seen = Enumerable.Range(0, 4).Select(i => { Ui.Click("button5"); return Selected(); }).ToArray();
            Assert.Equal(new[] { "2:再接再励", "1:既使", "1:按装", "1:按装" }, seen);
        }

        [Fact]
        public void ClearingAMarkLowersItsSlidesCountAndTheLastOneResetsRecorrect()
        {
            var host = Checked();
            var slides = host.Application.ActivePresentation.Slides;
            Ui.Run(() => slides[1].Tags.Add("recorrect", "1"));
            Ui.Click("button6");
            Ui.Click("button7");
            // Clearing one of slide 1's two marks drops error_num from 2 to 1, and recorrect is
            // kept until the slide's last mark goes.
            Assert.Equal("1", slides[1].Tags["error_num"]);
            Assert.Equal("1", slides[1].Tags["recorrect"]);
            Ui.Click("button6");
            Ui.Click("button7");
            Assert.Equal("0", slides[1].Tags["error_num"]);
            Assert.Equal("0", slides[1].Tags["recorrect"]);
            Assert.Equal(new[] { 2, 3 }, Ui.Marks().Select(m => m.Parent.SlideIndex));
        }

        [Fact]
        public void ErrorTableListsFiltersGoesToAMarkAndFollowsClearing()
        {
            var host = Checked();
            Ui.Click("button14");
            CustomTaskPane pane = host.Factory.TaskPanes.Single(p => p.Title == "勘误表");
            Assert.True(pane.Visible);
            ListView rows = Ui.Get<ListView>(pane.Control, "listView1");
            ComboBox filter = Ui.Get<ComboBox>(pane.Control, "comboBox1");
            // Rows are sorted so the check ignores list order; the 敏感词 row has an empty third
            // column, hence the double space.
            string[] Rows() => Ui.Run(() => rows.Items.Cast<ListViewItem>().Select(r => string.Join(" ", r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).OrderBy(r => r).ToArray());
            Assert.Equal(new[] { "1 按装 安装 错别字", "1 既使 即使 错别字", "2 再接再励 再接再厉 错别字", "3 机密  敏感词" }, Rows());
            Assert.Equal(new[] { "所有错误", "错别字", "敏感词" }, Ui.Run(() => filter.Items.Cast<string>().ToArray()));

            Ui.Run(() => filter.SelectedItem = "错别字");
            Assert.Equal(3, Rows().Length);
            // Items[2] is in the list's own order, not the sorted one; selecting it moves the deck
            // selection to that mark.
            Ui.Run(() => rows.Items[2].Selected = true);
            Assert.Equal("2:再接再励", Selected());

            Ui.Click("button7");
            Assert.Equal(new[] { "1 按装 安装 错别字", "1 既使 即使 错别字" }, Rows());

            Ui.Click("button8");
            Assert.Empty(Ui.Marks());
            Assert.False(pane.Visible);
        }

        [Fact]
        public void PieChartCountsTheMarksByCategory()
        {
            Checked();
            Ui.ClickLater("button15");
            Form pie = Ui.WaitForm("ErrorStats");
            // Three of four marks are 错别字, giving 75.0%, and one is 敏感词, giving 25.0%.
            Assert.Equal("错别字: 3处 (75.0%)\r\n敏感词: 1处 (25.0%)", Ui.Run(() => Ui.Get<Label>(pie, "label1").Text));
            Ui.Press(pie, "button1");
            Ui.WaitIdle();

            Ui.Click("button8");
            Ui.ClickLater("button15");
            pie = Ui.WaitForm("ErrorStats");
            Assert.Equal("没有错误标记", Ui.Run(() => Ui.Get<Label>(pie, "label1").Text));
            Ui.Press(pie, "button1");
            Ui.WaitIdle();
        }
    }
}
