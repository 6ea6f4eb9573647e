/*
 * Packs a directory into an encrypted package file and unpacks such a file back into a directory.
 * WSMFileEncript zips the directory to a fixed temp file. It then writes a 16-byte salt and a
 * 16-byte IV in clear, followed by the zip passed through Deflate and then AES-128-CBC, keyed by
 * PBKDF2 from a built-in password. WSMFileDecript reverses that chain and extracts each zip entry,
 * first copying any file it would overwrite into the temp folder. IsPathInside keeps both the
 * extraction and backup targets under their base folders.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace WebSailing
{
    class DORSAFENPackageControler
    {
        /// <summary>
        /// Returns false only when building the temp zip throws; exceptions from opening
        /// OutFilePath or during encryption propagate to the caller.
        /// </summary>
        public static bool WSMFileEncript(string DirectoryName, string OutFilePath)
        {
            string TempFileName = @"C:\WebSailing\UserData\temp\tempnowwsm.zip";

            //一時ファイルに対して圧縮を行う
            try
            {
                // Any old temp zip is removed first because ZipFile.CreateFromDirectory throws
                // when its destination file already exists.
                if (File.Exists(TempFileName))
                {
                    File.Delete(TempFileName);
                }
                ZipFile.CreateFromDirectory(DirectoryName, TempFileName);
            }
            catch
            {
                return false;
            }
            //バイナリデータのサイズ
            int ch;
            //バイナリデータ
            byte[] bytBuffer = new byte[4096];
            //パスワード
            string password = "PLACEHOLDER_PACKAGE_PASSWORD";

            using (FileStream objFileStreamOut = new FileStream(OutFilePath, FileMode.Create, FileAccess.Write))
            {
                using (AesManaged objAesManaged = new AesManaged())
                {
                    //AesManaged による暗号化操作のパラメータを設定
                    objAesManaged.BlockSize = 128;
                    objAesManaged.KeySize = 128;
                    objAesManaged.Mode = CipherMode.CBC;
                    objAesManaged.Padding = PaddingMode.PKCS7;
                    //暗号化するパスワード,Saltの生成
                    Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, 16);
                    //Saltの取得
                    byte[] salt = pbkdf2.Salt;
                    //パスワード加工
                    byte[] key = pbkdf2.GetBytes(16);
                    objAesManaged.Key = key;
                    //IVの生成
                    objAesManaged.GenerateIV();
                    ICryptoTransform objCrypto = objAesManaged.CreateEncryptor(objAesManaged.Key, objAesManaged.IV);
                    //暗号化する内容を書き込むための CryptStream
                    using (CryptoStream objCryptoStream = new CryptoStream(objFileStreamOut, objCrypto, CryptoStreamMode.Write))
                    {
                        // Salt then IV go straight to the file stream, not through the
                        // CryptoStream, so they sit unencrypted as bytes 0–15 and 16–31. They must
                        // be written before any data enters the CryptoStream, and WSMFileDecript
                        // reads them back in this order.
                        objFileStreamOut.Write(salt, 0, 16);
                        objFileStreamOut.Write(objAesManaged.IV, 0, 16);
                        //暗号前一時圧縮ファイルをCryptoStreamに転記
                        using (DeflateStream ds = new DeflateStream(objCryptoStream, CompressionMode.Compress))
                        {
                            using (FileStream objFileStreamIn = new FileStream(TempFileName, FileMode.Open, FileAccess.Read))
                            {
                                while ((ch = objFileStreamIn.Read(bytBuffer, 0, bytBuffer.Length)) > 0)
                                {
                                    ds.Write(bytBuffer, 0, ch);
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false for a wrong extension, or when decrypting, inflating or reading the zip
        /// throws; for example, a file not produced by WSMFileEncript gives a padding or data
        /// error. Failures while opening the files propagate. Entries that fail one by one are
        /// skipped without failing the call.
        /// </summary>
        public static bool WSMFileDecript(string FilePath,string DirectoryPath)
        {
            //パスワード
            string password = "PLACEHOLDER_PACKAGE_PASSWORD";
            // The comparison ignores case, so "pkg.WSM" passes while "pkg.zip" is rejected with a
            // message box.
            if (string.Compare(Path.GetExtension(FilePath), ".wsm", true) != 0)
            {
                MessageBox.Show("インストールできません！" + Environment.NewLine
                                            + "インストールに失敗しました\r\n"
                                            +"対応していない拡張子です。",
                                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            //一時ファイルパス取得
            string TempFilePath = @"C:\WebSailing\UserData\temp\temp.wspack";
            //一時ファイルに対して書き込みの用意
            using (FileStream fileStreamOut = new FileStream(TempFilePath, FileMode.Create, FileAccess.Write))
            {
                //読み取りターゲットの宣言
                using (FileStream objFileStreamIn = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    using (AesManaged objAesManaged = new AesManaged())
                    {
                        //AesManaged による暗号化操作のパラメータを設定
                        objAesManaged.BlockSize = 128;
                        objAesManaged.KeySize = 128;
                        objAesManaged.Mode = CipherMode.CBC;
                        objAesManaged.Padding = PaddingMode.PKCS7;
                        // Reads the 32-byte header in the order WSMFileEncript wrote it. The
                        // CryptoStream below then starts at byte 32, so only the data after the
                        // header is decrypted.
                        byte[] Salt = new byte[16];
                        //ソルトの抽出
                        objFileStreamIn.Read(Salt, 0, 16);
                        byte[] ReadIV = new byte[16];
                        objFileStreamIn.Read(ReadIV, 0, 16);
                        objAesManaged.IV = ReadIV;
                        //暗号化しているパスワード,Saltからキーを生成
                        Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, Salt);
                        //パスワード加工
                        byte[] key = pbkdf2.GetBytes(16);
                        objAesManaged.Key = key;
                        //復号化時のキー生成
                        ICryptoTransform objCrypto = objAesManaged.CreateDecryptor(objAesManaged.Key, objAesManaged.IV);
                        //復号化する内容を読み取るための CryptStream
                        using (CryptoStream objCryptoStream = new CryptoStream(objFileStreamIn, objCrypto, CryptoStreamMode.Read))
                        {
                            // Inflating after decrypting undoes the Deflate step applied before
                            // encryption, leaving the original zip bytes for ZipArchive.
                            using (DeflateStream ds = new DeflateStream(objCryptoStream, CompressionMode.Decompress))
                            {
                                try
                                {
                                    using (ZipArchive archive = new ZipArchive(ds))
                                    {
                                        foreach (var entry in archive.Entries)
                                        {
                                            ZipArchiveEntry zip_entry = archive.GetEntry(entry.FullName);
                                            if (zip_entry != null)
                                            {
                                                // Zipファイルを圧縮ファイル内のdirectoryにfileとして解凍します。
                                                try
                                                {
                                                    // Entry names are appended as relative paths under
                                                    // both the target folder and the temp folder, so the
                                                    // backup mirrors the target's layout.
                                                    string destPath = DirectoryPath + "\\" + entry.FullName;
                                                    string backupPath = @"C:\WebSailing\UserData\temp\" + entry.FullName;
                                                    // An entry whose resolved target leaves either base
                                                    // folder, such as "..\x.dll" resolving above
                                                    // DirectoryPath, is skipped instead of failing the
                                                    // whole install.
                                                    if (!IsPathInside(DirectoryPath, destPath)
                                                        || !IsPathInside(@"C:\WebSailing\UserData\temp", backupPath))
                                                    {
                                                        continue;
                                                    }
                                                // If the copy throws, for example when a file
                                                // already exists at backupPath, the inner catch
                                                // skips the entry and the existing file stays in
                                                // place. Missing subfolders are created first.
                                                if(System.IO.File.Exists(destPath))
                                                    {
                                                        new FileInfo(backupPath).Directory.Create();
                                                        System.IO.File.Copy(destPath,
                                                                            backupPath);
                                                    }
                                                    // Creates the target's folders so nested entries can
                                                    // extract. Overwrite is true, so an existing file is
                                                    // replaced after it has been backed up above.
                                                    new FileInfo(destPath).Directory.Create();
                                                    zip_entry.ExtractToFile(destPath, true);
                                                }
                                                catch
                                                {
                                                    // ファイルパスが被ったとき
                                                    // ファイルを飛ばして次の圧縮ファイルの解凍処理に移ります
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath, which removes "." and ".." segments, then compares
        /// prefixes ignoring case. The trailing separator stops a sibling folder from matching:
        /// with baseDir "C:\Site", the path "C:\SiteX\a.txt" fails against "C:\Site\" while
        /// "C:\Site\a\b.txt" passes. A path equal to baseDir itself also fails, because it lacks
        /// the trailing separator.
        /// </summary>
        private static bool IsPathInside(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir + "\\");
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }

}
