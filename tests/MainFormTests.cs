/*
 * Drives MainForm in-process through Windows Forms and reflection. Open builds and shows the form
 * from command-line style arguments, Get reads its private control fields by name, and Messages
 * records and closes each MessageBoxForm an action raises. Activate combines them: it types a key,
 * can move the Regedit program aside, and clicks activation. The tests check the title, language
 * texts and flag highlighting, the ways the window closes, the key refusals, and LicenseKeyCore's
 * JSON round trip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObdeNix.LicenseKey.Core;
using Xunit;

namespace ObdeNix.LicenseKey.Activation.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Used for MainForm's control fields, MessageBoxForm's msgbox_text and Form's protected
        /// ProcessDialogKey.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Activate renames this file so the form finds no activation program at this path.
        /// </summary>
        private static readonly string RegeditPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObdeNix.LicenseKey.Regedit.exe");

        private static MainForm Open(params string[] args)
        {
            MainForm form = new MainForm(args);
            form.Show();
            // Runs pending window messages so the shown form settles before the test reads its
            // controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with a
        /// NullReferenceException.
        /// </summary>
        private static T Get<T>(MainForm form, string name) => (T)typeof(MainForm).GetField(name, Private).GetValue(form);

        // Chạy action, đóng và trả về "tiêu đề|nội dung" của từng MessageBox mà nó hiện ra
        private static string[] Messages(Action action)
        {
            List<string> shown = new List<string>();
            // This Windows Forms timer ticks on the test's own thread, so it can only fire while
            // action is pumping messages, for example while a box is open; without it an open box
            // would block the test.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray copies OpenForms first because closing a box removes it from that
                    // collection mid-loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray().Where(f => f.GetType().Name == "MessageBoxForm"))
                    {
                        // Each entry reads caption, bar, text, e.g. "Information|The activation
                        // key is invalid!".
                        shown.Add(box.Text + "|" + box.GetType().GetField("msgbox_text", Private).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown.ToArray();
        }

        private static string[] Activate(string key, bool withRegedit)
        {
            // "-lang 1" is ENGLISH in LANGUAGE_ENUM, so the expected messages are English.
            MainForm form = Open("-type", "1", "-lang", "1");
            Get<TextBox>(form, "licenseKeyTextBox").Text = key;
            // The finally block moves the file back even when the click or Messages throws.
            if (!withRegedit) File.Move(RegeditPath, RegeditPath + ".aside");
            try
            {
                return Messages(() => Get<Button>(form, "activationButton").PerformClick());
            }
            finally
            {
                if (!withRegedit) File.Move(RegeditPath + ".aside", RegeditPath);
                form.Close();
            }
        }

        [Fact]
        public void StartOpensWindowWithTitleLanguageAndIcon()
        {
            // Language 2 is JAPANESE, so the label is Japanese and jaButton carries the LightGray
            // highlight.
            MainForm form = Open("-type", "1", "-name", "Demo App", "-lang", "2", "--process-name", "demo");
            Assert.Equal("Demo App", form.Text);
            Assert.Equal("ソフトウェアを使用するにはアクティベーションキーを入力してください", Get<Label>(form, "titleLabel").Text);
            Assert.Equal(Color.LightGray, Get<Button>(form, "jaButton").BackColor);
            Assert.Equal(32, form.Icon.Width);
            form.Close();
        }

        [Theory]
        [InlineData(new[] { "-type" }, "Vui lòng truyền app type")]
        [InlineData(new[] { "-type", "abc" }, "format")]
        public void StartWithBadArgumentsShowsErrorThenCloses(string[] args, string message)
        {
            MainForm form = null;
            // The error box appears during construction, and Assert.Single requires exactly one.
            // With no value after "-type" the text is Vietnamese, as no language was set.
            Assert.Contains(message, Assert.Single(Messages(() => form = new MainForm(args))));
            // The form closes itself once shown, and DoEvents lets that happen before the disposal
            // check.
            form.Show();
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void FlagButtonsSwitchEveryTextAndHighlight()
        {
            MainForm form = Open("-type", "1", "-lang", "1");
            Get<Button>(form, "viButton").PerformClick();
            Assert.Equal("Nhập mã kích hoạt để sử dụng phần mềm", Get<Label>(form, "titleLabel").Text);
            Assert.Equal("Kích hoạt", Get<Button>(form, "activationButton").Text);
            Assert.Equal(Color.LightGray, Get<Button>(form, "viButton").BackColor);
            Assert.NotEqual(Color.LightGray, Get<Button>(form, "enButton").BackColor);
            Get<Button>(form, "enButton").PerformClick();
            Assert.Equal("Close", Get<Button>(form, "closeButton").Text);
            Assert.NotEqual(Color.LightGray, Get<Button>(form, "viButton").BackColor);
            form.Close();
        }

        [Fact]
        public void CloseButtonAndEscCloseTheWindow()
        {
            MainForm form = Open("-type", "1");
            Get<Button>(form, "closeButton").PerformClick();
            Assert.True(form.IsDisposed);
            form = Open("-type", "1");
            // Invoking the protected method simulates pressing Escape without real keyboard input.
            typeof(Form).GetMethod("ProcessDialogKey", Private).Invoke(form, new object[] { Keys.Escape });
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ActivateRefusesKeyThatDoesNotDecrypt()
        {
            // A key in dashed groups still fails when it does not decrypt.
            Assert.Equal(new[] { "Information|The activation key is invalid!" }, Activate("1A2B-3C4D-5E6F-7A8B-9C0D-AE", true));
        }

        /// <summary>
        /// Cases in order: blank input, an underscore separator, a missing activation program, a
        /// single group, and a group with non-hex letters.
        /// </summary>
        [Theory]
        [InlineData("  ", true, "Please enter the activation key!")]
        [InlineData("1A2B_3C4D", true, "The activation key is invalid!")]
        [InlineData("1A2B-3C4D-AE", false, "The activation program ObdeNix.LicenseKey.Regedit.exe was not found!")]
        [InlineData("1A2B", true, "The activation key is invalid!")]
        [InlineData("2ZZ-3C4D-5E6F-AE", true, "The activation key is invalid!")]
        public void ActivateRefusals(string key, bool withRegedit, string message)
        {
            Assert.Equal(new[] { "Information|" + message }, Activate(key, withRegedit));
        }

        [Fact]
        public void LicenseKeyCoreReadsAppTypeAndFeatures()
        {
            LicenseKeyCore core = new LicenseKeyCore();
            // AppType 1 maps to OBDENIX_LICENSE_PLATE_RECOGNITION_PC and [1] to
            // ALPR_FEATURE_MYNUMBER_CARD.
            RegeditLicenseKeyInfo info = core.ConvertLicenseKeyInfoToRegeditLicenseKeyInfo("{\"AppType\":1,\"ALPRFeatureSupports\":[1]}");
            Assert.True(info.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.ALPR_FEATURE_MYNUMBER_CARD));
            // Without ALPRFeatureSupports the default empty array makes the check false.
            Assert.False(core.ConvertLicenseKeyInfoToRegeditLicenseKeyInfo("{\"AppType\":1}").LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.ALPR_FEATURE_MYNUMBER_CARD));
            Assert.Equal(ObdeNix.Common.Base.APP_TYPE_ENUM.OBDENIX_LICENSE_PLATE_RECOGNITION_PC, info.LicenseKeyInfo.AppType);
            // Enums serialize as numbers, and the info sits under the wrapper's property name.
            Assert.Equal("{\"LicenseKeyInfo\":{\"AppType\":1,\"ALPRFeatureSupports\":[1]}}", core.ConvertRegeditLicenseInfoToStringFormat(info));
        }
    }
}
