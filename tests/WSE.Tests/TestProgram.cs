using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the working folder and the program's open windows.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebSailing.Tests
{
    /// <summary>
    /// The program's main window as the start builds and shows it, run in a temporary working
    /// folder that holds the C:\WebSailing\... names (under Mono each is one name in the working
    /// folder).
    /// </summary>
    internal sealed class TestProgram : IDisposable
    {
        public const string Temp = @"C:\WebSailing\UserData\temp";

        private readonly string oldFolder = Environment.CurrentDirectory;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "wse-" + Guid.NewGuid().ToString("N"));
        public readonly Form Main;

        public TestProgram()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            Directory.CreateDirectory(@"C:\WebSailing");
            Directory.CreateDirectory(Temp);
            Main = Program.CreateMainWindow();
            Main.Show();
        }

        public CommandConsole Console
        {
            get { return Main.Controls.OfType<CommandConsole>().Single(); }
        }

        public WSE Browser
        {
            get { return Main.Controls.OfType<WSE>().Single(); }
        }

        public WindowTab Tabs
        {
            get { return Main.Controls.OfType<WindowTab>().Single(); }
        }

        /// <summary>
        /// Types the line after the prompt, presses Enter, and returns what was printed before the
        /// next prompt.
        /// </summary>
        public string Run(string line)
        {
            return Run(Console, line);
        }

        public static string Run(CommandConsole console, string line)
        {
            TextBox box = (TextBox)console.Controls[0];
            string before = console.PromptText;
            box.Text = before + line;
            console.CMD();
            string after = box.Text.Substring(before.Length + line.Length);
            string prompt = "\r\n" + console.CurrentDirectory + ">";
            Assert.EndsWith(prompt, after);
            return after.Substring(0, after.Length - prompt.Length);
        }

        /// <summary>
        /// Processes window messages until the condition holds, for five seconds at most.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        public void Dispose()
        {
            Main.Dispose();
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(Folder, true);
        }
    }
}
