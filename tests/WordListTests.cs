/*
 * Drives the four word-list forms, the dictionary and web look-ups, the reference form and the
 * update check from a signed-in ribbon. It checks what each changes in later proofreading, on the
 * slide or on disk. The helpers map a list button to its form, add entries through the form's text
 * boxes and read the list view back. MarkedWords proofreads and collects each mark's error_word
 * tag. Word-list tests share the demo account with correct_type=2, so assertions about marks look
 * for single words rather than a full list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class WordListTests
    {
        private static string[] Words(Form list)
        {
            // Takes the Text of each row, which is its first column, in display order.
            return Ui.Run(() => Ui.Get<ListView>(list, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        private static Form Open(string button)
        {
            Ui.ClickLater(button);
            // The button's position in the four names picks the form at that index, e.g. button12
            // is index 1 and gives Wrong_Dict; any other button gives index -1, and the array
            // access throws.
            return Ui.WaitForm(new[] { "Right_Dict", "Wrong_Dict", "Special_Dict", "VipPerson_Dict" }["button13 button12 button11 button10".Split().ToList().IndexOf(button)]);
        }

        private static void Add(Form list, string word, string right = "")
        {
            Ui.Type(list, "textBox1", word);
            // With no right word given, textBox2 is typed as an empty string.
            Ui.Type(list, "textBox2", right);
            Ui.Press(list, "button1");
        }

        private static void Close(Form form)
        {
            Ui.Run(() => form.Close());
            Ui.WaitIdle();
        }

        private static string[] MarkedWords()
        {
            Ui.Proofread("button2");
            // Each mark's error_word tag is the word it flags, so a word marked twice appears
            // twice.
            return Ui.Marks().Select(m => m.Tags["error_word"]).ToArray();
        }

        [Fact]
        public void WrongWordsAreAddedAndFeedTheNextProofreading()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" }, "demo");
            Form list = Open("button12");
            Assert.Equal(new[] { "按装", "既使", "再接再励" }, Words(list));
            // A blank word must be refused with the empty-word answer.
            Add(list, " ");
            Assert.Equal("请输入词语!", Ui.Answer());
            Add(list, "网络", "网路");
            Assert.Equal("添加成功", Ui.Answer());
            // A duplicate add of the same pair must bring no message box and leave the list at
            // four rows.
            Add(list, "网络", "网路");
            Ui.Run(() => { });
            Assert.False(Ui.IsOpen("MessageBoxForm"));
            Assert.Equal(new[] { "按装", "既使", "再接再励", "网络" }, Words(list));
            Close(list);
            // The word just added to the wrong list must be marked by the next proofreading.
            Assert.Contains("网络", MarkedWords());
        }

        [Fact]
        public void ARightWordIsNotReported()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" }, "demo");
            Form list = Open("button13");
            // textBox3 holds a note that is shown as the row's second column; its & must come back
            // unchanged.
            Ui.Type(list, "textBox3", "按装 & 部署");
            Add(list, "按装");
            Assert.Equal("添加成功", Ui.Answer());
            // The list already holds 校对, and the new right word is appended after it.
            Assert.Equal(new[] { "校对", "按装" }, Words(list));
            Assert.Equal("按装 & 部署", Ui.Run(() => Ui.Get<ListView>(list, "listView1").Items[1].SubItems[1].Text));
            Close(list);
            // The other word-list tests add words to this account too: only 按装 must be left out.
            string[] marked = MarkedWords();
            // As a right word, 按装 is no longer marked although the wrong list holds it, while 既使
            // from that list still is.
            Assert.DoesNotContain("按装", marked);
            Assert.Contains("既使", marked);
        }

        [Fact]
        public void AMonitoredWordIsMarkedAsSuch()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" }, "demo");
            Form list = Open("button11");
            Add(list, "外传", "外泄");
            Assert.Equal("添加成功", Ui.Answer());
            Assert.Equal(new[] { "机密", "外传" }, Words(list));
            Close(list);
            Ui.Proofread("button2");
            var mark = Ui.Marks().Single(m => m.Tags["error_word"] == "外传");
            // The mark's text joins the word and its suggestion with an arrow, and its classify
            // tag gives the class, e.g. 外传 and 外泄 give 外传→外泄 with 敏感词.
            Assert.Equal("外传→外泄 敏感词", mark.TextFrame.TextRange.Text + " " + mark.Tags["classify"]);
        }

        [Fact]
        public void VipPersonsAreListed()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" });
            Form list = Open("button10");
            Assert.Equal(3, Words(list).Length);
            // The third column of the first entry joins several items with 、.
            Assert.Contains("、", Ui.Run(() => Ui.Get<ListView>(list, "listView1").Items[0].SubItems[2].Text));
            Close(list);
        }

        private static void Select(string text)
        {
            // Shape 2 on slide 1 is taken as the body text, and the selection starts at the first
            // match of text and spans its length.
            PowerPoint.Shape body = Ui.Host.Application.ActivePresentation.Slides[1].Shapes[2];
            Ui.Run(() => Ui.Host.Application.ActiveWindow.Selection.Select(PowerPoint.PpSelectionType.ppSelectionText, body, body.TextFrame.TextRange.Text.IndexOf(text), text.Length));
        }

        [Fact]
        public void DictionaryLookUpShowsTheSensesOfTheSelectedWord()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" });
            Ui.ClickLater("button26");
            Form tip = Ui.WaitForm("CBookTipForm");
            // With nothing selected, the tip form shows the prompt to select a word first.
            Assert.Equal("请先选中要查询的词语", Ui.Run(() => Ui.Get<TextBox>(tip, "textBox1").Text));
            Ui.Press(tip, "button1");
            Ui.WaitIdle();

            Select("安装");
            Ui.ClickLater("button26");
            tip = Ui.WaitForm("CBookTipForm");
            // For a word with senses the text is a numbered list of at least two senses, and
            // label1 names the source.
            Assert.StartsWith("1. ", Ui.Run(() => Ui.Get<TextBox>(tip, "textBox1").Text));
            Assert.Contains("2. ", Ui.Run(() => Ui.Get<TextBox>(tip, "textBox1").Text));
            Assert.StartsWith("内容来源:", Ui.Run(() => Ui.Get<Label>(tip, "label1").Text));
            Ui.Press(tip, "button1");
            Ui.WaitIdle();

            // A word with no dictionary entry must open no tip form, so plain Click is used with
            // nothing to wait for.
            Select("步骤");
            Ui.Click("button26");
            Assert.False(Ui.IsOpen("CBookTipForm"));
        }

        [Fact]
        public void ReferenceIsFormattedAndInsertedOnTheSlide()
        {
            var host = Ui.StartSignedIn(new[] { "correct_type=2" });
            Ui.ClickLater("button9");
            Form form = Ui.WaitForm("ReferenceForm");
            Ui.Type(form, "textBox2", "汉语校对");
            Ui.Press(form, "button2");
            // Only a title has been filled in, so the reference must be refused until an author is
            // given.
            Assert.Equal("请输入作者和题名!", Ui.Answer());
            Ui.Type(form, "textBox1", "张三");
            Ui.Type(form, "textBox3", "商务印书馆");
            Ui.Type(form, "textBox4", "2020");
            Ui.Press(form, "button2");
            Ui.WaitIdle();
            // Author, title, publisher and year are expected in the form author. title[M].
            // publisher, year. as the text of one shape on slide 1.
            Assert.Contains("张三. 汉语校对[M]. 商务印书馆, 2020.", host.Application.ActivePresentation.Slides[1].Shapes.Select(s => s.TextFrame.TextRange.Text));
        }

        [Fact]
        public void WebLookUpsOpenTheirUrlWithTheSelectedText()
        {
            // Mono's Process.Start(url) first runs a program named by the url when one exists under
            // the current folder: each expected url is such a program, which logs that it was asked for.
            string dir = Path.Combine(Path.GetTempPath(), "lookups" + Guid.NewGuid().ToString("N")), log = Path.Combine(dir, "log");
            // The selected word is percent-encoded, so each expected url ends in the encoded word.
            string word = Uri.EscapeDataString("安装");
            string[] urls = { Ui.Ini("UISetting.ini", "button15_url") + word, Ui.Ini("UISetting.ini", "button16_url") + word, Ui.Ini("UISetting.ini", "button30_url") + word,
                Ui.Ini("UISetting.ini", "web_site"), "http://baike.baidu.com/item/" + word, Ui.Ini("Setting.ini", "manual") };
            foreach (string url in urls)
            {
                // Each url becomes a nested path under dir with :// shortened to :/, and its
                // script appends its own path, $0, to the log.
                string file = Path.Combine(dir, url.Replace("://", ":/"));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "#!/bin/sh\necho \"$0\" >> " + log + "\n");
                // WaitForExit makes sure each script is executable before the add-in starts.
                System.Diagnostics.Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
            }
            string cwd = Environment.CurrentDirectory;
            // The current folder is switched to dir only for the look-ups and is restored in
            // finally, even when an assertion fails.
            Environment.CurrentDirectory = dir;
            try
            {
                Ui.StartSignedIn(new[] { "correct_type=2" });
                Select("安装");
                // The six buttons are clicked in the same order as the six urls, so each log line
                // should match its url in turn.
                foreach (string button in new[] { "button16", "button17", "button30", "button27", "button18", "button19" })
                    Ui.Click(button);
                // Polls up to 50 times at 100 ms, about 5 seconds, until the log has one line per
                // url, because the scripts run apart from the test.
                for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < urls.Length); i++) System.Threading.Thread.Sleep(100);
                // Log lines get the same :// to :/ change, so paths and order must match the urls
                // exactly.
                Assert.Equal(urls.Select(u => dir + "/" + u.Replace("://", ":/")), File.ReadAllLines(log).Select(l => l.Replace("://", ":/")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void UpdateCheckWritesTheUpdateOnlyWhenTheServiceHasANewerVersion()
        {
            string download = Ui.AddinDir + "DownLoad";
            // Removing DownLoad first means any update.bat found afterwards comes from this check
            // alone.
            if (Directory.Exists(download)) Directory.Delete(download, true);
            Ui.StartSignedIn(new[] { "correct_type=2" });
            Ui.ClickLater("button28");
            string news = Ui.Answer();
            Assert.StartsWith("方寸一下有更新", news);
            Assert.Contains("新增敏感词提示功能", news);
            Assert.True(File.Exists(download + "/update.bat"));
            Ui.WaitIdle();

            Directory.Delete(download, true);
            // A restart with version=2.0.0 and a fresh sign-in must report the latest version and
            // leave no DownLoad folder.
            Ui.Start(null, Ui.Addresses.Concat(new[] { "version=2.0.0" }).ToArray());
            Ui.SignIn();
            Ui.ClickLater("button28");
            Assert.Equal("方寸一下已是最新版本", Ui.Answer());
            Ui.WaitIdle();
            Assert.False(Directory.Exists(download));
        }
    }
}
