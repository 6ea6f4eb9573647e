/*
 * Tests for the browser control, the window tab strip and their helper types. Tests that need the
 * full program run inside a TestProgram, which supplies a temporary working folder, the main
 * window and the console. Private handlers and fields are reached through reflection and called as
 * the UI would call them. Tab strip updates are awaited with TestProgram.WaitFor, which pumps
 * window messages, before anything is asserted about the tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WebSailing.Tests
{
    public class WindowTests
    {
        [Fact]
        public void WseCancelsPackagesAndTheWindowAddress()
        {
            using (WSE wse = new WSE())
            {
                // A .wsm address and the window address are expected to give true, but the same
                // address with .html appended gives false, so the check depends on how the address
                // ends, not on what it contains.
                Assert.True(CommandConsoleTests.Navigate(wse.brows, "http://a.example/x.wsm"));
                Assert.True(CommandConsoleTests.Navigate(wse.brows, "http://browser-home.example/window/"));
                Assert.False(CommandConsoleTests.Navigate(wse.brows, "http://a.example/x.wsm.html"));
            }
        }

        [Fact]
        public void IsUrlTellsUrls()
        {
            // Accepted addresses include http, https and shttp, with a query and percent escapes;
            // rejected ones are an empty string, a host with a space in it, and ftp.
            Assert.True(WSE.IsUrl("http://a.example/p?q=1&r=%20"));
            Assert.True(WSE.IsUrl("https://a.example/"));
            Assert.True(WSE.IsUrl("shttp://a.example/"));
            Assert.False(WSE.IsUrl(""));
            Assert.False(WSE.IsUrl("http://a example/"));
            Assert.False(WSE.IsUrl("ftp://a.example/"));
        }

        [Fact]
        public void ScriptErrorsAreSilencedWhenSirWsdExists()
        {
            using (TestProgram program = new TestProgram())
            {
                // The program's browser is checked before the file exists, so only browsers
                // created after the file is written are expected to be silent.
                Assert.False(program.Browser.brows.Silent);
                // This path lies inside the temporary working folder that TestProgram sets up, so
                // the file is deleted along with that folder.
                File.WriteAllText(@"C:\WebSailing\UserData\sir.wsd", "");
                using (WSE wse = new WSE())
                {
                    Assert.True(wse.brows.Silent);
                }
            }
        }

        [Fact]
        public void NewWindowOpensANewWindowWithItsOwnBrowser()
        {
            using (TestProgram program = new TestProgram())
            {
                // The new window is expected at the end of OpenForms, so it is found at the index
                // that the count had before the call.
                int open = Application.OpenForms.Count;
                typeof(WSE).GetMethod("OnNewWindow", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(program.Browser, new object[] { new NewWindowEventArgs("http://a.example/") });
                Assert.Equal(open + 1, Application.OpenForms.Count);
                // Disposing the window here keeps it from staying open after the test folder has
                // been deleted.
                using (Form window = Application.OpenForms[open])
                {
                    Assert.NotSame(program.Browser, window.Controls.OfType<WSE>().Single());
                }
            }
        }

        [Fact]
        public void TheTabStripFollowsTheWindowsAndWswindowKillsAndRestartsIt()
        {
            using (TestProgram program = new TestProgram())
            using (Form second = new Form())
            {
                // The strip fills in later, so the test pumps messages until the main window is
                // the only tab.
                TestProgram.WaitFor(() => Captions(program.Tabs).SequenceEqual(new[] { "WebSailing" }));
                second.Text = "second";
                second.Show();
                TestProgram.WaitFor(() => Captions(program.Tabs).Contains("second"));

                // Kill empties the strip at once. The rename happens while the strip is stopped,
                // and restart must pick up the new caption, listing tabs in window order. Start
                // while the strip is already running is answered as an invalid command.
                Assert.Equal("\r\nマネージャーをKillしました", program.Run("wswindow kill"));
                Assert.Empty(program.Tabs.Controls);
                second.Text = "renamed";
                Assert.Equal("", program.Run("wswindow restart"));
                Assert.Equal(new[] { "WebSailing", "renamed" }, Captions(program.Tabs));
                Assert.Equal("\r\nコマンドが無効です", program.Run("wswindow start"));
            }
        }

        [Fact]
        public void ATabMenuClosesItsWindowOnlyWhenMenusAreShown()
        {
            using (TestProgram program = new TestProgram())
            using (Form second = new Form())
            {
                second.Text = "second";
                second.Show();
                TestProgram.WaitFor(() => Captions(program.Tabs).Contains("second"));
                Control tab = program.Tabs.Controls.Cast<Control>().Single(c => c.Text == "second");
                MethodInfo mouseUp = typeof(WindowTab).GetMethod("Tab_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
                ContextMenuStrip menu = (ContextMenuStrip)typeof(WindowTab).GetField("tabMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program.Tabs);

                program.Tabs.ShowMenus = false;
                // A right-button mouse-up on the tab is the only trigger tried; when ShowMenus is
                // false the menu must stay hidden.
                mouseUp.Invoke(program.Tabs, new object[] { tab, new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0) });
                Assert.False(menu.Visible);
                program.Tabs.ShowMenus = true;
                mouseUp.Invoke(program.Tabs, new object[] { tab, new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0) });
                Assert.True(menu.Visible);
                // The close item is expected to dispose the window the tab stands for, not just
                // remove the tab.
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "閉じる").PerformClick();
                Assert.True(second.IsDisposed);
            }
        }

        [Fact]
        public void SavingThePageAsAnImageRestoresTheBrowserWhenThereIsNoPage()
        {
            using (TestProgram program = new TestProgram())
            {
                WebBrowser brows = program.Browser.brows;
                DockStyle dock = brows.Dock;
                // With no page loaded GetBmp throws. The asserts after it check that the browser's
                // visibility, dock and scroll bars still have their earlier values even though the
                // capture failed.
                Assert.Throws<NullReferenceException>(() => program.Browser.GetBmp());
                Assert.True(brows.Visible);
                Assert.Equal(dock, brows.Dock);
                Assert.True(brows.ScrollBarsEnabled);
            }
        }

        [Fact]
        public void VideoViewWithoutThePluginFileReturnsQuietly()
        {
            using (WSE wse = new WSE())
            {
                // As the page menu leaves it after a right-click on a video.
                typeof(WSE).GetField("video", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wse, "http://a.example/v.mp4");
                // Passes only if the call returns. An exception thrown inside the handler would
                // reach the test wrapped by reflection.
                typeof(WSE).GetMethod("再生モードToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(wse, new object[] { null, EventArgs.Empty });
            }
        }

        [Fact]
        public void TheSearchWindowEmbedsInWseAndGetsATab()
        {
            using (TestProgram program = new TestProgram())
            {
                // As WSE's search with the selected text shows its result.
                NForm2 f = new NForm2();
                f.webBrowser1.Navigate("https://www.google.com/search?q=a+b");
                // With TopLevel off the form becomes a child control of the browser. It must still
                // get its own tab and lie within the browser's client area.
                f.TopLevel = false;
                program.Browser.Controls.Add(f);
                f.Show();
                f.BringToFront();
                TestProgram.WaitFor(() => Captions(program.Tabs).Contains("検索"));
                Assert.True(program.Browser.ClientRectangle.Contains(f.Bounds));
            }
        }

        [Fact]
        public void AMovePointBouncesOffEachEdgeAndStaysInItsBox()
        {
            // With a step of 3 the path from (8, 5) is (5, 2), (2, 5), (5, 2), (8, 5), so it
            // returns to its start after four steps.
            MovePoint point = new MovePoint(8, 5, 10, 7);
            List<Point> path = new List<Point>();
            for (int i = 0; i < 4; i++)
            {
                point.Next(3);
                path.Add((Point)point);
            }
            Assert.Equal(new[] { new Point(5, 2), new Point(2, 5), new Point(5, 2), new Point(8, 5) }, path);

            // An 11 by 8 rectangle holds x from 0 to 10 and y from 0 to 7, matching 10 and 7 as
            // the far edges.
            Rectangle box = new Rectangle(0, 0, 11, 8);
            // Starts far outside the box and must already be inside after its first step. The
            // first point continues on from where the loop above left it.
            MovePoint outside = new MovePoint(50, -20, 10, 7);
            for (int i = 0; i < 500; i++)
            {
                point.Next(4);
                outside.Next(4);
                Assert.True(box.Contains((Point)point) && box.Contains((Point)outside));
            }
        }

        [Fact]
        public void TheBenchShowsItsFrameRateInTheTitle()
        {
            // With this image and size the corners never line up in the first 15,000 frames.
            FPSTest bench = new FPSTest(new Bitmap(200, 150), 800, 600);
            // Makes a title set from the bench's own thread throw, as the debugger does on Windows.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                bench.Show();
                TestProgram.WaitFor(() => bench.Text.StartsWith("WSビデオベンチ  FPS="));
                // Cleared, so the next one-second count shows the bench still drawing.
                bench.Text = "";
                TestProgram.WaitFor(() => bench.Text.StartsWith("WSビデオベンチ  FPS="));
                // The part after the prefix must be a frame count above zero.
                Assert.True(int.Parse(bench.Text.Substring("WSビデオベンチ  FPS=".Length)) > 0);
            }
            finally
            {
                bench.Close();
                // The flag is static and shared by all tests, so it is reset even when the bench
                // fails.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        /// <summary>
        /// Returns the tab captions in the strip's control order, which the tests compare against
        /// window order.
        /// </summary>
        private static string[] Captions(WindowTab tabs)
        {
            return tabs.Controls.Cast<Control>().Select(c => c.Text).ToArray();
        }
    }
}
