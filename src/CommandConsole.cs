/*
 * Implements a text console inside a user control. One multiline TextBox holds both the transcript
 * and the line being typed, and the keyboard handlers keep the caret after the prompt and call CMD
 * on Enter. CMD recovers the typed line by removing PromptText (the whole transcript as of the
 * last write) from the box, expands %name% variables and quote markers, splits the result into
 * tokens and dispatches on the first one. The targets are built-in commands for files, variables,
 * packages, network adapters, a browser and a window manager, or else plugin DLLs. All output goes
 * through Echo, which either appends to the box and moves PromptEnd, or stores the text in
 * Variables while outp holds a name, and network reports run on thread-pool threads and reach the
 * box through EchoOnUIThread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WebSailing
{
    public partial class CommandConsole : UserControl, WSCMD.WSCMDHost
    {

        /// <summary>
        /// Browser that execbrows, go and config act on; nothing here assigns it. Those commands
        /// wrap their calls in try/catch and print the not-connected message whenever the call
        /// throws, which includes the case where it is still null.
        /// </summary>
        public DORSAFEN.WebSailing.WSEBrowser brows;
        /// <summary>
        /// Window manager used by wswindow; that command checks it for null before calling init or
        /// kill.
        /// </summary>
        public WindowTab WSWindowSystem;
        /// <summary>
        /// Length of the box text right after the last prompt or output was written, that is, the
        /// first index the user may edit. KeyPress compares the caret against it to keep earlier
        /// text from being typed over.
        /// </summary>
        public int PromptEnd = 0;
        /// <summary>
        /// Base for relative paths in cd, ls and cat, and the first folder searched for plugin
        /// DLLs. Only cd changes it, and only to a folder that Directory.Exists accepts.
        /// </summary>
        public string CurrentDirectory = @"C:\WebSailing";
        /// <summary>
        /// Copy of the whole box text as of the last write, covering every earlier line and not
        /// only the prompt. CMD and the history keys remove it from the box text to get what the
        /// user typed after it.
        /// </summary>
        public string PromptText = "";
        /// <summary>
        /// One-step history. lhis holds the last submitted line (set in CMD) and Up shows it, while
        /// rhis holds what was on the input line when Up was pressed so that Down can bring it
        /// back; there is no deeper list.
        /// </summary>
        public string lhis = "";
        public string rhis = "";
        /// <summary>
        /// Name of the variable that captures Echo output while a '%name%=' command runs; empty
        /// means output goes to the box. CMD sets it before dispatch and clears it before printing
        /// the next prompt.
        /// </summary>
        public string outp = "";

        /// <summary>
        /// Console variables, filled by 'var /a' and by output capture and read by %name% expansion
        /// in CMD. Keys use the default comparer, so names are case-sensitive.
        /// </summary>
        public Dictionary<string, string> Variables = new Dictionary<string, string>();
        /// <summary>
        /// Index into NetworkInterface.GetAllNetworkInterfaces() chosen by 'net select interface',
        /// with -1 meaning nothing is selected. 'net info' without a name uses it, and 'net list
        /// interface' marks it with an asterisk.
        /// </summary>
        private int netselectindex = -1;

        public CommandConsole()
        {
            // Creates the text box and wires its key handlers and the Load handler; the banner and
            // first prompt are written later by Cmd_Load, not here.
            InitializeComponent();
        }

        /// <summary>
        /// Enter submits the line through CMD and is marked handled, so no newline enters the
        /// multiline box. Other characters are let through only when the caret is at or after
        /// PromptEnd.
        /// </summary>
        private void TextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                CMD();
            }else
            {
                // SelectionStart > PromptEnd - 1 means the caret is at or past PromptEnd. With
                // PromptEnd 20, typing at index 20 or later goes through, while at 19 the key is
                // swallowed, so earlier output can't be changed by typing.
                if (textBox1.SelectionStart > PromptEnd - 1)
                {
                    
                }else
                {
                    e.Handled = true;
                }

                // Backspace deletes the character before the caret, so it is also blocked when the
                // caret sits exactly at PromptEnd. With PromptEnd 20 and the caret at 20 it would
                // otherwise remove the '>' at index 19.
                if(e.KeyChar == (char)Keys.Back && textBox1.SelectionStart <= PromptEnd)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Handles keys that produce no KeyPress character. Up and Down swap the input line between
        /// lhis and rhis. Delete, Ctrl and Insert are marked handled, and since KeyPress never sees
        /// Delete, Delete removes nothing anywhere in the box.
        /// </summary>
        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                e.Handled = true;
                // Saves the current input before replacing it; removing PromptText from the box
                // text leaves only what was typed after the last write.
                rhis = textBox1.Text.Replace(PromptText,"");
                // Rebuilds the box as transcript plus the remembered line. Echo without a newline
                // re-appends PromptText and resets PromptEnd to the end of the transcript, so the
                // restored text stays editable.
                textBox1.Text = "";
                Echo(PromptText,false);
                textBox1.Text += lhis;
                textBox1.SelectionStart = textBox1.TextLength;
                textBox1.Focus();
                textBox1.ScrollToCaret();
            }else if (e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                // Mirror of the Up branch: the current input goes to lhis and rhis comes back, so
                // pressing Up and Down toggles between the same two lines.
                lhis = textBox1.Text.Replace(PromptText, "");
                textBox1.Text = "";
                Echo(PromptText, false);
                textBox1.Text += rhis;
                textBox1.SelectionStart = textBox1.TextLength;
            }
            else if(e.KeyCode == Keys.Delete || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Insert)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs the line typed after the prompt. It takes the input and peels off an optional
        /// '%name%=' capture target, then expands %name% variables and protects quoted spaces. It
        /// splits on spaces, runs the command named by the first token, and finally clears capture
        /// mode and prints a new prompt.
        /// </summary>
        public void CMD()
        {
            // PromptText is the entire text written so far, so removing it from the box text
            // leaves just the typed input.
            string line = textBox1.Text.Replace(PromptText, "");
            // A line starting with '@' skips the capture prefix and variable expansion and turns
            // quote markers into literal double quotes. Every '@' in it is removed before
            // splitting.
            bool atMode = line.StartsWith("@");

            // The raw line, before capture removal and expansion, becomes the history entry that
            // the Up key restores.
            lhis = line;

            
            // On an empty line Substring(0, 1) throws. The non-short-circuit & evaluates it even
            // when Contains is false, and the empty catch lets the empty line carry on to
            // dispatch.
            try
            {
                if (!atMode)
                {
                    if (line.Contains("%=") & line.Substring(0, 1) == "%")
                    {
                        // A leading "%name%=" sends this command's Echo output into
                        // Variables[name]. For example, "%x%=echo hi" gives outp "x", because
                        // IndexOf("%=") is 2 and the length is 2 - 1 = 1, and line becomes
                        // "echo hi".
                        outp = line.Substring(1, line.IndexOf("%=") - 1);
                        // Strips the prefix so that only the command itself is dispatched. outp
                        // stays set until the end of CMD, so every Echo made during this command
                        // goes into the variable.
                        line = line.Replace("%"+ outp + "%=", "");
                    }
                }
            }
            catch
            {

                
            }

            // Variables are expanded into a copy, and line is kept unexpanded for the messages of
            // 'net' and of unknown commands.
            string expanded = line;

            if (!atMode)
            {
                // The lazy pattern '%(.+?)%' takes the shortest span between two percent signs.
                // With Variables["x"] = "hi", 'echo %x%' becomes 'echo hi'. A name missing from
                // Variables makes the indexer throw KeyNotFoundException, and the catch absorbs
                // it.
                MatchCollection matches = new Regex("%(.+?)%").Matches(expanded);
                for (int i = 0; i < matches.Count; i++)
                {
                    string key = matches[i].Value;
                    try
                    {
                        key = key.Replace("%", "");
                        expanded = expanded.Replace("%" + key + "%", Variables[key]);
                    }
                    catch
                    {

                        expanded.Replace("%" + key + "%", "");
                    }

                }
            }
            // Builds the token string using two markers: '!+SPACE' where the text will be split
            // and '%S_P_A_C_E%' for spaces that must survive the split. Splitting on '%' drops
            // every percent sign, and the text 'P&S?' inside a segment acts as a quote mark that
            // toggles quoteOpens.
            string marked = "";
            bool quoteOpens = true;
            // For 'echo %P&S?hello world%' the segments are 'echo ', 'P&S?hello world' and ''. The
            // first becomes 'echo!+SPACE' and the second, opening a quote, becomes
            // 'hello%S_P_A_C_E%world'. After the replacements below, the split gives ["echo",
            // "hello world"].
            foreach (string s in expanded.Split('%'))
            {
                

                if (s.Contains("P&S?"))
                {
                    if (quoteOpens)
                    {
                        // Opening segment: its spaces are protected, so the whole segment stays
                        // one token.
                        string s1 = s.Replace(" ", "%S_P_A_C_E%");
                        if (!atMode)
                        {
                            // Outside '@' mode the marker simply disappears; in '@' mode it
                            // becomes a literal double quote.
                            marked += s1.Replace("P&S?", "");
                        }
                        else
                        {
                            marked += s1.Replace("P&S?", "\"");
                        }
                    }
                    else
                    {

                        // Closing segment: spaces split normally again. Segments holding the
                        // marker therefore alternate between grouped and not grouped.
                        marked += s.Replace("P&S?", "").Replace(" ", "!+SPACE");
                    }

                    quoteOpens = !quoteOpens;
                }
                else
                {
                    marked += s.Replace(" ", "!+SPACE");
                }
            }

            if (atMode)
            {
                // '@' mode drops every '@' in the text, not only the leading one.
                marked = marked.Replace("@", "");
            }
            if (!atMode)
            {
                // In ordinary mode '!+DQ' yields a literal double quote, which the split leaves
                // inside its token.
                marked = marked.Replace("!+DQ", "\"");
            }

            // Protected spaces become real spaces only after all split markers are in place, so
            // they stay inside their token.
            marked = marked.Replace("%S_P_A_C_E%", " ");
            // Each original space is a separator, so consecutive spaces give empty tokens; 'echo
            // hi' yields ["echo", "", "hi"] and echo prints an empty line. Split always returns at
            // least one element, so cmd[0] exists even for an empty line.
            string[] cmd = marked.Split(new[] { "!+SPACE" }, StringSplitOptions.None);
            // Only the command name is lowercased. Arguments keep their case, and most option
            // checks below either compare them exactly or list both cases.
            switch (cmd[0].ToLower())
            {
                case "echo":

                    // Prints only cmd[1], so words after it need the quote marker to be included.
                    // With no argument the index throws and nothing is printed.
                    try
                    {
                        Echo(cmd[1]);
                    }
                    catch
                    {

                        
                    }

                    break;
                case "cls":
                    // Clears the transcript; the prompt printed after the switch then begins the
                    // box with a line break.
                    textBox1.Text = "";
                    break;
                case "execbrows":
                    // Needs a command name, and passes true and null as ExecCommand's other two
                    // arguments. Any exception, including one from a null brows, shows the
                    // not-connected message.
                    if (cmd.Length >= 2)
                    {
                        try
                        {
                            brows.Document.ExecCommand(cmd[1], true, null);
                        }
                        catch
                        {
                            Echo("エラー:ブラウザが接続されていません");
                        }
                    }

                    break;
                case "go":
                    try
                    {
                        // Two tokens call Go with one argument and three or more call the
                        // two-argument overload. Extra tokens are ignored, and a bare 'go' does
                        // nothing.
                        if (cmd.Length == 2)
                        {
                            brows.Go(cmd[1]);
                        }
                        else if (cmd.Length >= 3)
                        {
                            brows.Go(cmd[1], cmd[2]);
                        }
                    }
                    catch
                    {
                        Echo("エラー:ブラウザが接続されていません");
                    }

                    break;
                case "panic":
                    Echo("エラー。");


                    break;
                case "config":
                    // Handles 'config /set notnavi value' and 'config /get notnavi', which write
                    // or read the browser's notNavigateUrl. Other keys are ignored without output,
                    // and any exception is reported with the not-connected message.
                    if(cmd.Length >= 3)
                    {
                        try
                        {
                            if(cmd[1] == "/set")
                            {
                                if (cmd.Length >= 3)
                                {
                                    if(cmd[2] == "notnavi")
                                    {
                                        brows.notNavigateUrl = cmd[3];
                                    }
                                }
                            }

                            if(cmd[1] == "/get")
                            {
                                if (cmd[2] == "notnavi")
                                {
                                    Echo(brows.notNavigateUrl);
                                }
                            }
                        }
                        catch
                        {
                            Echo("エラー:ブラウザが接続されていません");
                        }
                    }
                    break;

                case "cd":

                    try
                    {
                        // Tokens containing ':' are taken as absolute paths. Only the exact token
                        // '..\' goes up a level through Path.GetDirectoryName, and any other
                        // relative name is appended. From C:\WebSailing, 'cd UserData' tries
                        // C:\WebSailing\UserData.
                        string d = cmd[1];
                        if (!cmd[1].Contains(":"))
                        {
                            if (cmd[1] == @"..\")
                            {
                                // GetDirectoryName of a drive root returns null and
                                // Directory.Exists(null) is false, so 'cd ..\' at a root prints
                                // the not-found message.
                                d = Path.GetDirectoryName(CurrentDirectory);
                            }
                            else
                            {
                                d = CurrentDirectory + @"\" + cmd[1];
                            }
                        }
                        

                        try
                        {
                            // The directory changes only when the target exists. A missing
                            // argument makes cmd[1] throw, and the outer catch absorbs it without
                            // output.
                            if (Directory.Exists(d))
                            {
                                CurrentDirectory = d;
                            }
                            else
                            {
                                Echo("ディレクトリ:'" + d + "'は存在しません");
                            }
                        }
                        catch
                        {
                            Echo("ディレクトリ:'" + d + "'にアクセスできません");
                        }
                    }
                    catch
                    {

                        
                    }

                    break;
                case "exit":
                    // Only hides the control. CMD still prints a new prompt afterwards, and state
                    // such as Variables and the current directory is kept.
                    Visible = false;
                    break;
                case "ls":
                    try
                    {
                        // Lists file names first, then a blank separator, then subfolders with a
                        // directory tag. Any failure, such as a missing current directory, ends
                        // the listing with one error line.
                        foreach (string s in Directory.GetFiles(CurrentDirectory))
                        {
                            Echo(Path.GetFileName(s));
                        }
                        Echo("\r\n");
                        foreach (string s in Directory.GetDirectories(CurrentDirectory))
                        {
                            Echo(Path.GetFileName(s) + "  <ディレクトリ>");
                        }
                    }
                    catch
                    {
                        Echo("ディレクトリを検索中にエラーが発生しました");
                    }
                    break;
                case "cat":
                    try
                    {
                        // Path rules match cd, except that '..\' gets no special handling. With no
                        // option the file is read as text, '/b' alone gives a hex dump, and '/b
                        // /t' reads raw bytes and decodes them as UTF-8.
                        string f = cmd[1];
                        if (!cmd[1].Contains(":"))
                        {

                            f = CurrentDirectory + @"\" + cmd[1];
                        }

                        Echo(f + "を開いています\r\n");
                        if (File.Exists(f))
                        {
                            if (cmd.Length >= 3)
                            {
                                if (cmd[2] == "/b" || cmd[2] == "/B")
                                {
                                    if (cmd.Length >= 4)
                                    {
                                        if (cmd[3] == "/t" || cmd[3] == "/T")
                                        {
                                            try
                                            {
                                                using (Stream fr = File.Open(f, FileMode.Open))
                                                {
                                                    BinaryReader br = new BinaryReader(fr);
                                                    // Reads the whole file in one call; for files over
                                                    // int.MaxValue bytes Convert.ToInt32 throws
                                                    // OverflowException, which the catch reports as
                                                    // unreadable.
                                                    byte[] buf = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
                                                    br.Close();
                                                    Echo(Encoding.UTF8.GetString(buf));
                                                }
                                            }
                                            catch
                                            {
                                                Echo("指定されたファイルを読み込めませんでした");
                                            }
                                        }
                                    }
                                    else
                                    {

                                        try
                                        {

                                            byte[] buf;
                                            using (Stream fr = File.Open(f, FileMode.Open))
                                            {
                                                BinaryReader br = new BinaryReader(fr);
                                                buf = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
                                                br.Close();
                                            }

                                            StringBuilder sb = new StringBuilder();
                                            for (int i = 0; i < buf.Length; i++)
                                            {
                                                // Writes two lowercase hex digits per byte, with a
                                                // line break after every 16th byte and a space after
                                                // the others. A 20-byte file gives one line of 16
                                                // values and a second line of 4, each value followed
                                                // by a space.
                                                sb.Append(buf[i].ToString("x2") + ((i % 16 == 15) ? "\r\n" : " "));
                                                
                                            }

                                            Echo(sb.ToString());
                                        }
                                        catch
                                        {
                                            Echo("指定されたファイルを読み込めませんでした");
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // File.ReadAllText honours a byte order mark and otherwise
                                        // decodes as UTF-8.
                                        Echo(File.ReadAllText(f));
                                    }
                                    catch
                                    {
                                        Echo("指定されたファイルを読み込めませんでした");
                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    Echo(File.ReadAllText(f));
                                }
                                catch
                                {
                                    Echo("指定されたファイルを読み込めませんでした");
                                }
                            }
                        }
                        else
                        {
                            Echo("指定されたファイルが見つかりません");

                        }
                    }
                    catch
                    {
                        Echo("ファイルを確認中にエラーが発生しました");
                    }
                    break;
                case "wsdedit":


                    break;
                case "wsconfig":

                    break;
                case "var":
                    try
                    {
                        // '/d' prints every variable. '/a name value' adds one, and when the name
                        // already exists Add throws ArgumentException and the indexer overwrites
                        // the value instead.
                        if (cmd[1] == "/d" || cmd[1] == "/D")
                        {
                            foreach (KeyValuePair<string, string> variable in Variables)
                            {
                                Echo(variable.Key + "  :  " + variable.Value);
                            }
                        }
                        else if (cmd[1] == "/a" || cmd[1] == "/A")
                        {

                            try
                            {
                                Variables.Add(cmd[2], cmd[3]);
                            }
                            catch
                            {
                                try
                                {
                                    Variables[cmd[2]] = cmd[3];
                                }
                                catch
                                {

                                }
                                // Reached only after Add has thrown, for a duplicate name or
                                // missing arguments, so only that path prints an empty line.
                                Echo("");

                            }
                        }
                    }
                    catch
                    {

                    }
                    break;
                case "wspack":
                    try
                    {
                        // cmd[1] chooses the mode, ignoring case: '/u source dest' unpacks, '/e
                        // sourceDir dest' packs, and '/c source dest' only decrypts. For '/u' the
                        // source type comes from whether its extension contains 'wsm', 'wspack' or
                        // 'wssw', tested in that order. The outer catch swallows missing
                        // arguments.
                        if (cmd[1].ToLower() == "/u")
                        {
                            if (Path.GetExtension(cmd[2]).Contains("wsm"))
                            {
                                if (File.Exists(cmd[2]) && Directory.Exists(cmd[3]))
                                {
                                    // Unpacking this format is left entirely to the package
                                    // controller; the code here only checks that the file and the
                                    // target folder exist.
                                    DORSAFENPackageControler.WSMFileDecript(cmd[2], cmd[3]);
                                }
                                else
                                {
                                    Echo("エラー:ソースファイルまたは展開先ディレクトリが存在しません");

                                }
                            }
                            else if (Path.GetExtension(cmd[2]).Contains("wspack"))
                            {
                                if (File.Exists(cmd[2]) && Directory.Exists(cmd[3]))
                                {
                                    string filePath = cmd[2];


                                    try
                                    {
                                        // Extracts each zip entry into the target folder. A file
                                        // already at the target is first moved into the temp
                                        // folder under the same relative name. count and ecount
                                        // track successes and failures for the progress lines.
                                        using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(filePath))
                                        {
                                            int count = 0;
                                            int ecount = 0;
                                            string saveFolderPath = cmd[3];
                                            foreach (ZipArchiveEntry entry1 in archive.Entries)
                                            {
                                                

                                                ZipArchiveEntry entry = archive.GetEntry(entry1.FullName);
                                                Echo(entry.FullName + "を展開します");
                                                if (entry != null)
                                                {
                                                    try
                                                    {
                                                        // Entry names are relative paths. IsInsideFolder
                                                        // rejects any that resolve outside the target or
                                                        // temp folder, such as '..\x.txt', which counts as a
                                                        // failure and moves on to the next entry.
                                                        string destPath = saveFolderPath + @"\" + entry1.FullName;
                                                        string backupPath = @"C:\WebSailing\UserData\temp\" + entry1.FullName;
                                                        if (!IsInsideFolder(saveFolderPath, destPath) || !IsInsideFolder(@"C:\WebSailing\UserData\temp", backupPath))
                                                        {
                                                            ecount++;
                                                            continue;
                                                        }
                                                        if (System.IO.File.Exists(destPath))
                                                        {
                                                            // File.Move throws if a backup with that name
                                                            // already exists or its folder is missing; the catch
                                                            // counts that as a failure and the entry is not
                                                            // extracted.
                                                            System.IO.File.Move(destPath, backupPath);
                                                        }
                                                        // Overwrite is enabled, but after the move above no
                                                        // file remains at the target.
                                                        entry.ExtractToFile(destPath, true);
                                                        count+=1;
                                                        Echo("ファイルをコピーしています:成功" + count.ToString() + "、失敗" + ecount.ToString());
                                                    }
                                                    catch
                                                    {

                                                        ecount++;
                                                    }
                                                    
                                                }
                                                else
                                                {
                                                    ecount++;
                                                }
                                                
                                            }
                                            // The totals cover every entry visited; rejected paths
                                            // and exceptions both add to ecount.
                                            Echo("ファイルをコピーしました:成功" + count.ToString() + "、失敗" + ecount.ToString());
                                            Echo("出力が完了しました");

                                        }
                                    }
                                    catch
                                    {
                                        Echo("出力に失敗しました");
                                    }


                                }
                            }
                            else if (Path.GetExtension(cmd[2]).Contains("wssw"))
                            {

                                // Decrypts and inflates the package into a fixed temp .wspack
                                // file, then unpacks that file with the same per-entry rules as
                                // the 'wspack' branch.
                                if (File.Exists(cmd[2]) && Directory.Exists(cmd[3]))
                                {
                                    Echo("ソフトウェアを抽出中です...");
                                    string inputFileName = cmd[2];
                                    string key = "PACKAGE_PASSWORD_PLACEHOLDER"; //暗号化と復号化のパスワード
                                    byte[] buf = new byte[4096]; //バッファ
                                    // The outer test only required 'wssw' somewhere in the
                                    // extension, while this one needs exactly '.wssw' in any case,
                                    // so a name like 'a.wssw2' stops here. break leaves the
                                    // switch, so the prompt is still printed.
                                    if (string.Compare(System.IO.Path.GetExtension(inputFileName), ".wssw", true) != 0) //WSSW
                                    {
                                        Echo("アップデートに失敗しました\r\n改造されたソフトウェアの可能性があります");
                                        break;
                                    }

                                    // FileMode.Create overwrites this one temp file on every run,
                                    // and the zip step below reads from it.
                                    string outputFileName = "C:\\WebSailing\\UserData\\temp\\temp.wspack";
                                    Echo("ソフトウェアはWSOFTによって検証されます");
                                    using (FileStream fo = new FileStream(outputFileName, FileMode.Create, FileAccess.Write))
                                    using (FileStream fi = new FileStream(inputFileName, FileMode.Open, FileAccess.Read))
                                    using (AesManaged aes = new AesManaged())
                                    {
                                        // Expected input layout: 16 bytes of salt, 16 bytes of IV,
                                        // then AES-128 CBC ciphertext with PKCS7 padding that
                                        // wraps Deflate-compressed data.
                                        aes.BlockSize = 128;
                                        aes.KeySize = 128;
                                        aes.Mode = CipherMode.CBC;
                                        aes.Padding = PaddingMode.PKCS7;

                                        //ヘッダ（ソルト値）を読みとる（16バイトとする）
                                        byte[] salt = new byte[16];
                                        fi.Read(salt, 0, 16);

                                        //初期ベクタを取得する（16バイト）
                                        byte[] iv = new byte[16];
                                        fi.Read(iv, 0, 16);
                                        aes.IV = iv;

                                        //パスワードに起因するキーを取得する
                                        Rfc2898DeriveBytes derivedKey = new Rfc2898DeriveBytes(key, salt);
                                        // The AES key is the first 16 bytes that
                                        // Rfc2898DeriveBytes (PBKDF2) derives from the password
                                        // and the file's salt. This constructor uses its default
                                        // iteration count and SHA-1.
                                        byte[] aesKey = derivedKey.GetBytes(16);
                                        aes.Key = aesKey;

                                        //復号化する
                                        ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                                        // Chunk size for each Read: cmd[4] when it is present and
                                        // numeric, otherwise a number stored as text in a settings
                                        // file. If that file is missing or not numeric, the
                                        // exception escapes to the wspack-level catch and the
                                        // command ends without output, after the temp output file
                                        // has been created.
                                        int size = 0;
                                        try
                                        {
                                            size = int.Parse(cmd[4]);
                                        }
                                        catch
                                        {
                                            size = int.Parse(File.ReadAllText("C:\\WebSailing\\APP\\DORSAFEN\\COM\\OverCommunication\\wsbt.wsd"));

                                        }

                                        // Decryption and decompression are chained: DeflateStream
                                        // pulls from CryptoStream, which reads the input file from
                                        // just after the 32-byte header.
                                        using (CryptoStream cs = new CryptoStream(fi, decryptor, CryptoStreamMode.Read)) //暗号化解除
                                        using (DeflateStream ds = new DeflateStream(cs, CompressionMode.Decompress)) //解凍
                                        {
                                            int len;
                                            Echo("ソフトウェアを解凍中です");
                                            try
                                            {
                                                // Copies until Read returns 0. An exception here,
                                                // such as invalid padding or invalid compressed
                                                // data, is printed with its message and ends the
                                                // copy, and whatever was already written stays in
                                                // the output file.
                                                while ((len = ds.Read(buf, 0, size)) > 0) //展開
                                                {
                                                    fo.Write(buf, 0, len);
                                                }

                                            }
                                            catch(Exception ex)
                                            {
                                                Echo("読み込み切れません\r\n" + ex.Message);
                                            }

                                            ds.Close();
                                        }

                                        aes.Dispose();
                                        fi.Close();
                                    }

                                    Echo("ソフトウェアを抽出しました");
                                    //展開
                                    string filePath = @"C:\WebSailing\UserData\temp\temp.wspack";
                                    try
                                    {

                                        using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(filePath))
                                        {
                                            int count = 0;
                                            int ecount = 0;
                                            string saveFolderPath = cmd[3];
                                            foreach (ZipArchiveEntry entry1 in archive.Entries)
                                            {


                                                ZipArchiveEntry entry = archive.GetEntry(entry1.FullName);
                                                Echo(entry.FullName + "を展開します");
                                                if (entry != null)
                                                {
                                                    try
                                                    {
                                                        // Same rules as the 'wspack' branch: paths must stay
                                                        // inside the target and temp folders, and existing
                                                        // files are moved aside first.
                                                        string destPath = saveFolderPath + @"\" + entry1.FullName;
                                                        string backupPath = @"C:\WebSailing\UserData\temp\" + entry1.FullName;
                                                        if (!IsInsideFolder(saveFolderPath, destPath) || !IsInsideFolder(@"C:\WebSailing\UserData\temp", backupPath))
                                                        {
                                                            ecount++;
                                                            continue;
                                                        }
                                                        if (System.IO.File.Exists(destPath))
                                                        {
                                                            System.IO.File.Move(destPath, backupPath);
                                                        }
                                                        entry.ExtractToFile(destPath, true);
                                                        count += 1;
                                                        Echo("ファイルをコピーしています:成功" + count.ToString() + "、失敗" + ecount.ToString());
                                                    }
                                                    catch
                                                    {

                                                        ecount++;
                                                    }

                                                }
                                                else
                                                {
                                                    ecount++;
                                                }

                                            }
                                            Echo("ファイルをコピーしました:成功" + count.ToString() + "、失敗" + ecount.ToString());
                                            Echo("出力が完了しました");

                                        }
                                    }
                                    catch
                                    {
                                        Echo("出力に失敗しました");
                                    }
                                }
                            }
                            else
                            {
                                Echo("エラー:対応していない形式です");
                            }
                        }else if (cmd[1].ToLower() == "/e")
                        {
                            // Packing requires the destination's extension to contain 'wsm'; any
                            // other extension falls through without output.
                            if (Path.GetExtension(cmd[3]).Contains("wsm"))
                            {
                                if (Directory.Exists(cmd[2]))
                                {
                                    
                                    // The package controller builds the archive and returns a
                                    // bool, which picks the success or failure message.
                                    if(DORSAFENPackageControler.WSMFileEncript(cmd[2], cmd[3]))
                                    {
                                        Echo("wspackは正常に、WS拡張機能パッケージを" + cmd[3] + "に作成しました");
                                    }
                                    else
                                    {
                                        Echo("失敗:wspackは正常にWS拡張機能パッケージを" + cmd[3] + "に作成できませんでした");
                                    }
                                }
                                else
                                {
                                    Echo("エラー:ソースディレクトリが存在しません");

                                }
                            }

                        }
                        else if (cmd[1].ToLower() == "/c")
                        {
                            // '/c' runs only the decrypt-and-inflate part of '/u' for a .wssw file
                            // and writes straight to the named .wspack path, with no zip
                            // extraction. Here the chunk size always comes from the settings file.
                            if (Path.GetExtension(cmd[2]).Contains("wssw") && Path.GetExtension(cmd[3]).Contains("wspack"))
                            {
                                if (File.Exists(cmd[2]))
                                {

                                    Echo("ソフトウェアを抽出中です...");
                                    string inputFileName = cmd[2];
                                    string key = "PACKAGE_PASSWORD_PLACEHOLDER"; //暗号化と復号化のパスワード
                                    byte[] buf = new byte[4096]; //バッファ
                                    if (string.Compare(System.IO.Path.GetExtension(inputFileName), ".wssw", true) != 0) //WSSW
                                    {
                                        Echo("アップデートに失敗しました\r\n改造されたソフトウェアの可能性があります");
                                        break;
                                    }

                                    // FileMode.Create replaces any existing file at the
                                    // destination.
                                    string outputFileName = cmd[3];
                                    Echo("ソフトウェアはWSOFTによって検証されます");
                                    using (FileStream fo = new FileStream(outputFileName, FileMode.Create, FileAccess.Write))
                                    using (FileStream fi = new FileStream(inputFileName, FileMode.Open, FileAccess.Read))
                                    using (AesManaged aes = new AesManaged())
                                    {
                                        aes.BlockSize = 128;
                                        aes.KeySize = 128;
                                        aes.Mode = CipherMode.CBC;
                                        aes.Padding = PaddingMode.PKCS7;

                                        //ヘッダ（ソルト値）を読みとる（16バイトとする）
                                        byte[] salt = new byte[16];
                                        fi.Read(salt, 0, 16);

                                        //初期ベクタを取得する（16バイト）
                                        byte[] iv = new byte[16];
                                        fi.Read(iv, 0, 16);
                                        aes.IV = iv;

                                        //パスワードに起因するキーを取得する
                                        Rfc2898DeriveBytes derivedKey = new Rfc2898DeriveBytes(key, salt);
                                        byte[] aesKey = derivedKey.GetBytes(16);
                                        aes.Key = aesKey;

                                        //復号化する
                                        ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                                        int size = int.Parse(File.ReadAllText("C:\\WebSailing\\APP\\DORSAFEN\\COM\\OverCommunication\\wsbt.wsd"));

                                        using (CryptoStream cs = new CryptoStream(fi, decryptor, CryptoStreamMode.Read)) //暗号化解除
                                        using (DeflateStream ds = new DeflateStream(cs, CompressionMode.Decompress)) //解凍
                                        {
                                            int len;
                                            Echo("ソフトウェアを解凍中です");
                                            try
                                            {
                                                while ((len = ds.Read(buf, 0, size)) > 0) //展開
                                                {
                                                    fo.Write(buf, 0, len);
                                                }

                                            }
                                            catch
                                            {
                                                // Unlike the '/u' branch, this catch does not show
                                                // the exception message.
                                                Echo("読み込み切れません");
                                            }

                                            ds.Close();
                                        }

                                        aes.Dispose();
                                        fi.Close();
                                    }

                                    Echo("ソフトウェアを抽出しました");

                                }

                            }
                        }
                    }
                    catch
                    {

                    }
                    

                    break;

                case "net":
                    // Subcommands: 'info [name]' reports on one adapter, 'list interface' numbers
                    // all adapters, and 'select interface <number or name>' stores netselectindex.
                    // A bare 'net' prints nothing.
                    if (cmd.Length >= 2)
                    {
                        if (cmd[1].ToLower() == "info")
                        {
                            if (cmd.Length >= 2)
                            {

                                
                            // With no stored selection, a name argument is required. When a name
                            // is given it is used even if an adapter is already selected.
                            if(netselectindex == -1 && cmd.Length < 3)
                            {
                                Echo("エラー:対象が選択されていません");
                                break;
                            }
                                
                                    // Runs on a thread-pool thread, and output goes through
                                    // EchoOnUIThread to reach the UI thread. CMD echoes the next
                                    // prompt before this finishes, so the report appears after the
                                    // prompt.
                                    Task.Run(() =>
                                    {
                                    // Each EchoOnUIThread call blocks this worker until the UI
                                    // thread has appended the line, so the report lines keep their
                                    // order.
                                    EchoOnUIThread(
                                        "WebSailing ネットワークマネージャ バージョン1.0.0 (c)DORSAFEN");
                                    Stopwatch sw = new Stopwatch();
                                    sw.Start();
                                    NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                                    NetworkInterface nic = null;
                                    // A name argument takes precedence over the stored index, and
                                    // names are compared exactly, including case.
                                    if(cmd.Length >= 3)
                                    {
                                        foreach (NetworkInterface nica in nics)
                                        {
                                            if (nica.Name == cmd[2])
                                            {
                                                nic = nica;
                                                break;
                                            }
                                        }
                                    }else
                                    {
                                        // The stored index refers to the adapter order at the time
                                        // 'net select' ran; GetAllNetworkInterfaces is called
                                        // again here.
                                        nic = nics[netselectindex];
                                    }
                                    // nic can be null only when a name was given, so cmd[2] is
                                    // read in this message only on that path.
                                    if (nic == null)
                                    {
                                        EchoOnUIThread("エラー:ネットワークインターフェイス:" + cmd[2] + "は存在しません");
                                    }

                                    if (nic != null)
                                    {
                                        
                                    
                                    EchoOnUIThread("対象の決定:WebSailingネットワークマネージャはネットワークインターフェイス:" + nic.Name + "に対して検証を開始します");

                                    // Each of the seven OperationalStatus values gets its own
                                    // label.
                                    switch (nic.OperationalStatus)
                                    {
                                        case OperationalStatus.Dormant:
                                            EchoOnUIThread("状態:待機中");
                                            break;
                                        case OperationalStatus.Down:
                                            EchoOnUIThread("状態:送信不可");
                                            break;
                                        case OperationalStatus.LowerLayerDown:
                                            EchoOnUIThread("状態:下位のインターフェースが停止中");
                                            break;

                                        case OperationalStatus.NotPresent:
                                            EchoOnUIThread("状態:コンポーネント不足");
                                            break;

                                        case OperationalStatus.Testing:
                                            EchoOnUIThread("状態:テスト中");
                                            break;

                                        case OperationalStatus.Unknown:
                                            EchoOnUIThread("状態:不明");
                                            break;

                                        case OperationalStatus.Up:
                                            EchoOnUIThread("状態:送信可能");
                                            break;

                                    }
                                    EchoOnUIThread("ネットワークアダプタのID:" + nic.Id);
                                    EchoOnUIThread("説明:" + nic.Description);
                                    // Speed is the adapter's reported speed in bits per second,
                                    // printed as a raw number.
                                    EchoOnUIThread("速度:" + nic.Speed.ToString());


                                    // Prints the unicast addresses with their IPv4 mask and
                                    // transient flag, then the DNS, DHCP, gateway and WINS server
                                    // addresses, one line each.
                                    IPInterfaceProperties ips = nic.GetIPProperties();

                                    if (ips != null)
                                    {
                                        foreach (UnicastIPAddressInformation uaip in ips.UnicastAddresses)
                                        {

                                            EchoOnUIThread("ユニキャストアドレス:" + uaip.Address);
                                            EchoOnUIThread("IPv4マスク:" + uaip.IPv4Mask);
                                            EchoOnUIThread("一時的なIPアドレス:" + uaip.IsTransient);
                                        }

                                        foreach (IPAddress dns in ips.DnsAddresses)
                                        {
                                            EchoOnUIThread("DNS:" + dns.ToString());

                                        }
                                        foreach (IPAddress dhcp in ips.DhcpServerAddresses)
                                        {
                                            EchoOnUIThread("DHCP:" + dhcp.ToString());

                                        }

                                        foreach (GatewayIPAddressInformation gateway in ips.GatewayAddresses)
                                        {
                                            EchoOnUIThread("ゲートウェイ:" + gateway.Address);
                                        }

                                        foreach (IPAddress wins in ips.WinsServersAddresses)
                                        {
                                            EchoOnUIThread("WINS:" + wins.ToString());

                                        }
                                    }
                                    else
                                    {
                                        EchoOnUIThread("スキップ:IPインターフェイスはNULLです");
                                    }
                                    if (nic.Supports(NetworkInterfaceComponent.IPv4))
                                    {
                                        EchoOnUIThread("このネットワークインターフェイスはIPv4をサポートしています");
                                        // The byte and unicast packet counts are running totals
                                        // kept by the system for this adapter, not figures
                                        // measured during this command.
                                        IPv4InterfaceStatistics ipstat = nic.GetIPv4Statistics();

                                        EchoOnUIThread("受信バイト数:"+ipstat.BytesReceived);
                                        EchoOnUIThread("送信バイト数:" + ipstat.BytesSent);
                                        EchoOnUIThread("受信したユニキャストパケット数:" + ipstat.UnicastPacketsReceived);
                                        EchoOnUIThread("送信したユニキャストパケット数:" + ipstat.UnicastPacketsSent);
                                        
                                        
                                    }
                                    else
                                    {
                                        EchoOnUIThread("スキップ:このネットワークインターフェイスはIPv4をサポートしていません");
                                    }

                                    // Only support for IPv6 is reported; no IPv6 statistics are
                                    // printed.
                                    if (nic.Supports(NetworkInterfaceComponent.IPv6))
                                    {
                                        EchoOnUIThread("このネットワークインターフェイスはIPv6をサポートしています");

                                    }
                                    else
                                    {
                                        EchoOnUIThread("スキップ:このネットワークインターフェイスはIPv6をサポートしていません");
                                    }

                                    }

                                    // The elapsed time covers the adapter lookup and every report
                                    // line, including the waits on the UI thread.
                                    sw.Stop();
                                    if (nic != null)
                                    {
                                        EchoOnUIThread("終了:WebSailingネットワークマネージャはネットワークインターフェイス:" + nic.Name + "に対して検証を完了しました");
                                    }else
                                    {
                                        EchoOnUIThread("エラー:終了:WebSailingネットワークマネージャはネットワークインターフェイス:" + cmd[2] + "に対して検証を失敗しました");
                                    }
                                    EchoOnUIThread("この操作にかかった時間:" + sw.ElapsedMilliseconds + "ミリ秒");
                                    sw = null;
                                    EchoOnUIThread("WebSailingネットワークマネージャによる検査が終了しました");
                                    });
                                
                            }

                        }
                        else if (cmd[1].ToLower() == "list")
                        {
                            if (cmd.Length >= 3)
                            {
                                if (cmd[2].ToLower() == "interface")
                                {
                                    // Runs in the background like 'info'. Its last line asks the
                                    // user to press Enter.
                                    Task.Run(() =>
                                    {
                                        int id = 0;
                                        EchoOnUIThread("  番号   名前\r\n--------------------");
                                        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                                        foreach(NetworkInterface nic in nics)
                                        {
                                            string selectstr = "  ";
                                            // The stored selection is marked with '* ', and the
                                            // bracketed numbers are the indexes that 'net select
                                            // interface' accepts.
                                            if(id == netselectindex)
                                            {
                                                selectstr = "* ";
                                            }
                                            EchoOnUIThread(selectstr + "[" + id + "]  " + nic.Name);
                                            id++;
                                        }
                                        EchoOnUIThread(">エンターキーを押して終了");
                                    });
                                }
                            }
                        }
                        else if (cmd[1].ToLower() == "select")
                        {
                            // 'interface' is compared case-sensitively here, unlike in 'list'. A
                            // numeric argument is taken as an index, and anything else is matched
                            // exactly against adapter names.
                            if (cmd.Length >= 4)
                            {
                                if (cmd[2] == "interface")
                                {
                                    int parsenum = 0;
                                    if (int.TryParse(cmd[3], out parsenum))
                                    {
                                        // Length - 1 - parsenum >= 0 means parsenum <= Length - 1.
                                        // With three adapters, 0 to 2 are accepted, while 3 gives
                                        // 3 - 1 - 3 = -1 and the error names 2 as the largest
                                        // allowed value.
                                        if (parsenum >= 0 && NetworkInterface.GetAllNetworkInterfaces().Length - 1 - parsenum >= 0)
                                        {
                                            netselectindex = parsenum;
                                            Echo("選択:番号[" + parsenum + "]の" + NetworkInterface.GetAllNetworkInterfaces()[parsenum].Name + "を選択しました");
                                        }
                                        else
                                        {
                                            Echo("エラー:インデックスがリストの境界外です。\r\n 最大値<" + (NetworkInterface.GetAllNetworkInterfaces().Length - 1));
                                        }
                                    }
                                    else
                                    {
                                        // Picks the first adapter whose name matches. index counts
                                        // from 0, so it agrees with the numbering shown by 'net
                                        // list interface'.
                                        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

                                        int index = -1;
                                        bool isnameparse = false;
                                        foreach (NetworkInterface nic in nics)
                                        {
                                            index++;
                                            if (nic.Name == cmd[3])
                                            {
                                                isnameparse = true;
                                                netselectindex = index;
                                                Echo("選択:番号[" + index + "]の" + nic.Name + "を選択しました");
                                                break;
                                            }
                                        }

                                        if (!isnameparse)
                                        {
                                            Echo("エラー：対象が見つかりません");
                                        }

                                    }

                                }
                                else
                                {
                                    Echo("エラー：対象が不明です");
                                }
                            }
                        }
                        else
                        {
                            // line.Replace removes every 'net' in the typed line, so for 'net foo'
                            // the message shows ' foo'.
                            Echo("コマンドオプション" + line.Replace("net", "") + "は無効です");

                        }
                    }

                    break;
                case "clear":
                    Echo(@"WebSailingClear (c)DORSAFEN 2019-");

                    // kb totals every file found and skb only the deleted ones, both in whole KiB
                    // per file. A 1,500-byte file adds 1, and any file under 1,024 bytes adds 0.
                    long kb = 0;
                    long skb = 0;
                    int scount = 0;
                    int decount = 0;
                    int edecount = 0;
                    // Searches the whole temp folder tree, the folder that wspack uses for backups
                    // and decrypted packages. Only files are deleted, and folders are left in
                    // place.
                    string[] fileList = Directory.GetFiles(@"C:\WebSailing\UserData\temp", "*", System.IO.SearchOption.AllDirectories);
                    foreach (string filePathd in fileList)
                    {
                        try
                        {
                            scount++;
                            
                            // Length is first read before the delete. FileInfo caches it, so the
                            // later reads still return the size after the file is gone.
                            FileInfo fileInfo = new FileInfo(filePathd);
                            kb += (fileInfo.Length / 1024);
                            File.Delete(filePathd);
                            skb += (fileInfo.Length / 1024);
                            decount++;
                            Echo("削除:ファイル名:" + filePathd + " サイズ:" + fileInfo.Length / 1024 + "キロバイト");
                        }
                        catch
                        {
                            // A file that can't be deleted, for example because it is read-only or
                            // in use, adds to edecount. Its size stays in kb because it was added
                            // before the delete.
                            Echo("失敗:削除に失敗しました ファイル名:" + filePathd);
                            edecount++;
                        }
                        
                    }
                    Echo("WebSailingClearは" + skb + "キロバイトファイルを削除しました\r\n検出された個数" + scount + "\r\n削除された個数" + decount + "\r\n削除されていない個数"+ edecount + "\r\n検出されたファイルの合計サイズ" + kb + "キロバイト");
                    break;

                case "wswindow":
                    // 'restart' calls init and 'kill' calls kill on the window manager. An unknown
                    // subcommand prints an error, and a bare 'wswindow' prints nothing.
                    if (WSWindowSystem != null)
                    {
                        if (cmd.Length >= 2)
                        {
                            switch (cmd[1].ToLower())
                            {
                                case "restart":
                                    WSWindowSystem.init();


                                    break;

                                case "kill":
                                    WSWindowSystem.kill();
                                    Echo("マネージャーをKillしました");
                                    break;

                                default:
                                    Echo("コマンドが無効です");

                                    break;
                            }
                        }
                    }
                    else
                    {
                        Echo("ウィンドウシステムが接続されていません");

                    }

                    break;





                // Any other name is tried as a plugin: '<name>.dll' in CurrentDirectory first,
                // then in the plugin folder. Every type in the DLL that implements
                // WSPlugin.WPlugin is created with its parameterless constructor and run, so a DLL
                // with two such types runs both.
                default:


                    if (File.Exists(CurrentDirectory + @"\" + cmd[0] + ".dll"))
                    {
                        // The check runs on the file name built from the typed token, so
                        // "WSE" is refused.
                        if (!(cmd[0] + ".dll").Contains("WSE.dll"))
                        {
                            // If some of the assembly's types can't be loaded, GetTypes below
                            // throws, and the catch reports the plugin as outdated.
                            Assembly assembly = Assembly.LoadFrom(CurrentDirectory + @"\" + cmd[0] + ".dll");


                            try
                            {
                                foreach (Type type in assembly.GetTypes())
                                {
                                    Type iType = type.GetInterfaces().FirstOrDefault((_t) => _t == typeof(WSPlugin.WPlugin));
                                    if (iType == null) continue;

                                    WSPlugin.WPlugin plugin = (WSPlugin.WPlugin)Activator.CreateInstance(type);
                                        // When the marker file is absent, a failure inside Main is
                                        // reported with the plugin's Name. When it is present,
                                        // Main runs without its own guard, so an exception from it
                                        // reaches the outer catch and shows the outdated-plugin
                                        // message instead.
                                        if (!File.Exists(@"C:\WebSailing\APP\DORSAFEN\COM\dvi.wsd"))
                                        {
                                            try
                                            {
                                                // Arguments are every token that differs from
                                                // cmd[0], each followed by a space. 'tool a b' gives
                                                // 'a b ', and 'tool a tool' gives 'a ' because a
                                                // repeat of the name is skipped too.
                                                string arguments = "";
                                                foreach (string s in cmd)
                                                {
                                                    if (s != cmd[0])
                                                    {
                                                        arguments += s + " ";
                                                    }
                                                }
                                                // Main returns the text to print, and it goes
                                                // through Echo, so capture mode applies to plugin
                                                // output as well.
                                                Echo(plugin.Main(arguments));
                                            }
                                            catch
                                            {
                                                Echo("プラグインの実行に失敗しました(" + plugin.Name + ")");
                                            }
                                        }
                                        else
                                        {
                                            string arguments = "";
                                            foreach (string s in cmd)
                                            {
                                                if (s != cmd[0])
                                                {
                                                    arguments += s + " ";
                                                }
                                            }
                                            Echo(plugin.Main(arguments));
                                        }

                                }
                            }
                            catch
                            {
                                Echo("プラグインが読み込まれんでした(" + assembly.FullName + ")これはプラグインのバージョンが古いことが原因です\r\n");
                            }


                        }
                    }
                    else if (File.Exists(@"C:\WebSailing\Plugin\" + cmd[0] + ".dll"))
                    {
                        // Same loading and running rules as the current-directory case, applied to
                        // the plugin folder.
                        if (!(cmd[0] + ".dll").Contains("WSE.dll"))
                        {
                            Assembly assembly = Assembly.LoadFrom(@"C:\WebSailing\Plugin\" + cmd[0] + ".dll");


                            try
                            {
                                foreach (Type type in assembly.GetTypes())
                                {
                                    Type iType = type.GetInterfaces().FirstOrDefault((_t) => _t == typeof(WSPlugin.WPlugin));
                                    if (iType == null) continue;

                                    WSPlugin.WPlugin plugin = (WSPlugin.WPlugin)Activator.CreateInstance(type);
                                    if (!File.Exists(@"C:\WebSailing\APP\DORSAFEN\COM\dvi.wsd"))
                                    {
                                        try
                                        {
                                            string arguments = "";
                                            foreach (string s in cmd)
                                            {
                                                if (s != cmd[0])
                                                {
                                                    arguments += s + " ";
                                                }
                                            }
                                            Echo(plugin.Main(arguments));
                                        }
                                        catch
                                        {
                                            Echo("プラグインの実行に失敗しました(" + plugin.Name + ")");
                                        }
                                    }
                                    else
                                    {
                                        string arguments = "";
                                        foreach (string s in cmd)
                                        {
                                            if (s != cmd[0])
                                            {
                                                arguments += s + " ";
                                            }
                                        }
                                        Echo(plugin.Main(arguments));
                                    }

                                }
                            }
                            catch
                            {
                                Echo("プラグインが読み込まれんでした(" + assembly.FullName + ")これはプラグインのバージョンが古いことが原因です\r\n");
                            }


                        }
                    }
                    else
                    {
                        // Neither DLL exists, so the typed line (after capture removal, before
                        // expansion) is quoted back as not a valid command.
                        Echo("'" + line + "'は有効なコマンドまたは操作可能なプログラム、有効なバッチファイルではありません");
                    }




                    break;
            }

            // Capture ends here, before the prompt is written, so the prompt is shown rather than
            // stored. Background 'net' output is never captured, because its Invoke calls can only
            // run after CMD has returned.
            outp = "";

            // Echo puts the prompt on a new line and sets PromptEnd to the end of it, so typing
            // starts right after '>'.
            Echo(CurrentDirectory + ">");
            textBox1.SelectionStart = textBox1.Text.Length;
            textBox1.Focus();
            textBox1.ScrollToCaret();

        }

        /// <summary>
        /// Invoke runs Echo on the thread that owns the control and waits until it has finished. It
        /// needs the control's window handle to exist, and while CMD is running on the UI thread
        /// the call waits until CMD returns.
        /// </summary>
        public void EchoOnUIThread(string msg)
        {
            Invoke((MethodInvoker)delegate()
            {
                Echo(msg);
            });
        }

        /// <summary>
        /// In normal mode the message is appended on a new line. PromptEnd then takes the text
        /// length and PromptText takes the whole text, which is how CMD and KeyPress tell typed
        /// input from output. SelectionStart is set two characters past PromptEnd.
        /// </summary>
        public void Echo(string msg)
        {

            if (outp == "")
            {
                textBox1.Text += "\r\n" + msg;
                PromptEnd = textBox1.TextLength;
                textBox1.SelectionStart = PromptEnd + 2;
                PromptText = textBox1.Text;
            }
            else
            {
                // Capture mode shows nothing. The first message creates Variables[outp] and each
                // later one overwrites it, so after '%x%=ls' the variable x holds the last line
                // that ls printed.
                try
                {
                    Variables.Add(outp, msg);
                }
                catch
                {
                    try
                    {
                        Variables[outp] = msg;
                    }
                    catch
                    {
                        
                    }
                    finally
                    {
                        // Runs only when Add has failed, so the prompt bookkeeping is refreshed on
                        // overwrites but not on the first capture; the box text is unchanged in
                        // both cases.
                        PromptEnd = textBox1.TextLength;
                        textBox1.SelectionStart = PromptEnd + 2;
                        PromptText = textBox1.Text;
                    }
                }
            }
        }

        /// <summary>
        /// With newLine false, the text is appended directly, with no line break and no capture
        /// check, and the same bookkeeping is updated. The history keys use this to rebuild the
        /// input line.
        /// </summary>
        public void Echo(string msg,bool newLine)
        {
            if (newLine == true)
            {
                Echo(msg);
            }else
            {
                textBox1.Text += msg;
                PromptEnd = textBox1.TextLength;
                textBox1.SelectionStart = PromptEnd + 2;
                PromptText = textBox1.Text;
            }
        }

        /// <summary>
        /// Writes a banner containing the executing assembly's version and the first prompt, then
        /// sets PromptText and PromptEnd so the first command is read correctly.
        /// </summary>
        private void Cmd_Load(object sender, EventArgs e)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName aname = assem.GetName();
            Version ver = aname.Version;
            textBox1.Text += "DORSAFEN WebSailing Version" + ver + "\r\n(c) 2019 DORSAFEN All rights reserved.\r\n" + CurrentDirectory + ">";
            PromptText = textBox1.Text;
            PromptEnd = textBox1.TextLength;
            textBox1.SelectionStart = PromptEnd + 2;

        }

        private void TextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Forwards to Echo, so text written from outside the console follows the same rules,
        /// including capture while a '%name%=' command runs.
        /// </summary>
        public void WriteText(string text)
        {
            Echo(text);
        }

        /// <summary>
        /// GetFullPath resolves '.' and '..', and the added trailing backslash stops a sibling such
        /// as 'out2' from matching folder 'out'. For folder D:\out, the path D:\out\..\x.txt
        /// resolves to D:\x.txt, which doesn't start with D:\out\, so the result is false; the
        /// comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd('\\', '/') + @"\";
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
