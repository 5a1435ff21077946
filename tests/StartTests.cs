/*
 * Checks that ribbon labels at start come from the UISetting.ini entries passed in: a set value
 * becomes the label with a newline appended, and a blank value hides the control. Before sign-in,
 * group8, group7 and button25 are shown but not the working groups.
 */
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void RibbonTakesItsLabelsFromUISettingAndBlankHides()
        {
            var host = Ui.Start(new[] { "button22=立即登录", "button21=", "group9=" });
            Assert.Equal("立即登录\n", host.Find("button22").Label);
            Assert.False(host.Find("button21").Visible);
            Assert.False(host.Find("group9").Visible);
            Assert.False(host.IsShown("button19"));
            Assert.True(host.IsShown("group8"));
            Assert.True(host.IsShown("group7"));
            Assert.True(host.IsShown("button25"));
            foreach (string group in new[] { "group6", "group13", "group1", "group3", "group4", "group5" })
                Assert.False(host.IsShown(group));
        }
    }
}
