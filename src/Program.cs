using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebSailing
{
    /// <summary>
    /// Starts the program: the main window with the window tab strip, the browser and the console
    /// joined to both, or the video bench when given an image file.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length >= 1)
            {
                Application.Run(new FPSTest(Image.FromFile(args[0]), 800, 600));
                return;
            }
            Application.Run(CreateMainWindow());
        }

        /// <summary>
        /// Creates the main window, whose console drives its browser and its window tab strip.
        /// </summary>
        public static Form CreateMainWindow()
        {
            Form main = new Form();
            main.Size = new Size(1000, 760);
            main.Text = "WebSailing";
            WSE wse = CreateBrowser();
            CommandConsole console = new CommandConsole();
            console.Dock = DockStyle.Bottom;
            WindowTab windowTab = new WindowTab();
            windowTab.Dock = DockStyle.Top;
            windowTab.Height = 46;
            windowTab.ShowMenus = true;
            console.brows = wse.brows;
            console.WSWindowSystem = windowTab;
            main.Controls.Add(wse);
            main.Controls.Add(console);
            main.Controls.Add(windowTab);
            return main;
        }

        /// <summary>
        /// Creates a WSE filling its window, whose new-window requests open a new window.
        /// </summary>
        private static WSE CreateBrowser()
        {
            WSE wse = new WSE();
            wse.Dock = DockStyle.Fill;
            wse.NewWindow += Wse_NewWindow;
            return wse;
        }

        private static void Wse_NewWindow(object sender, NewWindowEventArgs e)
        {
            Form window = new Form();
            window.Size = new Size(1000, 600);
            WSE wse = CreateBrowser();
            window.Controls.Add(wse);
            wse.brows.Navigate(e.Url);
            window.Show();
        }
    }
}
