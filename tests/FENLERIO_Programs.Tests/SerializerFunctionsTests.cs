/*
 * Each test builds its own browser and gets the class back from ObjectForScripting, then checks
 * that saving and loading round-trips under a fresh data folder, that a path-escaping name is
 * refused, and that the self-test shows three message boxes. Those boxes are closed by a timer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Test_Browser;
using Xunit;

namespace FENLERIO_Programs.Tests
{
    // Each test reaches the class as the page's script does: through the browser's ObjectForScripting.
    public class SerializerFunctionsTests
    {
        private static SerializerFunctions Attach()
        {
            WebBrowser browser = new WebBrowser();
            new SerializerFunctions(browser);
            return (SerializerFunctions)browser.ObjectForScripting;
        }

        [Fact]
        public void SaveData_ThenLoadData_GivesBackEachNamesLastText()
        {
            // A new local application data folder, as on first run: no settings folder yet.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            // A GUID-named data folder keeps saves from earlier runs out of this test.
            SerializerFunctions external = Attach();
            // A name never saved must load as an empty string.
            Assert.Equal("", external.LoadData("test_first"));
            external.SaveData("test_first", "a long first text");
            external.SaveData("test_second", "second");
            // Overwriting the longer text with a shorter one checks that no tail of the old text
            // survives.
            external.SaveData("test_first", "short");

            Assert.Equal("short", external.LoadData("test_first"));
            Assert.Equal("second", external.LoadData("test_second"));
        }

        [Fact]
        public void SaveData_RefusesANameOutsideTheSettingsFolder()
        {
            Assert.Throws<ArgumentException>(() => Attach().SaveData("../outside", "x"));
        }

        [Fact]
        public void TestSaveAndLoad_ShowsThreeMessageBoxes()
        {
            SerializerFunctions external = Attach();
            int closed = 0;
            // This Windows Forms timer ticks through the message loop that each modal box runs,
            // and the test relies on each box being listed in Application.OpenForms.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                if (Application.OpenForms.Count > 0)
                {
                    Application.OpenForms[0].Close();
                    closed++;
                }
            };
            timer.Start();
            external.TestSaveAndLoad();
            timer.Stop();

            // The count grows only on ticks that found an open form, so three means three boxes
            // were shown and closed.
            Assert.Equal(3, closed);
        }
    }
}
