/*
 * Exercises the options form end to end through its named controls and the saved user settings.
 * The constructor deletes every user.config under the local application data folder and reloads,
 * so each test starts from default values, and Dispose disposes any forms still open. Store saves
 * a full set of values, Open shows a new form, and Get finds a control by name anywhere in the
 * form. Answering clicks through modal forms by polling from a timer while the blocking action
 * runs. Tests reload the settings afterwards to check what the form actually saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using go1984.Properties;

namespace go1984.Tests {
    // Drives the real OptionsForm against the real user settings; run with HOME pointed at a
    // temporary folder, as the README's test command does.
    public class OptionsFormTests : IDisposable {
        /// <summary>
        /// The reload matters because Settings.Default keeps values it has already read; without
        /// it, a previous test's values would carry over.
        /// </summary>
        public OptionsFormTests() {
            foreach(string file in SettingsFiles()) {
                File.Delete(file);
            }
            Settings.Default.Reload();
        }

        public void Dispose() {
            // The open forms are copied first, because disposing a form removes it from
            // Application.OpenForms while it is being enumerated.
            foreach(Form form in new List<Form>(OpenForms())) {
                form.Dispose();
            }
        }

        private static string[] SettingsFiles() {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The search is recursive because the settings files sit in subfolders. A missing
            // folder yields an empty array instead of a DirectoryNotFoundException.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "user.config", SearchOption.AllDirectories) : new string[0];
        }

        /// <summary>
        /// Application.OpenForms is non-generic, so this adapts it for use with List&lt;Form&gt;.
        /// </summary>
        private static IEnumerable<Form> OpenForms() {
            foreach(Form form in Application.OpenForms) {
                yield return form;
            }
        }

        /// <summary>
        /// Only host, quality, mode and size vary per test. The other values are fixed, and tests
        /// compare against them, such as /pictures in the browse test.
        /// </summary>
        private static void Store(string host, bool qualityHigh, bool modeLive, int imageSize) {
            Settings.Default.Host = host;
            Settings.Default.Port = "8080";
            Settings.Default.Username = "user";
            Settings.Default.Password = "secret";
            Settings.Default.Path = "/pictures";
            Settings.Default.ImageQualityHigh = qualityHigh;
            Settings.Default.ModeLive = modeLive;
            Settings.Default.ImageSize = imageSize;
            Settings.Default.Save();
        }

        private static OptionsForm Open() {
            OptionsForm form = new OptionsForm();
            // Show, not ShowDialog, returns at once so the test can keep driving the form on the
            // same thread.
            form.Show();
            return form;
        }

        private static T Get<T>(Form form, string name) where T : Control {
            // The search includes nested containers. Indexing [0] throws when no control has that
            // name, which fails the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        // Runs the action and answers every modal dialog it opens with the given result;
        // returns the dialogs' captions.
        private static List<string> Answering(DialogResult answer, Action action) {
            List<string> captions = new List<string>();
            using(Timer timer = new Timer()) {
                timer.Interval = 100;
                // The timer ticks only while the action pumps messages, as a modal loop does.
                // Setting DialogResult on a modal form ends that loop and returns from the blocked
                // call.
                timer.Tick += delegate {
                    foreach(Form form in new List<Form>(OpenForms())) {
                        if(form.Modal) {
                            captions.Add(form.Text);
                            form.DialogResult = answer;
                        }
                    }
                };
                // The timer is started before the action because the action does not return until
                // its dialogs close.
                timer.Start();
                action();
            }
            return captions;
        }

        [Fact]
        public void OpeningShowsTheStoredSettings() {
            // Quality false, mode false and size 2 should select the low quality, motion and
            // middle buttons, with Apply disabled since nothing is edited.
            Store("localhost", false, false, 2);
            OptionsForm form = Open();
            Assert.Equal("localhost", Get<TextBox>(form, "HostTextBox").Text);
            Assert.Equal("8080", Get<TextBox>(form, "PortTextBox").Text);
            Assert.Equal("user", Get<TextBox>(form, "UsernametextBox").Text);
            Assert.Equal("secret", Get<TextBox>(form, "PasswordtextBox").Text);
            Assert.Equal("/pictures", Get<TextBox>(form, "PathTextBox").Text);
            Assert.True(Get<RadioButton>(form, "LowQualityRadioButton").Checked);
            Assert.False(Get<RadioButton>(form, "HighQualityRadioButton").Checked);
            Assert.True(Get<RadioButton>(form, "MotionRadioButton").Checked);
            Assert.False(Get<RadioButton>(form, "LiveRadioButton").Checked);
            Assert.True(Get<RadioButton>(form, "MiddleradioButton").Checked);
            Assert.False(Get<Button>(form, "applyButton").Enabled);
        }

        [Fact]
        public void ApplyFollowsEditsAndSavesWithoutClosing() {
            OptionsForm form = Open();
            Button apply = Get<Button>(form, "applyButton");
            TextBox host = Get<TextBox>(form, "HostTextBox");
            Assert.False(apply.Enabled);
            host.Text = "camera";
            Assert.True(apply.Enabled);
            // Restoring the stored empty default should disable Apply again, so it follows
            // differences from the saved values, not mere edits.
            host.Text = "";
            Assert.False(apply.Enabled);
            host.Text = "camera";
            apply.PerformClick();
            Assert.False(apply.Enabled);
            // Apply saves but leaves the form open, unlike OK below.
            Assert.False(form.IsDisposed);
            Settings.Default.Reload();
            Assert.Equal("camera", Settings.Default.Host);
        }

        [Fact]
        public void OkSavesAndCloses() {
            Store("localhost", true, true, 0);
            OptionsForm form = Open();
            Get<TextBox>(form, "PortTextBox").Text = "9000";
            // Both choices flip from the stored true values to false.
            Get<RadioButton>(form, "MotionRadioButton").Checked = true;
            Get<RadioButton>(form, "LowQualityRadioButton").Checked = true;
            Get<Button>(form, "okButton").PerformClick();
            Assert.True(form.IsDisposed);
            Settings.Default.Reload();
            Assert.Equal("9000", Settings.Default.Port);
            Assert.False(Settings.Default.ModeLive);
            Assert.False(Settings.Default.ImageQualityHigh);
        }

        [Fact]
        public void CancelClosesAndSavesNothing() {
            Store("localhost", true, true, 0);
            OptionsForm form = Open();
            Get<TextBox>(form, "HostTextBox").Text = "camera";
            Get<Button>(form, "cancelButton").PerformClick();
            Assert.True(form.IsDisposed);
            Settings.Default.Reload();
            Assert.Equal("localhost", Settings.Default.Host);
        }

        [Theory]
        [InlineData(0, "DefaultradioButton")]
        [InlineData(1, "SmallradioButton")]
        [InlineData(2, "MiddleradioButton")]
        [InlineData(3, "BigradioButton")]
        public void SizeCodesMapToTheirButtons(int code, string button) {
            // (code + 1) % 4 first stores a different valid code, e.g. code 3 stores 0, so the
            // click must really change ImageSize.
            Store("localhost", true, true, (code + 1) % 4);
            OptionsForm form = Open();
            Get<RadioButton>(form, button).Checked = true;
            Get<Button>(form, "applyButton").PerformClick();
            Settings.Default.Reload();
            Assert.Equal(code, Settings.Default.ImageSize);
            form.Close();
            // Reopening checks the load direction: only the saved code's button may be checked.
            // The loop casts every group member to RadioButton, so any other control would throw.
            form = Open();
            foreach(RadioButton size in Get<GroupBox>(form, "ImageSizeGroupBox").Controls) {
                Assert.Equal(size.Name == button, size.Checked);
            }
        }

        [Fact]
        public void UnknownSizeCodeClearsTheButtonsAndIsKept() {
            // 7 lies outside 0 to 3, so no size button matches. Saving another edit should still
            // keep 7.
            Store("localhost", true, true, 7);
            OptionsForm form = Open();
            foreach(RadioButton size in Get<GroupBox>(form, "ImageSizeGroupBox").Controls) {
                Assert.False(size.Checked);
            }
            Get<TextBox>(form, "HostTextBox").Text = "camera";
            Get<Button>(form, "applyButton").PerformClick();
            Settings.Default.Reload();
            Assert.Equal("camera", Settings.Default.Host);
            Assert.Equal(7, Settings.Default.ImageSize);
        }

        [Fact]
        public void DamagedSettingsAreReportedAndOkStillCloses() {
            Store("localhost", true, true, 0);
            // Replacing the saved file with non-XML text makes both the load on opening and the
            // save on OK fail. Each failure is expected to show one dialog.
            File.WriteAllText(SettingsFiles()[0], "not a settings file");
            Settings.Default.Reload();
            OptionsForm form = null;
            List<string> captions = Answering(DialogResult.OK, delegate { form = Open(); });
            Assert.Equal(new[] { "" }, captions);
            captions = Answering(DialogResult.OK, delegate { Get<Button>(form, "okButton").PerformClick(); });
            Assert.Equal(new[] { "Failed to Save Settings" }, captions);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void BrowseFillsThePathOnlyWhenAccepted() {
            Store("localhost", true, true, 0);
            OptionsForm form = Open();
            string folder = Path.GetTempPath();
            // Reflection reaches the private dialog field so its starting folder can be set before
            // the click.
            FolderBrowserDialog browser = (FolderBrowserDialog)typeof(OptionsForm)
                .GetField("backgroundImageFolderBrowser", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            browser.SelectedPath = folder;
            Button browse = Get<Button>(form, "browseButton");
            // Cancelling must leave the stored path. Accepting copies the selected folder into the
            // path box and counts as an edit that enables Apply.
            Answering(DialogResult.Cancel, browse.PerformClick);
            Assert.Equal("/pictures", Get<TextBox>(form, "PathTextBox").Text);
            Answering(DialogResult.OK, browse.PerformClick);
            Assert.Equal(folder, Get<TextBox>(form, "PathTextBox").Text);
            Assert.True(Get<Button>(form, "applyButton").Enabled);
        }
    }
}
