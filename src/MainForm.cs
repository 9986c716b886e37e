/*
 * Presents the activation window, reads launch arguments, decodes a typed license key and, if the
 * key passes its checks, hands the decoded data to a separate registration executable run with
 * elevation. The constructor builds the controls, parses the arguments into MyArguments, then
 * applies language and icon; a parse failure shows its message and closes the form once it loads.
 * Clicking activate runs format checks and then ParseLicenseKey, which uses GetAppendIndex and
 * GetRandomPrivateKey to derive the decryption key and strip helper pieces. It then runs an online
 * or skipped check and an app-type match, builds a quoted argument string and calls
 * StartProcessSafe. The flag buttons re-run ApplyLanguage, which reloads the texts and highlights
 * the active flag.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using System.Drawing;

using ObdeNix.Common.Controllers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using ObdeNix.Common.Helpers;
using ObdeNix.LicenseKey.Activation.Properties;
using ObdeNix.LicenseKey.Core;
using ObdeNixLicenseKeyCpp;

namespace ObdeNix.LicenseKey.Activation
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Base name of the registration executable, looked up in the app's base directory.
        /// StartProcessSafe receives it without the .exe suffix for its running-process check and
        /// kill, and appends .exe only for the launch path.
        /// </summary>
        private const string obdenixLicenseKeyRegeditAppName = "ObdeNix.LicenseKey.Regedit";
        private const string defaultCheckLicenseUrl = "https://app.vendor.example/api/license-key/check";
        private const string defaultActivationLicenseUrl = "https://app.vendor.example/api/license-key/activation";

        /// <summary>
        /// Original back color of the flag buttons, captured on the first SetActiveLanguage call
        /// before any highlight is applied; null until then.
        /// </summary>
        private Color? _defaultButtonBgColor;
        /// <summary>
        /// Parsed launch arguments, set once in InitializeAll and read by the later handlers; it
        /// stays null if parsing throws.
        /// </summary>
        private MyArguments myArguments;

        public MainForm(string[] args)
        {
            InitializeComponent();
            InitializeAll(args);
        }

        #region Khởi tạo chính trong form
        private void InitializeAll(string[] args)
        {
            try
            {
                // Parsing runs first because ApplyLanguage and SetAppIcon both read its result;
                // any exception here skips both of them.
                myArguments = ParseArguments(args);

                // Nạp lại giao diện theo ngôn ngữ vừa truyền vào
                ApplyLanguage(myArguments.Language);

                SetAppIcon(myArguments.AppType);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Closing is deferred to the Load event, so the form shuts as soon as
                // Application.Run loads it, and because this is the main form the program then
                // ends.
                Load += MainForm_ExitLoad;
            }
        }

        private void ApplyLanguage(LANGUAGE_ENUM lang)
        {
            // The language must be set before SetControlLanguageText, whose Find calls return
            // strings in the current language.
            StringResources.SetLanguage(lang, "ActivationLang");
            SetControlLanguageText();

            SetActiveLanguage();
        }


        private void SetAppIcon(APP_TYPE_ENUM appType)
        {
            // Only this app type changes the icon; every other type keeps the form's default.
            if (appType == APP_TYPE_ENUM.OBDENIX_LICENSE_PLATE_RECOGNITION_PC)
            {
                this.Icon = Resources.alpr_icon;
            }
        }

        private void SetControlLanguageText()
        {
            // The window title comes from the -name argument rather than the string resources, so
            // it does not change with the language.
            this.Text = myArguments.AppName;
            titleLabel.Text = StringResources.Find("DESC_1");
            descLabel.Text = StringResources.Find("DESC_2");
            activationButton.Text = StringResources.Find("ACTIVATION_BUTTON");
            closeButton.Text = StringResources.Find("CLOSE_BUTTON");
        }

        private void SetActiveLanguage()
        {
            // The default color is captured only once; a later capture would read an already
            // highlighted color back as the default.
            if (_defaultButtonBgColor == null)
            {
                _defaultButtonBgColor = this.viButton.BackColor;
            }

            // All three flags are reset before one is highlighted, so switching language clears
            // the previous highlight.
            this.viButton.BackColor = _defaultButtonBgColor.Value;
            this.enButton.BackColor = _defaultButtonBgColor.Value;
            this.jaButton.BackColor = _defaultButtonBgColor.Value;

            // The active flag reuses its hover color as a selected state; a language other than
            // these three leaves no flag highlighted.
            if (StringResources.CurLang == LANGUAGE_ENUM.VIETNAMESE)
            {
                viButton.BackColor = viButton.FlatAppearance.MouseOverBackColor;
            }
            else if (StringResources.CurLang == LANGUAGE_ENUM.ENGLISH)
            {
                enButton.BackColor = enButton.FlatAppearance.MouseOverBackColor;
            }
            else if (StringResources.CurLang == LANGUAGE_ENUM.JAPANESE)
            {
                jaButton.BackColor = jaButton.FlatAppearance.MouseOverBackColor;
            }
        }

        private void MainForm_ExitLoad(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Phân tích Arguments
        private MyArguments ParseArguments(string[] args)
        {
            // Fewer than two arguments throws, and InitializeAll then shows the message and closes
            // the form. A non-integer after -type or -lang also throws, from Int32.Parse.
            if (args == null || args.Length < 2)
            {
                throw new Exception("Vui lòng truyền app type vào arguments: ObdeNix Activation.exe -type [app type]");
            }

            MyArguments res = new MyArguments(); 

            for (int i = 0; i < args.Length; i++)
            {
                // Switches are matched trimmed and case-insensitively, while their values keep
                // their case; unknown tokens are skipped.
                string myArg = args[i].Trim().ToLower();
                if (myArg == "--app-type" || myArg == "-type")
                {
                    // Advancing i consumes the value. A switch given as the last argument ends the
                    // loop and leaves the default; for example [-lang, 2] sets Language to enum
                    // value 2.
                    if (++i == args.Length) break;
                    // The cast accepts any integer, whether or not it names a defined member.
                    res.AppType = (APP_TYPE_ENUM)Int32.Parse(args[i].Trim());
                }
                if (myArg == "--app-name" || myArg == "-name")
                {
                    if (++i == args.Length) break;
                    res.AppName = args[i].Trim();
                }
                else if (myArg == "--language" || myArg == "-lang")
                {
                    if (++i == args.Length) break;
                    res.Language = (LANGUAGE_ENUM)Int32.Parse(args[i].Trim());
                }
                else if (myArg == "--process-name")
                {
                    if (++i == args.Length) break;
                    res.ProcessName = args[i].Trim();
                }
            }

            return res;
        }
        #endregion

        #region Xử lý sự kiện các nút bấm
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Log(string msg)
        {
            MessageBox.Show(msg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);            
        }

        //Regedit.exe project start
        private void activationButton_Click(object sender, EventArgs e)
        {
            // The checks run in this order: empty key, allowed characters, registration executable
            // present, key decode, online or skipped check, app type. Each failure shows a message
            // and returns.
            string licenseKey = licenseKeyTextBox.Text.Trim();
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                MessageBox.Show(StringResources.Find("PLEASE_ENTER_KEY"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Only ASCII letters, digits and dashes pass; ParseLicenseKey splits the key into
            // pieces on the dashes.
            if (!Regex.IsMatch(licenseKey, "^[A-Za-z0-9-]+$"))
            {
                MessageBox.Show(StringResources.Find("LICENSE_KEY_INVALID"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string workingPath = AppDomain.CurrentDomain.BaseDirectory;
            if (!File.Exists(Path.Combine(workingPath, obdenixLicenseKeyRegeditAppName + ".exe")))
            {
                MessageBox.Show(StringResources.Find("NOT_FOUND_REGEDIT_APP"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string licenseKeyInfo = ParseLicenseKey(licenseKey);
            // Null means the key failed to decode, and ParseLicenseKey has already shown the
            // message.
            if (licenseKeyInfo == null) return;

            RegeditLicenseKeyInfo regeditLicenseKeyInfo = new LicenseKeyCore().ConvertLicenseKeyInfoToRegeditLicenseKeyInfo(licenseKeyInfo);
            // Keys with this feature flag skip the online check and later pass "n" as the
            // activation API instead of the default URL.
            bool isALPRTabletActivation = regeditLicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.ALPR_FEATURE_MYNUMBER_CARD);
            if (!isALPRTabletActivation && !CheckLicenseKey(licenseKey))
            {
                MessageBox.Show(StringResources.Find("NOT_FOUND_KEY"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A valid key for another app type is reported with the same not-found message as an
            // unknown key.
            if (regeditLicenseKeyInfo.LicenseKeyInfo.AppType != myArguments.AppType)
            {
                MessageBox.Show(StringResources.Find("NOT_FOUND_KEY"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The decoded info is re-serialized from the converted object before it is passed on
            // with --data.
            licenseKeyInfo = new LicenseKeyCore().ConvertRegeditLicenseInfoToStringFormat(regeditLicenseKeyInfo);

            // Each string value goes through QuoteArgument so that spaces and quotes stay within a
            // single argument. --language is sent as the enum's integer, so the child receives the
            // language currently selected here.
            string argsString = $"--app-name {QuoteArgument(myArguments.AppType.ToString())} --license-key {QuoteArgument(licenseKey)} --data {QuoteArgument(licenseKeyInfo)} --activation-api {QuoteArgument(isALPRTabletActivation ? "n" : defaultActivationLicenseUrl)} --language {(int)StringResources.CurLang} --main-process-name {QuoteArgument(myArguments.ProcessName)} --process-name {QuoteArgument(ProcessHelper.GetCurrentProcessName())}";

            try
            {
                // Any running instance is killed first, and the new one is started elevated.
                StartProcessSafe(obdenixLicenseKeyRegeditAppName, workingPath, argsString, true, true, true);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // The Win32 codes only change the text of the message; every error ends in an
                // error box and the form stays open.
                if (ex.NativeErrorCode == 1223)
                    Log("UAC user cancel (1223): " + ex.Message);
                else if (ex.NativeErrorCode == 740)
                    Log("Required admin (740): " + ex.Message);
                else
                    Log($"Win32Exception ({ex.NativeErrorCode}): {ex.Message}");
            }
            catch (FileNotFoundException ex)
            {
                Log("File not found: " + ex.FileName);
            }
            catch (Exception ex)
            {
                Log("Error: " + ex);
            }
        }

        /// <summary>
        /// Wraps a value in double quotes by the Windows command-line rules: backslashes count
        /// literally unless they precede a quote, in which case they are doubled and the quote is
        /// escaped. For example, a\"b becomes "a\\\"b", C:\dir\ becomes "C:\dir\\", and null
        /// becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null) value = string.Empty;
            StringBuilder sb = new StringBuilder("\"");
            // Backslashes are held back until the next character shows whether they precede a
            // quote.
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                    sb.Append('\\', backslashes * 2 + 1);
                else
                    sb.Append('\\', backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so that the closing quote is not escaped.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Starts workingPath\processName. If an instance is already running, the method returns
        /// without starting anything unless killIfAppExist is set, in which case it kills that
        /// instance first. With runAsAdmin it always goes through the shell with the runas verb and
        /// ignores useShellExecute.
        /// </summary>
        public static void StartProcessSafe(
            string processName,
            string workingPath,
            string argStr,
            bool killIfAppExist = false,
            bool runAsAdmin = false,
            bool useShellExecute = false)
        {
            // Nếu đang chạy
            if (ProcessHelper.IsProcessRunning(processName))
            {
                if (!killIfAppExist)
                    return;

                ProcessHelper.KillProcess(processName);
                // A fixed pause gives the killed process time to exit before its executable is
                // started again.
                Thread.Sleep(2000);
            }

            // Thêm .exe nếu thiếu
            if (!processName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                processName += ".exe";

            string fullPath = Path.Combine(workingPath, processName);
            Process process = new Process();
            if (runAsAdmin)
            {
                // Xóa Zone.Identifier nếu có

                try
                {
                    // Removes the Zone.Identifier alternate data stream that Windows uses to mark
                    // downloaded files; any failure is ignored so it never blocks the launch.
                    string zoneFile = fullPath + ":Zone.Identifier";
                    if (File.Exists(zoneFile))
                        File.Delete(zoneFile);
                }
                catch { }

                // Chạy trực tiếp với quyền admin
                process.StartInfo.FileName = fullPath;
                process.StartInfo.Arguments = argStr;
                process.StartInfo.WorkingDirectory = workingPath;
                // The runas verb only takes effect through the shell, so UseShellExecute must be
                // true here; a declined elevation prompt surfaces as a Win32Exception in the
                // caller.
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.Verb = "runas";
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                return;
            }


            process.StartInfo.FileName = fullPath;
            process.StartInfo.WorkingDirectory = workingPath;
            process.StartInfo.Arguments = argStr;
            process.StartInfo.UseShellExecute = useShellExecute;
            process.StartInfo.RedirectStandardOutput = false;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
        }

        /// <summary>
        /// Decodes a typed key. GetAppendIndex uses the first character to choose a dash-separated
        /// piece, and that piece with the last piece yields a key suffix. Both pieces are dropped,
        /// and the rest is read as hex, turned into UTF-8 text and decrypted. Returns null after
        /// showing a message on any failure.
        /// </summary>
        private string ParseLicenseKey(string licenseKey)
        {
            string generatePrivateKey = GetRandomPrivateKey(licenseKey, out int index);
            if (generatePrivateKey == null)
            {
                MessageBox.Show(StringResources.Find("LICENSE_KEY_INVALID"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            // The decryption key is the uppercased default key followed by the suffix derived from
            // the typed key itself.
            string realPrivateKey = new Const().GetDefaultLicensePrivateKey().ToUpper() + generatePrivateKey;
            string[] keyPieces = licenseKey.Split('-');
            licenseKey = string.Empty;
            // The loop stops before the last piece, so the piece at index and the last piece are
            // both left out. For example, 3A-B-C-D-EF with index 3 keeps 3A-B-C.
            for (int i = 0; i < keyPieces.Length - 1; i++)
                if (i != index)
                    licenseKey += keyPieces[i] + "-";
            // Drops the trailing dash.
            licenseKey = licenseKey.Substring(0, licenseKey.Length - 1);

            byte[] bytes;
            try
            {
                // ConvertHexToBytes removes the dashes, so the kept pieces form one continuous hex
                // string.
                bytes = ConvertHexToBytes(licenseKey);
            }
            catch (FormatException)
            {
                MessageBox.Show(StringResources.Find("LICENSE_KEY_INVALID"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            // The decoded bytes are read as UTF-8 text and then decrypted; a null result is
            // treated as a failure.
            licenseKey = Encoding.UTF8.GetString(bytes);
            licenseKey = ObdeNix.Common.Base.Crypt.Decrypt(licenseKey, realPrivateKey);

            if (licenseKey == null)
            {
                MessageBox.Show(StringResources.Find("LICENSE_KEY_INVALID"), StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            return licenseKey;
        }

        /// <summary>
        /// Parses pairs of hex digits after removing the dashes; an odd trailing digit is ignored,
        /// and a non-hex pair throws FormatException, which ParseLicenseKey catches. For example,
        /// 4A-6B gives the bytes 0x4A and 0x6B.
        /// </summary>
        private byte[] ConvertHexToBytes(string hex)
        {
            hex = hex.Replace("-", "");
            byte[] ret = new byte[hex.Length / 2];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return ret;
        }

        /// <summary>
        /// Builds the key suffix from the piece at the index chosen by the key's first character
        /// and from the last piece; any index or length error is caught and returns null.
        /// </summary>
        private string GetRandomPrivateKey(string licenseKey, out int index)
        {
            // This runs outside the try; the caller has already rejected empty keys, so
            // licenseKey[0] exists.
            index = GetAppendIndex(licenseKey[0].ToString());

            try
            {
                string[] keyParts = licenseKey.Split('-');
                string privateKey = keyParts[index];
                string indexKeyString = keyParts[keyParts.Length - 1];

                string[] privateKeyArray = { "1", "5", "3", "6", "8", "0", "2", "9", "7" };
                // The first character of the chosen piece is replaced by its position in the first
                // table; a character not in the table stays as it is.
                string firstChar = privateKey[0].ToString();
                for (int i = 0; i < privateKeyArray.Length; i++)
                {
                    if (firstChar.Equals(privateKeyArray[i]))
                    {
                        firstChar = i.ToString();
                        break;
                    }
                }
                privateKey = firstChar + privateKey.Substring(1);

                string[] indexKeyStringArray = { "E", "C", "A", "B", "F", "D", "H", "J", "K" };
                // The second character of the last piece is mapped through the second table in the
                // same way and placed before that piece's first character; the rest of the last
                // piece is unused.
                string secondChar = indexKeyString[1].ToString();
                for (int i = 0; i < indexKeyStringArray.Length; i++)
                {
                    if (secondChar.Equals(indexKeyStringArray[i]))
                    {
                        secondChar = i.ToString();
                        break;
                    }
                }
                indexKeyString = secondChar + indexKeyString.Substring(0, 1);

                return privateKey + indexKeyString;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the key's first character to a piece index: digits 1 to 8 map to themselves, 0 to
        /// 1, 9 to 6, A to 5, B to 1 and any other character to 3. The letter match is
        /// case-sensitive, so a lowercase a gives 3.
        /// </summary>
        private int GetAppendIndex(string character)
        {
            int index = 3; //3 là default
            try
            {
                index = Int32.Parse(character);
            }
            catch
            {
                if (character.Equals("A"))
                    return 5;
                if (character.Equals("B"))
                    return 1;
                return index;
            }

            if (index == 0)
                return 1;
            if (index > 8)
                return 6;
            return index;
        }

        private bool CheckLicenseKey(string licenseKey)
        {
            // Posts the raw key to the check URL and returns true only when the reply's Result
            // equals SUCCESS; the window waits for the reply.
            return HttpController.SendPostRequest(defaultCheckLicenseUrl, new { LicenseKey = licenseKey }).Result == RESULT_ENUM.SUCCESS;
        }

        private void enButton_Click(object sender, EventArgs e)
        {
            ApplyLanguage(LANGUAGE_ENUM.ENGLISH);
        }

        private void viButton_Click(object sender, EventArgs e)
        {
            ApplyLanguage(LANGUAGE_ENUM.VIETNAMESE);
        }

        private void jaButton_Click(object sender, EventArgs e)
        {
            ApplyLanguage(LANGUAGE_ENUM.JAPANESE);
        }
        #endregion
    }
}
