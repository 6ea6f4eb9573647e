/*
 * Hosts an embedded browser control, brows, inside a UserControl, with a right-click menu of
 * editing, navigation, search and save commands. ContextMenuStrip1_Opening runs first on every
 * right-click: it records the element under the cursor, the status text, the resolved href, an
 * image address and a video address in fields. The click handlers then read those fields, so they
 * act on whatever the most recent opening captured. Requests to open a page elsewhere leave
 * through the NewWindow event as a URL string. Page snapshots are drawn through OleDraw, and files
 * are fetched with asynchronous WebClient downloads.
 */
using System.IO.Compression;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.Drawing.Imaging;
using System.Net;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.IO;
using DORSAFEN.WebSailing;
using System.Web;

namespace WebSailing
{
    /// <summary>
    /// Exposes the control type to COM clients.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class WSE : UserControl
    {
        public string isUri;
        /// <summary>
        /// OLE drawing aspect value that asks for the object's normal content view; GetBmp passes
        /// it to OleDraw.
        /// </summary>
        private const int DVASPECT_CONTENT = 1;
        /// <summary>
        /// In the code here, each NewWindowEventArgs is built from a single URL string, either a
        /// search URL or the captured status text.
        /// </summary>
        public delegate void NewWindowEventHandler(object sender, NewWindowEventArgs e);
        // eventを宣言します
        public event NewWindowEventHandler NewWindow;

        // protectedメソッドとしてイベント発生用メソッドを宣言します
        protected virtual void OnNewWindow(NewWindowEventArgs e)
        {
            // イベントがnullではない：つまり、デリゲートが登録されている場合
            if (NewWindow != null)
            {
                // イベントを発生させます
                NewWindow(this, e);
            }
        }
        /// <summary>
        /// Absolute address of the video under the cursor, resolved from its src attribute against
        /// the page URL. It is null until a menu first opens over a VIDEO element, and it keeps its
        /// value across later openings over other elements.
        /// </summary>
        private string video;

        /// <summary>
        /// Absolute form of the href of the element under the cursor, set on each menu opening. It
        /// is reset to an empty string first, so it is not null after the first opening.
        /// </summary>
        private string link;

        /// <summary>
        /// Element under the cursor at the latest menu opening; ToolStripMenuItem10_Click shows its
        /// HTML.
        /// </summary>
        private HtmlElement opelement;

        /// <summary>
        /// Status text of the browser captured at the latest menu opening. The new-tab handlers and
        /// the save-item handler use it as the target address, not the href held in link.
        /// </summary>
        private string statusText;

        private HtmlElement now;

        /// <summary>
        /// VIDEO element found at the latest opening over a video; the play-mode handler overwrites
        /// its OuterHtml with a placeholder image.
        /// </summary>
        private HtmlElement videotag;
        /// <summary>
        /// Set only when the menu opens over an image, or over an element that contains one, and
        /// the src resolves to a valid Uri. Otherwise the previous value stays, and
        /// toolStripMenuItem8 is disabled instead.
        /// </summary>
        public Uri imageUri;
        private WebClient wc = new WebClient();

        /// <summary>
        /// OleDraw from ole32 draws an OLE object's chosen aspect into a device context within the
        /// given bounds and returns an HRESULT, 0 on success.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "OleDraw")]
        private static extern int OleDraw(IntPtr pUnk, int dwAspect, IntPtr hdcDraw, ref Rectangle lprcBounds);

        /// <summary>
        /// InitializeComponent must run first, because it creates brows. Reading Silent before that
        /// would hit a null field.
        /// </summary>
        public WSE()
        {
            InitializeComponent();

            // Silent is switched on whenever the sir.wsd file exists in the UserData folder; only
            // the file's presence is checked, not its content.
            brows.Silent = File.Exists(@"C:\WebSailing\UserData\sir.wsd");
        }
        public Control[] extraControls = new Control[] { };
        private void WSE_ClientSizeChanged(object sender, EventArgs e)
        {
        }
        private void Button4_Click1(object sender, EventArgs e)
        {
        }

        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Button3_Click1(object sender, EventArgs e)
        {


        }

        private void Button2_Click(object sender, EventArgs e)
        {
        }

        private void Button1_Click2(object sender, EventArgs e)
        {
        }

        private void Button1_Click1(object sender, EventArgs e)
        {
        }

        private void TrackBar1_ValueChanged1(object sender, EventArgs e)
        {
        }

        #region ブラウザー
        /// <summary>
        /// Shows a fixed completion message; nothing in e, such as an error or cancellation, is
        /// read.
        /// </summary>
        private void Wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            MessageBox.Show("ファイルのダウンロードが完了しました");
        }

        /// <summary>
        /// The designer starts this item disabled, so it becomes usable only after the browser
        /// reports that forward history exists.
        /// </summary>
        private void Brows_CanGoForwardChanged(object sender, EventArgs e)
        {
            次に進むToolStripMenuItem.Enabled = brows.CanGoForward;
        }

        /// <summary>
        /// Keeps the back item in step with the history; like the forward item, it starts disabled
        /// in the designer.
        /// </summary>
        private void Brows_CanGoBackChanged(object sender, EventArgs e)
        {
            gETToolStripMenuItem.Enabled = brows.CanGoBack;
        }

        private void Brows_EncryptionLevelChanged(object sender, EventArgs e)
        {
        }

        private void Brows_DocumentTitleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cuts the status text to at most 32 characters plus "...". Because the test is &gt;=, a
        /// text of exactly 32 characters also gets the suffix, giving 35. A 40-character text keeps
        /// its first 32 characters and becomes 35 as well.
        /// </summary>
        private void Brows_StatusTextChanged(object sender, EventArgs e)
        {
            int maxLength = 32;

            string shortText = "";
            if (brows.StatusText.Length >= maxLength)
            {
                shortText = brows.StatusText.Substring(0, maxLength) + "...";
            }
            else
            {
                shortText = brows.StatusText;
            }
        }

        private void 戻るToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.GoBack();
        }

        private void 戻るToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            brows.GoForward();
        }

        private void MenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void 新規タブToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        public void init()
        {
        }
        private void TabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        private void TextBox1_KeyUp(object sender, KeyEventArgs e)
        {

        }
        bool Iscompleterun = false;
        public bool isFirst = false;
        #endregion
        /// <summary>
        /// Overrides the designer setting, which turns windowTab1's menus on, so the tab strip
        /// loads with its menus hidden.
        /// </summary>
        private void WSE_Load(object sender, EventArgs e)
        {
            windowTab1.ShowMenus = false;
        }

        /// <summary>
        /// Runs for every completed document. It connects script error handling and writes a
        /// shortened page title into the parent control's Text.
        /// </summary>
        private void Brows_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (Iscompleterun)
            {
                try
                {
                }
                catch
                {

                }
            }
            else
            {
            }
            // Hooks the top window's Error event each time a document completes, so Window_Error
            // can mark the page's script errors as handled.
            brows.Document.Window.Error += Window_Error;
            // The title falls back to the URL when the document has no title, and is cut to 12
            // characters plus "...". For example, "Search results page" (19 characters) becomes
            // "Search resul...".
            int maxLength = 12;

            string shortText = "";
            string title = "";
            if (brows.DocumentTitle == "")
            {
                title = brows.Url.ToString();
            }
            else
            {
                title = brows.DocumentTitle;
            }
            if (title.Length >= maxLength)
            {
                shortText = title.Substring(0, maxLength) + "...";
            }
            else
            {
                shortText = title;
            }
            // Parent is null while the control is not placed in a container; the resulting
            // exception is caught and the title is simply not shown.
            try
            {
                this.Parent.Text = shortText;
            }
            catch
            {
            }
        }

        private void Button3_Click(object sender, EventArgs e)
        {
        }

        public static bool IsUrl(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            return System.Text.RegularExpressions.Regex.IsMatch(input, @"^s?https?://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+$");
        }

        private void TextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
        }


        private void Brows_NewWindow(object sender, CancelEventArgs e)
        {
        }

        private void Brows_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }

        private void Button4_Click(object sender, EventArgs e)
        {
        }

        private void Label1_Click(object sender, EventArgs e)
        {
        }

        private void Brows_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
        }

        private void Brows_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
        }





        private void MenuStrip1_KeyDown(object sender, KeyEventArgs e)
        {
        }





        private void Brows_FileDownload(object sender, EventArgs e)
        {
        }

        private void ToolStripDropDownButton1_Click(object sender, EventArgs e)
        {
        }
        #region ファイルもろもろ
        private void ページ情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.ShowPropertiesDialog();
        }

        private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.ShowPrintPreviewDialog();
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.ShowSaveAsDialog();
        }
        #endregion
        private void Button5_Click(object sender, EventArgs e)
        {
            brows.Navigate(@"file:///C:/WebSailing/history.html");
        }

        private void お気に入りに追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void Button6_Click(object sender, EventArgs e)
        {
            brows.Navigate(@"file:///c:/WebSailing/favorite.html");
        }

        private void P_Click(object sender, EventArgs e)
        {
        }

        private void TextBox2_TextChanged(object sender, EventArgs e)
        {
        }

        private void Button4_Click_1(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns true for every input; neither argument is read.
        /// </summary>
        public bool IsAllowed(string text, string b)
        {
            return true;
        }

        private void Button_Click(object sender, EventArgs e)
        {
        }

        private void TextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Cursor.Position is in screen coordinates, which ContextMenuStrip.Show(Point) expects.
        /// Showing the menu raises ContextMenuStrip1_Opening, so the captured fields are refreshed
        /// first.
        /// </summary>
        private void PictureBox1_Click(object sender, EventArgs e)
        {
            Point pt = Cursor.Position;
            contextMenuStrip1.Show(pt);
        }
        #region ファイル関連ソフトウェアのオープン
        private void 印刷ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            brows.ShowPrintDialog();
        }

        /// <summary>
        /// Ends the whole application, not just this control.
        /// </summary>
        private void WebSailingの終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void 設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion
        private void WebSailingを再起動ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the application and starts a new instance of it.
            Application.Restart();
        }
        #region IE部分
        /// <summary>
        /// This copies the selection through the clipboard and then puts back a copy of every
        /// format the clipboard held beforehand. The clipboard is emptied before the copy, so text
        /// found on it afterwards is the selection. Every call overwrites the clipboard for a
        /// moment, and that includes each context-menu opening.
        /// </summary>
        public string GetSelect()
        {
            // Every format on the clipboard is copied into a separate DataObject before Clear.
            // Without this step, the user's clipboard content would be lost by the copy command.
            // If the clipboard held nothing, saved stays empty.
            DataObject saved = new DataObject();
            IDataObject old = Clipboard.GetDataObject();
            if (old != null)
            {
                foreach (string format in old.GetFormats())
                {
                    saved.SetData(format, old.GetData(format));
                }
            }
            // Clearing first matters: when nothing is selected, the copy command adds no text, so
            // GetText returns an empty string rather than stale text from earlier.
            Clipboard.Clear();
            brows.Document.ExecCommand("copy", false, null);
            string selection = Clipboard.GetText();
            // SetDataObject without the copy flag leaves the restored data owned by this process,
            // so it does not stay on the clipboard after the application exits.
            Clipboard.SetDataObject(saved);
            return selection;
        }

        private void Brows_DocumentCompleted_1(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Setting Handled stops the browser from showing its own dialog for a script error on the
        /// page.
        /// </summary>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }

        private void WSE_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void Brows_WindowClosing(object sender, EventArgs e)
        {
        }

        private void GETToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.GoBack();
        }

        private void 次に進むToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.GoForward();
        }

        private void Brows_Navigated_1(object sender, WebBrowserNavigatedEventArgs e)
        {
        }
        /// <summary>
        /// Builds a search URL from the current selection and opens it either through NewWindow or
        /// in a form embedded inside this control.
        /// </summary>
        private void コピーしたテキストを使って検索ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string searchUrl;
            try
            {
                // The sq.wsd template has each "%SQ%" replaced by the URL-encoded selection. For
                // example, with a selection of "a b", a template ending in "?q=%SQ%" ends in
                // "?q=a+b". If the file is missing or unreadable, the default search address is
                // used with the same encoding.
                if (File.Exists(@"C:\WebSailing\Setting\sq.wsd"))
                {
                    searchUrl = File.ReadAllText(@"C:\WebSailing\Setting\sq.wsd").Replace("%SQ%", System.Web.HttpUtility.UrlEncode(GetSelect()));
                }
                else
                {
                    searchUrl = "https://www.google.com/search?q=" + System.Web.HttpUtility.UrlEncode(GetSelect());

                }
            }
            catch
            {
                searchUrl = "https://www.google.com/search?q=" + System.Web.HttpUtility.UrlEncode(GetSelect());
            }
            // Whether cxs.wsd exists decides the target. If it exists, the URL goes to the host
            // through NewWindow; if not, a new NForm2 opens the URL inside this control.
            if (File.Exists(@"C:\WebSailing\UserData\cxs.wsd"))
            {
                OnNewWindow(new NewWindowEventArgs(searchUrl));
            }
            else
            {

                NForm2 f = new NForm2();
                f.webBrowser1.Navigate(searchUrl);
                // A Form must stop being top-level before it can be added to another control's
                // Controls; adding a top-level form throws.
                f.TopLevel = false;
                this.Controls.Add(f);
                f.Show();
                f.BringToFront();
            }
        }
        #endregion
        private void ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("copy", false, null);
        }

        /// <summary>
        /// Shows the navigation error's status code as plain text in a message box; navigation
        /// itself is not changed.
        /// </summary>
        private void Brows_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            MessageBox.Show(e.StatusCode.ToString());
        }

        private void ToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("paste", false, null);
        }
        private void TextBox2_TextChanged1(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {

            }

        }
        private void TextBox1_TextChanged1(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {

            }

        }
        #region 拡張機能周り

        private void Button1_Click3(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads one gesture definition file per action from the Gestures folder into a dictionary.
        /// The key is the file's full text and the value is the action label. Actions are added in
        /// a fixed order: back, forward, close, new, refresh, refresh all tabs, left tab, right
        /// tab, leftmost tab and rightmost tab. Each action has its own try block, so one bad file
        /// does not stop the rest from loading.
        /// </summary>
        public void LoadMouseGestures(ToolStripStatusLabel toolStripStatusLabel1, int mks)
        {
            string gestureFolder = @"C:\WebSailing\UserData\Gestures\";
            // Keys are raw file contents compared exactly. Two files with the same text collide,
            // and the one added first keeps the key.
            Dictionary<string, string> gestures = new Dictionary<string, string>();
            try
            {
                // Add throws when the file cannot be read, or with ArgumentException when the same
                // text is already a key. The catch tells these cases apart by reading the file
                // again.
                gestures.Add((System.IO.File.ReadAllText(gestureFolder + @"back.wsd")), "戻る");

            }
            catch
            {
                string gestureName = "戻る";

                // If the second read succeeds, the file is readable, so the earlier failure was a
                // duplicate key, and the message shows the clashing text. If the second read also
                // fails, the inner catch reports that the setting could not be read.
                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + @"back.wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {


                // Same pattern for the forward action, with fileName used to rebuild the path in
                // the error message.
                gestures.Add((System.IO.File.ReadAllText(gestureFolder + @"fowerd.wsd")), "進む");

            }
            catch
            {
                string gestureName = "進む";
                string fileName = "fowerd";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {
                // Close action. For example, if close.wsd and new.wsd hold identical text, close
                // keeps the key and the new action gets the duplicate message.
                gestures.Add((System.IO.File.ReadAllText(gestureFolder + @"close.wsd")), "閉じる");
            }
            catch
            {
                string gestureName = "閉じる";
                string fileName = "close";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {

                // New action; same add, then re-read, then one of two messages.
                gestures.Add((System.IO.File.ReadAllText(gestureFolder + @"new.wsd")), "新規");

            }
            catch
            {
                string gestureName = "新規";
                string fileName = @"new";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {
                // Refresh action, read from reflesh.wsd.
                gestures.Add(File.ReadAllText(gestureFolder + @"reflesh.wsd"), @"更新");
            }
            catch
            {
                string gestureName = "更新";
                string fileName = "reflesh";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {
                // Action that refreshes every tab, read from allreflesh.wsd.
                gestures.Add(File.ReadAllText(gestureFolder + @"allreflesh.wsd"), @"すべてのタブで更新");
            }
            catch
            {
                string gestureName = "すべてのタブで更新";
                string fileName = "allreflesh";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {
                // Action that moves to the left tab; the right-tab action follows with tabR.wsd.
                gestures.Add(System.IO.File.ReadAllText(gestureFolder + @"tabL.wsd"), @"左のタブへ");
            }
            catch
            {
                string gestureName = "左のタブへ";
                string fileName = "tabL";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {
                gestures.Add(File.ReadAllText(gestureFolder + @"tabR.wsd"), @"右のタブへ");
            }
            catch
            {
                string gestureName = "右のタブへ";
                string fileName = "tabR";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {
                // Actions that move to the leftmost and rightmost tabs come last, so they lose any
                // text clash with an earlier action.
                gestures.Add(File.ReadAllText(gestureFolder + @"WtabL.wsd"), @"左端のタブへ");
            }
            catch
            {
                string gestureName = "左端のタブへ";
                string fileName = "WtabL";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            try
            {
                gestures.Add(File.ReadAllText(gestureFolder + @"WtabR.wsd"), @"右端のタブへ");
            }
            catch
            {
                string gestureName = "右端のタブへ";
                string fileName = "WtabR";

                try
                {
                    System.Windows.Forms.MessageBox.Show("エラー：マウスジェスチャエラー" + "\r\n" + "マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "「" + gestureName + "」の " + "\r\n" + System.IO.File.ReadAllText(gestureFolder + fileName + @".wsd") + "\r\n" + "ジェスチャは他のジェスチャですでに定義されています", "WebSailing -マウスジェスチャ -エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("エラー: マウスジェスチャの起動中にエラーが発生しました" + "\r\n" + "設定を読み込めませんジェスチャ「" + gestureName + "」");
                }
            }
            if (!File.Exists(@"C:\WebSailing\UserData\mgp.wsd"))
            {
            }
        }
        #endregion

        /// <summary>
        /// Enables paste when the clipboard returns any data object or non-empty text.
        /// </summary>
        private void Cpw_DrawClipBoard(object sender, EventArgs e)
        {
            toolStripMenuItem3.Enabled = Clipboard.GetDataObject() != null || Clipboard.GetText() != "";
        }
        #region コンテキストメニューのメニューアイテムの機能

        /// <summary>
        /// The editing items below send named editing commands (cut, delete, undo, redo, selectAll,
        /// removeFormat, unlink) to the document. These commands act on the current selection or
        /// editing state in the page.
        /// </summary>
        private void ToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("cut", false, null);
        }

        private void 全画面で視聴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 編集モードToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void このページを検索ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void ToolStripMenuItem5_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("delete", false, null);
        }

        private void ToolStripMenuItem6_Click(object sender, EventArgs e)
        {

        }

        private void 元に戻すToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("undo", false, null);
        }

        private void やり直すToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("redo", false, null);
        }

        private void すべて選択ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("selectAll", false, null);
        }

        private void この範囲の書式をリセットToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("removeFormat", false, null);
        }

        private void この範囲のリンクを削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brows.Document.ExecCommand("unlink", false, null);
        }

        private void 対象をToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region ファイル生成、文字コード
        #region 画像保存
        /// <summary>
        /// Save dialog shared by the page-image, image and video handlers. The Filter and FileName
        /// set by one handler remain for the next one, so the page-image save only shows the
        /// designer's image filter until another handler has replaced it.
        /// </summary>
        private SaveFileDialog sfd;
        /// <summary>
        /// The dialog starts with the page title as the file name. The chosen extension decides the
        /// encoder: exactly ".jpg" gives JPEG, exactly ".png" gives PNG, and anything else gives
        /// BMP. The comparison is case-sensitive, so "page.JPG" or "page.jpeg" is written as BMP
        /// data.
        /// </summary>
        private void ページを画像で保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sfd.FileName = brows.DocumentTitle;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string ext = Path.GetExtension(sfd.FileName);
                if (ext == ".jpg")
                {
                    using (Bitmap bmp = GetBmp())
                    {
                        bmp.Save(sfd.FileName, ImageFormat.Jpeg);
                    }
                }
                else if (ext == ".png")
                {
                    using (Bitmap bmp = GetBmp())
                    {
                        bmp.Save(sfd.FileName, ImageFormat.Png);
                    }
                }
                else
                {
                    using (Bitmap bmp = GetBmp())
                    {
                        bmp.Save(sfd.FileName, ImageFormat.Bmp);
                    }
                }

            }

        }

        /// <summary>
        /// The page is drawn at its full scroll size. The control is hidden, undocked and stripped
        /// of scroll bars first, so the resize to the body's scroll rectangle takes effect and no
        /// bars are painted, and restored afterwards. The caller owns the returned Bitmap.
        /// Example: a 1200x5000 body gives a 32bpp bitmap of 1200*5000*4 = 24,000,000 bytes.
        /// </summary>
        public Bitmap GetBmp()
        {
            // WebBrowserコントロールを隠す
            brows.Visible = false;

            try
            {
                // 表示領域のサイズを全要素が置けるサイズに拡張する
                brows.Dock = DockStyle.None;
                // With scroll bars off, the control's client area equals the page area, so no bar
                // is drawn into the snapshot.
                brows.ScrollBarsEnabled = false;
                // The control is sized to the body's full scroll rectangle, so the whole page, not
                // just the visible part, is laid out for drawing.
                brows.Width = brows.Document.Body.ScrollRectangle.Width;
                brows.Height = brows.Document.Body.ScrollRectangle.Height;

                // 描画処理
                // 描画先Bitmap
                Bitmap bmp = new Bitmap(brows.Width, brows.Height);
                // 描画先Bitmapに対するGraphicsオブジェクト
                Graphics g = Graphics.FromImage(bmp);
                // デバイスコンテキスト
                IntPtr hdc = g.GetHdc();
                // WebBrowserのActiveXインスタンスからIUnknownオブジェクトを取得する
                IntPtr ptr = Marshal.GetIUnknownForObject(brows.ActiveXInstance);
                // Bitmapのサイズを描画領域に設定する
                Rectangle bounds = new Rectangle(0, 0, bmp.Width, bmp.Height);

                // WebBrowserの内容をBitmapに描画する
                OleDraw(ptr, DVASPECT_CONTENT, hdc, ref bounds);

                // 生成したIUnknownオブジェクトを解放する
                Marshal.Release(ptr);
                // g.Dispose()によりg.GetHdc()で取得したhdcも解放できるらしい・・・のでそのままで良いと思う。
                g.Dispose();
                // The finally block still runs after this return, so the control is restored
                // before the caller gets the bitmap.
                return bmp;
            }
            finally
            {
                // Setting Dock back to Fill also restores the size, so Width and Height need no
                // explicit reset. This runs also when drawing throws.
                brows.Dock = DockStyle.Fill;
                brows.Visible = true;
                brows.ScrollBarsEnabled = true;
            }
        }
        /// <summary>
        /// This captures state for the menu handlers: statusText holds the status text, now and
        /// opelement the element under the cursor, and link the resolved href. A VIDEO element
        /// cancels this menu and shows videocontext instead. An A element cancels it and shows
        /// linkcontext, returning before the image and selection checks.
        /// </summary>
        private void ContextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            statusText = brows.StatusText;
            // The new-tab item is enabled only when the status text at the moment of opening
            // passes IsUrl.
            新規タブで開くToolStripMenuItem.Enabled = IsUrl(statusText);
            HtmlElement thisele;
            Point pt = Cursor.Position;
            // GetElementFromPoint expects browser client coordinates, so the screen cursor
            // position is converted first. With no element at that point, the result is null, and
            // the later TagName access lands in the outer catch.
            thisele = brows.Document.GetElementFromPoint(brows.PointToClient(pt));
            now = thisele;
            opelement = thisele;
            try
            {
                try
                {
                    // link is cleared first, so a failed resolve cannot leave the previous link.
                    // An element with no href resolves to the current page URL itself.
                    link = "";
                    link = new System.Uri(this.brows.Url, thisele.GetAttribute("href")).ToString();
                }
                catch
                {
                }
                // Tag names are compared in upper case here; the image check below lowers both
                // sides instead.
                if (thisele.TagName=="VIDEO")
                {
                    e.Cancel = true;
                    // Relative src values resolve against the page URL. For example, "v.mp4" on a
                    // page at /dir/page.html becomes /dir/v.mp4 on the same host.
                    video = new System.Uri(this.brows.Url, thisele.GetAttribute("src")).ToString();
                    videotag = thisele;
                    // The main menu is cancelled and the video menu is shown at the same screen
                    // point, so only one menu appears.
                    videocontext.Show(pt);
                    return;
                }
                else if (thisele.TagName=="A")
                {
                    e.Cancel = true;
                    linkcontext.Show(pt);
                    return;
                }

                // An IMG element enables the image-save item only when its src is non-empty and
                // resolves to a Uri. An empty src or a resolve failure disables the item.
                if (thisele.TagName.ToLower() == "IMG".ToLower())
                {
                    if (thisele.GetAttribute("src") != "")
                    {
                        try
                        {
                            imageUri = new Uri(brows.Url, thisele.GetAttribute("src"));
                            toolStripMenuItem8.Enabled = true;
                        }
                        catch
                        {
                            toolStripMenuItem8.Enabled = false;
                        }
                    }
                    else
                    {
                        toolStripMenuItem8.Enabled = false;
                    }
                }
                else
                {
                    try
                    {
                        // For any other element, the first img among its descendants is used. When
                        // there is none, the access throws and the catch disables the item.
                        if (thisele.GetElementsByTagName("img")[0].GetAttribute("src") != "")
                        {
                            try
                            {
                                imageUri = new Uri(brows.Url, thisele.GetElementsByTagName("img")[0].GetAttribute("src"));
                                toolStripMenuItem8.Enabled = true;
                            }
                            catch
                            {
                                toolStripMenuItem8.Enabled = false;
                            }
                        }
                        else
                        {
                            toolStripMenuItem8.Enabled = false;
                        }
                    }
                    catch
                    {
                        toolStripMenuItem8.Enabled = false;
                    }
                }
                // GetSelect briefly replaces the clipboard on every opening. Cut, copy and delete
                // are enabled only when it returns non-empty text.
                if (GetSelect() == "")
                {
                    toolStripMenuItem2.Enabled = false;
                    toolStripMenuItem4.Enabled = false;
                    toolStripMenuItem5.Enabled = false;
                }
                else
                {
                    toolStripMenuItem2.Enabled = true;
                    toolStripMenuItem4.Enabled = true;
                    toolStripMenuItem5.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// The suggested name is the image's file name when it is 31 characters or fewer, otherwise
        /// "image" plus its extension. For example, "photo.png" is kept and the filter becomes
        /// ".pngファイル|*.png". An address with no extension gets the JPG filter. A null imageUri
        /// throws inside the try and the click does nothing.
        /// </summary>
        private void ToolStripMenuItem8_Click(object sender, EventArgs e)
        {
            try
            {
                if (Path.GetFileName(imageUri.ToString()).Length <= 31)
                {
                    sfd.FileName = Path.GetFileName(imageUri.ToString());
                }
                else
                {
                    sfd.FileName = @"image" + Path.GetExtension(imageUri.ToString());
                }
                if (Path.GetExtension(imageUri.ToString()) != "")
                {
                    sfd.Filter = Path.GetExtension(imageUri.ToString()) + @"ファイル|*" + Path.GetExtension(imageUri.ToString());

                }
                else
                {
                    sfd.Filter = @"JPGファイル|*.jpg";
                }
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFileCompleted += Wc_DownloadFileCompleted1;
                    wc.DownloadProgressChanged += Wc_DownloadProgressChanged;
                    // DownloadFileAsync returns at once; the file is written in the background,
                    // and the completion handler runs when it ends.
                    wc.DownloadFileAsync(imageUri, sfd.FileName);
                }
            }
            catch
            {
            }
        }

        private void Wc_DownloadFileCompleted1(object sender, AsyncCompletedEventArgs e)
        {
        }

        private void Wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
        }

        private void ToolStripMenuItem9_Click(object sender, EventArgs e)
        {

        }

        private void Videocontext_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// The plugin assembly is loaded first, so a missing or unreadable plugin file leaves the
        /// page as it is. The video element is then replaced with a placeholder image, and every
        /// type in the plugin assembly that implements VideoViewWS is created and given the
        /// absolute video URL. Each type needs a public parameterless constructor, otherwise
        /// CreateInstance throws and the outer catch skips the remaining types.
        /// </summary>
        private void 再生モードToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (video!=null)
            {
                try
                {
                    // LoadFrom runs before the page is changed, so a failure to load skips the
                    // whole body through the outer catch.
                    var asm = Assembly.LoadFrom(@"C:\WebSailing\APP\DORSAFEN\Video.wsd");
                    if (videotag!=null)
                    {
                        string img = "";
                        if (img=="")
                        {
                            img = @"http://browser-home.example/NX/Image/videoview.png";
                        }
                        // Replacing OuterHtml swaps the video element in the page for an img
                        // pointing at the placeholder address held in img.
                        videotag.OuterHtml = "<img src=\"" + img + "\"></img>";
                    }
                    // 1 VideoViewWSインターフェースを実装している型のみを対象。
                    foreach (var type in from t in asm.GetTypes()
                                         let intf = t.GetInterfaces().FirstOrDefault(_t => _t == typeof(VideoViewWS))
                                         where intf != null
                                         select t)
                    {
                        // 2 生成。
                        var plugin = Activator.CreateInstance(type);

                        // 3 実行。
                        // Run is wrapped per instance, so one failing plugin type does not stop
                        // the others.
                        try
                        {
                            ((VideoViewWS)plugin).Run(video);
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {

                }
            }
        }

        private void Linkcontext_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Navigates the current view to the href resolved at the latest menu opening.
        /// </summary>
        private void 開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (link!=null)
            {

                brows.Navigate(link);
            }
        }

        /// <summary>
        /// toolStripMenuItem9 shares this handler. Both open statusText, the status text captured
        /// when the menu opened, not the resolved href in link.
        /// </summary>
        private void 新規タブで開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnNewWindow(new NewWindowEventArgs(statusText));
        }
        #endregion
        #endregion

        private void Sizeber1_Load(object sender, EventArgs e)
        {

        }

        private void Button1_Click(object sender, EventArgs e)
        {

        }

        private void TrackBar1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void Brows_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        /// <summary>
        /// Shows three boxes in order: the captured element's OuterHtml, its InnerHtml, and then
        /// the InnerText of the whole body rather than of the element. A null element throws on the
        /// first box, so none of the three boxes appears.
        /// </summary>
        private void ToolStripMenuItem10_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show(opelement.OuterHtml, "要素のOuterHTML");
                MessageBox.Show(opelement.InnerHtml, "要素のInnerHTML");
                MessageBox.Show(brows.Document.Body.InnerText, "要素のInnerText");
            }
            catch
            {

            }
        }

        private void これを切り離して表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// A video file name of 31 characters or fewer is kept, otherwise "video.mp4" is offered.
        /// The filter uses the video's extension when it is non-empty and at most 5 characters, for
        /// example ".webm" or ".mp4". Otherwise it uses the MP4 filter.
        /// </summary>
        private void 名前を付けてビデをを保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (video!=null)
            {
                if (Path.GetFileName(video).Length <= 31)
                {
                    sfd.FileName = Path.GetFileName(video);
                }
                else
                {
                    sfd.FileName = @"video.mp4";
                }
                if (Path.GetExtension(video) != "" && Path.GetExtension(video).Length <= 5)
                {
                    sfd.Filter = Path.GetExtension(video) + @"ファイル|*" + Path.GetExtension(video);

                }
                else
                {
                    sfd.Filter = @"MP4ファイル|*.mp4";
                }
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFileCompleted += Wc_DownloadFileCompleted1;
                    wc.DownloadProgressChanged += Wc_DownloadProgressChanged;
                    // new Uri needs an absolute address; video was already made absolute when the
                    // menu opened over the element.
                    wc.DownloadFileAsync(new Uri(video), sfd.FileName);
                }
            }
        }
        #region UIデータ、こだわり表示
        public void ToolStripMenuItem11_Click(object sender, EventArgs e)
        {
        }

        private void マーカーToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void Panel2_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion
        private void Brows_ContextMenuShowing(object sender, EventArgs e)
        {

        }

        private void ToolStripMenuItem12_Click(object sender, EventArgs e)
        {
        }

        private void 名前を付けてこの項目を保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This runs on a thread-pool thread so the blocking GetResponse does not freeze the
            // UI. statusText is read once at the start, so a later menu opening cannot change the
            // target.
            Task.Run(() =>
            {
                // The request is built from the status text, so the item saves the address shown
                // in the status bar rather than the element's own href.
                string url = statusText;
                HttpWebRequest http = (HttpWebRequest)HttpWebRequest.Create(url);




                string filename = url;
                try
                {
                    HttpWebResponse ff = (HttpWebResponse)http.GetResponse();
                    using (var reader = ff.GetResponseStream())
                    {
                        // The name comes from the first available source. A Content-Disposition
                        // header is used with "attachment; filename=" and quotes removed, so
                        // 'attachment; filename="r.pdf"' gives r.pdf. Next comes the file name
                        // from a Location header. Then, if the URL's last segment contains '?' or
                        // '=', the file name of the final response URI is used. Failing all of
                        // these, the full URL is kept.
                        filename = ff.Headers["Content-Disposition"] != null ? ff.Headers["Content-Disposition"].Replace("attachment; filename=", "").Replace("\"", "") :
                                ff.Headers["Location"] != null ? Path.GetFileName(ff.Headers["Location"]) : Path.GetFileName(url).Contains('?') || Path.GetFileName(url).Contains('=') ? Path.GetFileName(ff.ResponseUri.ToString()) : filename;
                        // Removes any "filename=" left over when the header did not start with the
                        // exact "attachment; " prefix.
                        filename = filename.Replace("filename=","");
                    }
                    ff.Close();
                }
                catch
                {

                }
                try
                {
                    // Cuts the name at the first '?', so "a.png?x=1" becomes "a.png". With no '?',
                    // IndexOf returns -1, Remove throws, and the catch leaves the name as it was.
                    filename = filename.Remove(filename.IndexOf('?'));


                }
                catch
                {

                }
                SaveFileDialog sfd = new SaveFileDialog();
                try
                {
                    sfd.FileName = Path.GetFileName(filename);
                    // The filter offers the derived extension plus "all files". For example,
                    // "r.pdf" gives ".pdfファイル|*.pdf|すべてのファイル|*.*".
                    sfd.Filter = Path.GetExtension(filename) + @"ファイル|*" + Path.GetExtension(filename) + @"|すべてのファイル|*.*";
                }
                catch
                {
                    sfd.Filter = @"すべてのファイル|*.*";
                }

                // The dialog must be shown on the UI thread, so it is marshalled there. Invoke
                // blocks the pool thread until the user closes the dialog.
                this.Invoke(new MethodInvoker(() =>
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        WebClient wc = new WebClient();
                        wc.DownloadFileCompleted += Wc_DownloadFileCompleted1;
                        wc.DownloadProgressChanged += Wc_DownloadProgressChanged;
                        wc.DownloadFileAsync(new Uri(url), sfd.FileName);
                    }
                }));
            });
        }

        private void Brows_Navigating_1(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Any address whose text ends in ".wsm" is cancelled before loading. The match is
            // case-sensitive, so ".WSM" passes through.
            if (e.Url.ToString().EndsWith(".wsm"))
            {
                e.Cancel = true;
            }
            else
            {
                // One fixed window address is also blocked, matched by exact string equality, so a
                // trailing query or a different case is not blocked.
                if (e.Url.ToString() == @"http://browser-home.example/window/")
                {
                    e.Cancel = true;
                }
            }
        }

        private void ToolStripMenuItem12_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposing the components container also disposes the three context menus created with
        /// it. Any exception from disposal is caught and dropped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the control tree and wires handlers. brows fills panel2, with windowTab1 docked
        /// below it, and brows uses contextMenuStrip1, so right-clicks in the page raise
        /// ContextMenuStrip1_Opening. Two item pairs share handlers: toolStripMenuItem9 with the
        /// link menu's new-tab item, and both full-screen items with each other. brows starts at a
        /// fixed home address.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.brows = new DORSAFEN.WebSailing.WSEBrowser();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.すべて選択ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.元に戻すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.やり直すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.gETToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.次に進むToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーしたテキストを使って検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全画面で視聴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.この範囲の書式をリセットToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.この範囲のリンクを削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けてこの項目を保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.ページを画像で保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.マーカーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.windowTab1 = new WindowTab();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.videocontext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.再生モードToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全画面で視聴ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けてビデをを保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkcontext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規タブで開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.videocontext.SuspendLayout();
            this.linkcontext.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.brows);
            this.panel2.Controls.Add(this.windowTab1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(816, 428);
            this.panel2.TabIndex = 26;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel2_Paint);
            // 
            // brows
            // 
            this.brows.ContextMenuStrip = this.contextMenuStrip1;
            this.brows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brows.IsSessionClean = false;
            this.brows.Location = new System.Drawing.Point(0, 0);
            this.brows.MinimumSize = new System.Drawing.Size(20, 20);
            this.brows.Name = "brows";
            this.brows.Offline = false;
            this.brows.RegisterAsBrowser = false;
            this.brows.Silent = false;
            this.brows.Size = new System.Drawing.Size(816, 382);
            this.brows.TabIndex = 0;
            this.brows.Url = new System.Uri("http://browser-home.example/20/Home", System.UriKind.Absolute);
            this.brows.ContextMenuShowing += new System.EventHandler(this.Brows_ContextMenuShowing);
            this.brows.WindowClosing += new System.EventHandler(this.Brows_WindowClosing);
            this.brows.CanGoBackChanged += new System.EventHandler(this.Brows_CanGoBackChanged);
            this.brows.CanGoForwardChanged += new System.EventHandler(this.Brows_CanGoForwardChanged);
            this.brows.NavigateError += new System.EventHandler<DORSAFEN.WebSailing.WebBrowserNavigateErrorEventArgs>(this.Brows_NavigateError);
            this.brows.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.Brows_DocumentCompleted);
            this.brows.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.Brows_Navigated_1);
            this.brows.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.Brows_Navigating_1);
            this.brows.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.Brows_ControlAdded);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.すべて選択ToolStripMenuItem,
            this.toolStripMenuItem5,
            this.元に戻すToolStripMenuItem,
            this.やり直すToolStripMenuItem,
            this.toolStripMenuItem6,
            this.gETToolStripMenuItem,
            this.次に進むToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem9,
            this.コピーしたテキストを使って検索ToolStripMenuItem,
            this.全画面で視聴ToolStripMenuItem,
            this.この範囲の書式をリセットToolStripMenuItem,
            this.この範囲のリンクを削除ToolStripMenuItem,
            this.名前を付けてこの項目を保存ToolStripMenuItem,
            this.toolStripMenuItem11,
            this.ページを画像で保存ToolStripMenuItem,
            this.toolStripMenuItem8,
            this.マーカーToolStripMenuItem,
            this.toolStripMenuItem10,
            this.toolStripMenuItem7});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(224, 462);
            this.contextMenuStrip1.Text = "-";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip1_Opening);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.toolStripMenuItem4.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem4.Text = "切り取り";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.ToolStripMenuItem4_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem2.Text = "コピー";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.ToolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.toolStripMenuItem3.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem3.Text = "貼り付け";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.ToolStripMenuItem3_Click);
            // 
            // すべて選択ToolStripMenuItem
            // 
            this.すべて選択ToolStripMenuItem.Name = "すべて選択ToolStripMenuItem";
            this.すべて選択ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.すべて選択ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.すべて選択ToolStripMenuItem.Text = "すべて選択";
            this.すべて選択ToolStripMenuItem.Click += new System.EventHandler(this.すべて選択ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.toolStripMenuItem5.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem5.Text = "削除";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.ToolStripMenuItem5_Click);
            // 
            // 元に戻すToolStripMenuItem
            // 
            this.元に戻すToolStripMenuItem.Name = "元に戻すToolStripMenuItem";
            this.元に戻すToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.元に戻すToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.元に戻すToolStripMenuItem.Text = "元に戻す";
            this.元に戻すToolStripMenuItem.Click += new System.EventHandler(this.元に戻すToolStripMenuItem_Click);
            // 
            // やり直すToolStripMenuItem
            // 
            this.やり直すToolStripMenuItem.Name = "やり直すToolStripMenuItem";
            this.やり直すToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.やり直すToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.やり直すToolStripMenuItem.Text = "やり直す";
            this.やり直すToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.やり直すToolStripMenuItem.Click += new System.EventHandler(this.やり直すToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(220, 6);
            this.toolStripMenuItem6.Click += new System.EventHandler(this.ToolStripMenuItem6_Click);
            // 
            // gETToolStripMenuItem
            // 
            this.gETToolStripMenuItem.Enabled = false;
            this.gETToolStripMenuItem.Name = "gETToolStripMenuItem";
            this.gETToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.gETToolStripMenuItem.Text = "前に戻る";
            this.gETToolStripMenuItem.Click += new System.EventHandler(this.GETToolStripMenuItem_Click);
            // 
            // 次に進むToolStripMenuItem
            // 
            this.次に進むToolStripMenuItem.Enabled = false;
            this.次に進むToolStripMenuItem.Name = "次に進むToolStripMenuItem";
            this.次に進むToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.次に進むToolStripMenuItem.Text = "次に進む";
            this.次に進むToolStripMenuItem.Click += new System.EventHandler(this.次に進むToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(220, 6);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem9.Text = "新規タブで開く";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.新規タブで開くToolStripMenuItem_Click);
            // 
            // コピーしたテキストを使って検索ToolStripMenuItem
            // 
            this.コピーしたテキストを使って検索ToolStripMenuItem.Name = "コピーしたテキストを使って検索ToolStripMenuItem";
            this.コピーしたテキストを使って検索ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.コピーしたテキストを使って検索ToolStripMenuItem.Text = "選択されたテキストを使って検索";
            this.コピーしたテキストを使って検索ToolStripMenuItem.Click += new System.EventHandler(this.コピーしたテキストを使って検索ToolStripMenuItem_Click);
            // 
            // 全画面で視聴ToolStripMenuItem
            // 
            this.全画面で視聴ToolStripMenuItem.Name = "全画面で視聴ToolStripMenuItem";
            this.全画面で視聴ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.F)));
            this.全画面で視聴ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.全画面で視聴ToolStripMenuItem.Text = "全画面で視聴";
            this.全画面で視聴ToolStripMenuItem.Click += new System.EventHandler(this.全画面で視聴ToolStripMenuItem_Click);
            // 
            // この範囲の書式をリセットToolStripMenuItem
            // 
            this.この範囲の書式をリセットToolStripMenuItem.Name = "この範囲の書式をリセットToolStripMenuItem";
            this.この範囲の書式をリセットToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.この範囲の書式をリセットToolStripMenuItem.Text = "この範囲の書式をリセット";
            this.この範囲の書式をリセットToolStripMenuItem.Click += new System.EventHandler(this.この範囲の書式をリセットToolStripMenuItem_Click);
            // 
            // この範囲のリンクを削除ToolStripMenuItem
            // 
            this.この範囲のリンクを削除ToolStripMenuItem.Name = "この範囲のリンクを削除ToolStripMenuItem";
            this.この範囲のリンクを削除ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.この範囲のリンクを削除ToolStripMenuItem.Text = "この範囲のリンクを削除";
            this.この範囲のリンクを削除ToolStripMenuItem.Click += new System.EventHandler(this.この範囲のリンクを削除ToolStripMenuItem_Click);
            // 
            // 名前を付けてこの項目を保存ToolStripMenuItem
            // 
            this.名前を付けてこの項目を保存ToolStripMenuItem.Name = "名前を付けてこの項目を保存ToolStripMenuItem";
            this.名前を付けてこの項目を保存ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.名前を付けてこの項目を保存ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.名前を付けてこの項目を保存ToolStripMenuItem.Text = "名前を付けて保存";
            this.名前を付けてこの項目を保存ToolStripMenuItem.Click += new System.EventHandler(this.名前を付けてこの項目を保存ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem11.Text = "このページ内を検索";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.ToolStripMenuItem11_Click);
            // 
            // ページを画像で保存ToolStripMenuItem
            // 
            this.ページを画像で保存ToolStripMenuItem.Name = "ページを画像で保存ToolStripMenuItem";
            this.ページを画像で保存ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.ページを画像で保存ToolStripMenuItem.Text = "ページを画像で保存";
            this.ページを画像で保存ToolStripMenuItem.Click += new System.EventHandler(this.ページを画像で保存ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem8.Text = "名前を付けて画像を保存";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.ToolStripMenuItem8_Click);
            // 
            // マーカーToolStripMenuItem
            // 
            this.マーカーToolStripMenuItem.Name = "マーカーToolStripMenuItem";
            this.マーカーToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.マーカーToolStripMenuItem.Text = "編集モード";
            this.マーカーToolStripMenuItem.Click += new System.EventHandler(this.マーカーToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.D)));
            this.toolStripMenuItem10.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem10.Text = "要素の表示";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.ToolStripMenuItem10_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(220, 6);
            // 
            // windowTab1
            // 
            this.windowTab1.BackColor = System.Drawing.Color.White;
            this.windowTab1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowTab1.ForeColor = System.Drawing.Color.Black;
            this.windowTab1.Location = new System.Drawing.Point(0, 382);
            this.windowTab1.Name = "windowTab1";
            this.windowTab1.ShowMenus = true;
            this.windowTab1.Size = new System.Drawing.Size(816, 46);
            this.windowTab1.TabIndex = 2;
            // 
            // sfd
            // 
            this.sfd.Filter = "JPEGイメージ|*.jpg|PNGイメージ|*.png|ビットマップファイル|*.bmp|すべてのファイル|*.*";
            // 
            // videocontext
            // 
            this.videocontext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.再生モードToolStripMenuItem,
            this.全画面で視聴ToolStripMenuItem1,
            this.名前を付けてビデをを保存ToolStripMenuItem});
            this.videocontext.Name = "videocontext";
            this.videocontext.Size = new System.Drawing.Size(197, 70);
            this.videocontext.Opening += new System.ComponentModel.CancelEventHandler(this.Videocontext_Opening);
            // 
            // 再生モードToolStripMenuItem
            // 
            this.再生モードToolStripMenuItem.Name = "再生モードToolStripMenuItem";
            this.再生モードToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.再生モードToolStripMenuItem.Text = "ビデオビュー";
            this.再生モードToolStripMenuItem.Click += new System.EventHandler(this.再生モードToolStripMenuItem_Click);
            // 
            // 全画面で視聴ToolStripMenuItem1
            // 
            this.全画面で視聴ToolStripMenuItem1.Name = "全画面で視聴ToolStripMenuItem1";
            this.全画面で視聴ToolStripMenuItem1.Size = new System.Drawing.Size(196, 22);
            this.全画面で視聴ToolStripMenuItem1.Text = "全画面で視聴";
            this.全画面で視聴ToolStripMenuItem1.Click += new System.EventHandler(this.全画面で視聴ToolStripMenuItem_Click);
            // 
            // 名前を付けてビデをを保存ToolStripMenuItem
            // 
            this.名前を付けてビデをを保存ToolStripMenuItem.Name = "名前を付けてビデをを保存ToolStripMenuItem";
            this.名前を付けてビデをを保存ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.名前を付けてビデをを保存ToolStripMenuItem.Text = "名前を付けてビデをを保存";
            this.名前を付けてビデをを保存ToolStripMenuItem.Click += new System.EventHandler(this.名前を付けてビデをを保存ToolStripMenuItem_Click);
            // 
            // linkcontext
            // 
            this.linkcontext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くToolStripMenuItem,
            this.新規タブで開くToolStripMenuItem});
            this.linkcontext.Name = "linkcontext";
            this.linkcontext.Size = new System.Drawing.Size(146, 48);
            this.linkcontext.Opening += new System.ComponentModel.CancelEventHandler(this.Linkcontext_Opening);
            // 
            // 開くToolStripMenuItem
            // 
            this.開くToolStripMenuItem.Name = "開くToolStripMenuItem";
            this.開くToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.開くToolStripMenuItem.Text = "開く";
            this.開くToolStripMenuItem.Click += new System.EventHandler(this.開くToolStripMenuItem_Click);
            // 
            // 新規タブで開くToolStripMenuItem
            // 
            this.新規タブで開くToolStripMenuItem.Name = "新規タブで開くToolStripMenuItem";
            this.新規タブで開くToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.新規タブで開くToolStripMenuItem.Text = "新規タブで開く";
            this.新規タブで開くToolStripMenuItem.Click += new System.EventHandler(this.新規タブで開くToolStripMenuItem_Click);
            // 
            // WSE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel2);
            this.Name = "WSE";
            this.Size = new System.Drawing.Size(816, 428);
            this.Load += new System.EventHandler(this.WSE_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WSE_KeyDown);
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.videocontext.ResumeLayout(false);
            this.linkcontext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owner of the context menus; disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Public, so the host can navigate or inspect the embedded browser directly.
        /// </summary>
        public DORSAFEN.WebSailing.WSEBrowser brows;
        private System.Windows.Forms.ToolStripMenuItem gETToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 次に進むToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem コピーしたテキストを使って検索ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 全画面で視聴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 元に戻すToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem やり直すToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem すべて選択ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem この範囲の書式をリセットToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem この範囲のリンクを削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ページを画像で保存ToolStripMenuItem;
        /// <summary>
        /// Public; showing it from outside still raises ContextMenuStrip1_Opening and refreshes the
        /// captured fields.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ContextMenuStrip videocontext;
        private System.Windows.Forms.ToolStripMenuItem 再生モードToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全画面で視聴ToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip linkcontext;
        private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新規タブで開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けてビデをを保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem マーカーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けてこの項目を保存ToolStripMenuItem;
        private WindowTab windowTab1;
    }
}
