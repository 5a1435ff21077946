/*
 * Exercises sign-in end to end through the add-in's forms and ribbon: choosing a server address,
 * refusing a blank name or a wrong password, keeping a saved sign-in across restarts, signing out,
 * and being sent back to login once the token is replaced. Each test starts the add-in afresh.
 * Each then checks the message answers, which forms are open, which ribbon controls are shown and
 * the values in Setting.ini and UISetting.ini. ClickLater is used where a form or answer is waited
 * for afterwards, and Click where none is.
 */
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class SignInTests
    {
        [Fact]
        public void FirstSignInAsksForTheServerAndRefusesOneThatDoesNotAnswer()
        {
            Ui.Start();
            Ui.ClickLater("button22");
            Form ip = Ui.WaitForm("IPConfigForm");
            Ui.Type(ip, "textBox1", "127.0.0.2");
            Ui.Press(ip, "button1");
            Assert.Equal("服务地址错误,无法登录!", Ui.Answer());
            Assert.True(Ui.IsOpen("IPConfigForm"));
            // An address that does not answer must leave IPConfigForm open and write nothing, so
            // loginpath stays empty.
            Assert.Equal("", Ui.Ini("Setting.ini", "loginpath"));

            Ui.Type(ip, "textBox1", "127.0.0.1");
            Ui.Press(ip, "button1");
            Form login = Ui.WaitForm("LoginFrm");
            Assert.Equal("http://127.0.0.1:8080", Ui.Ini("Setting.ini", "loginpath"));
            Assert.Equal("http://127.0.0.1:8080", Ui.Ini("Setting.ini", "dicpath"));
            Assert.Equal("http://127.0.0.1:8020", Ui.Ini("Setting.ini", "correctpath1"));
            Assert.Equal("http://127.0.0.1:8020", Ui.Ini("Setting.ini", "correctpath2"));
            Ui.Press(login, "button2");
            Ui.WaitIdle();
        }

        [Fact]
        public void SignInShowsTheWorkingGroupsAfterAnEmptyNameAndAWrongPassword()
        {
            // Unlike the first test, Ui.Addresses is passed, and button22 then leads straight to
            // LoginFrm rather than IPConfigForm.
            var host = Ui.Start(null, Ui.Addresses);
            Ui.ClickLater("button22");
            Form login = Ui.WaitForm("LoginFrm");
            // This first press has an empty user name and must be refused before any password is
            // checked.
            Ui.Press(login, "button1");
            Assert.Equal("请输入用户名!", Ui.Answer());
            Ui.Type(login, "textBox1", "test");
            Ui.Type(login, "textBox2", "wrong");
            Ui.Press(login, "button1");
            Assert.Equal("用户名或密码错误", Ui.Answer());
            // A wrong password keeps LoginFrm open, so the same form is retried with the right
            // password.
            Assert.True(Ui.IsOpen("LoginFrm"));
            Ui.Type(login, "textBox2", "123456");
            Ui.Press(login, "button1");
            Ui.WaitIdle();

            Assert.False(Ui.IsOpen("LoginFrm"));
            Assert.Equal("test", Ui.Ini("UISetting.ini", "username"));
            // On success UISetting.ini holds the user name and a token of exactly 32 characters.
            Assert.Equal(32, Ui.Ini("UISetting.ini", "token").Length);
            // Without a correct_type setting, group13 is shown while group9, group3, group4 and
            // button29 stay hidden.
            Assert.False(host.IsShown("group8"));
            foreach (string shown in new[] { "group6", "group1", "group5", "group13" })
                Assert.True(host.IsShown(shown), shown);
            foreach (string hidden in new[] { "group9", "group3", "group4", "button29" })
                Assert.False(host.IsShown(hidden), hidden);
        }

        [Fact]
        public void APasswordWithQueryCharactersSignsIn()
        {
            var host = Ui.Start(null, Ui.Addresses);
            // The password holds # and &, and the sign-in must still succeed with them.
            Ui.SignIn("wang", "Wang#2026&ok");
            Assert.False(Ui.IsOpen("LoginFrm"));
            Assert.True(host.IsShown("group1"));
        }

        [Fact]
        public void SignInIsKeptAtStartAndSignOutReturnsToLogin()
        {
            Ui.StartSignedIn(new[] { "correct_type=2" });
            // The second start keeps the ini written by the first, so the ribbon is expected to
            // come up already signed in.
            var host = Ui.Start(keepIni: true);
            // With correct_type=2, group9, group3, group4 and button29 are shown as well, unlike
            // the plain sign-in above.
            foreach (string shown in new[] { "group6", "group1", "group5", "group9", "group3", "group4", "button29" })
                Assert.True(host.IsShown(shown), shown);
            Assert.False(host.IsShown("group8"));

            // After button29 only group8 remains and the saved token is emptied.
            Ui.Click("button29");
            Assert.True(host.IsShown("group8"));
            foreach (string hidden in new[] { "group6", "group1", "group5", "group9", "group3", "group4", "group13", "button29" })
                Assert.False(host.IsShown(hidden), hidden);
            Assert.Equal("", Ui.Ini("UISetting.ini", "token"));
            // A restart on the same ini after sign-out must show the login group again, since the
            // token is now blank.
            Ui.Start(keepIni: true);
            Assert.True(Ui.Host.IsShown("group8"));
        }

        [Fact]
        public void AGuardedButtonWithAReplacedTokenGoesBackToLogin()
        {
            var host = Ui.StartSignedIn();
            // Signing the same user in directly against the service is expected to replace the
            // token the add-in holds, so guarded button14 must then refuse it.
            new WebClient().DownloadString("http://127.0.0.1:8080/shuyutong/plugInLoginVerification?type=word&userid=test&pwd=123456");
            Ui.ClickLater("button14");
            Assert.Equal("检测到您的账号在其他地方登录!", Ui.Answer());
            Form login = Ui.WaitForm("LoginFrm");
            // Afterwards the ribbon shows group8 and hides group1, and the saved token is emptied.
            Assert.True(Ui.Run(() => host.IsShown("group8") && !host.IsShown("group1")));
            Assert.Equal("", Ui.Ini("UISetting.ini", "token"));
            Ui.Press(login, "button2");
            Ui.WaitIdle();
        }

        [Fact]
        public void AccountAndVersionInfo()
        {
            Ui.StartSignedIn();
            Ui.ClickLater("button25");
            Form user = Ui.WaitForm("UserSetForm");
            // The account form is expected to show the signed-in user and the login address
            // written at setup.
            Assert.Equal("test", Ui.Run(() => Ui.Get<TextBox>(user, "textBox1").Text));
            Assert.Equal("http://127.0.0.1:8080", Ui.Run(() => Ui.Get<TextBox>(user, "textBox2").Text));
            Ui.Press(user, "button1");
            Ui.WaitIdle();

            Ui.ClickLater("button21");
            Form about = Ui.WaitForm("AboutForm");
            Assert.Equal("方寸一下", Ui.Run(() => Ui.Get<Label>(about, "label1").Text));
            // Only part of label2 is matched, so it may carry other text around 1.0.0.
            Assert.Contains("1.0.0", Ui.Run(() => Ui.Get<Label>(about, "label2").Text));
            Ui.Press(about, "button1");
            Ui.WaitIdle();
        }
    }
}
