/*
 * Logs in, switches through the tabs in turn and checks that each screen shows the bracketed
 * current tab and its own widgets.
 */
using System;
using Xunit;

namespace LansaLor.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void TabsComeInCallOrderEachShowingItsOwnActivity()
        {
            App.LogIn();
            // Splitting on the MainMenu header gives one screen per state: the opening tab, then
            // one after each of the three tab commands.
            string[] screens = App.Run(typeof(MainMenu), "tab Inside Facing", "tab HDTV Inventory", "tab Facts Sheet")
                .Split(new[] { "=== MainMenu ===" }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Contains("Tabhost [Outside Facing] Inside Facing HDTV Inventory Facts Sheet", screens[0]);
            Assert.Contains("trafficDensitySpinner", screens[0]);
            Assert.Contains("Tabhost Outside Facing [Inside Facing] HDTV Inventory Facts Sheet", screens[1]);
            Assert.Contains("goodsPropertySpinner", screens[1]);
            // Checks that the outside tab's spinner is gone, not just that the new one was added.
            Assert.DoesNotContain("trafficDensitySpinner", screens[1]);
            Assert.Contains("manufacturerSpinner", screens[2]);
            Assert.Contains("textView2 \"Outside facing: DS brings in up to five times", screens[3]);
            Assert.Contains("textView3 \"Inside facing:", screens[3]);
        }
    }
}
