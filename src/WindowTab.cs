using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WebSailing
{
    /// <summary>
    /// The window tab strip: one tab per open window of the program, labelled with its caption.
    /// A click brings that window to the front.
    /// </summary>
    public class WindowTab : UserControl
    {
        /// <summary>
        /// Checks the open windows while the manager runs.
        /// </summary>
        private Timer watchTimer = new Timer();
        /// <summary>
        /// The windows and captions the tabs show, or null when no tabs are shown.
        /// </summary>
        private string shownState;
        private ContextMenuStrip tabMenu = new ContextMenuStrip();
        private Form menuForm;

        /// <summary>
        /// When true, a right-click on a tab opens a menu that closes its window.
        /// </summary>
        public bool ShowMenus { get; set; }

        public WindowTab()
        {
            watchTimer.Interval = 500;
            watchTimer.Tick += WatchTimer_Tick;
            tabMenu.Items.Add("閉じる", null, 閉じるToolStripMenuItem_Click);
            this.Load += WindowTab_Load;
        }

        private void WindowTab_Load(object sender, EventArgs e)
        {
            init();
        }

        /// <summary>
        /// Starts or restarts the manager: rebuilds the tabs and keeps them in step with the open
        /// windows from then on.
        /// </summary>
        public void init()
        {
            shownState = null;
            RefreshTabs();
            watchTimer.Start();
        }

        /// <summary>
        /// Stops the manager and removes the tabs until init runs again.
        /// </summary>
        public void kill()
        {
            watchTimer.Stop();
            ClearTabs();
            shownState = null;
        }

        private void WatchTimer_Tick(object sender, EventArgs e)
        {
            RefreshTabs();
        }

        /// <summary>
        /// Rebuilds the tabs when a window has opened, closed or changed its caption.
        /// </summary>
        private void RefreshTabs()
        {
            Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
            string state = string.Join("\n", forms.Select(f => f.GetHashCode() + ":" + f.Text));
            if (state == shownState)
            {
                return;
            }
            shownState = state;
            ClearTabs();
            int x = 0;
            foreach (Form form in forms)
            {
                Button tab = new Button();
                tab.AutoSize = true;
                tab.Location = new Point(x, 0);
                tab.Height = ClientSize.Height;
                tab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                tab.Tag = form;
                tab.Text = form.Text;
                tab.Click += Tab_Click;
                tab.MouseUp += Tab_MouseUp;
                Controls.Add(tab);
                x += tab.Width;
            }
        }

        private void ClearTabs()
        {
            foreach (Control tab in Controls.Cast<Control>().ToArray())
            {
                tab.Dispose();
            }
        }

        private void Tab_Click(object sender, EventArgs e)
        {
            Form form = (Form)((Control)sender).Tag;
            form.BringToFront();
            form.Activate();
        }

        private void Tab_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && ShowMenus)
            {
                menuForm = (Form)((Control)sender).Tag;
                tabMenu.Show((Control)sender, e.Location);
            }
        }

        private void 閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            menuForm.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                watchTimer.Dispose();
                tabMenu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
