/*
 * Runs the options dialog for the app's user settings: host, port, folder path, username,
 * password, image quality, live or motion mode, and an image size code from 0 to 3. The
 * constructor copies the stored values from Settings.Default into the controls. Every text-change
 * and radio-button handler then calls UpdateApply, which enables Apply only while some control
 * differs from the stored value. ApplyChanges writes the controls back and saves them. OK applies
 * and then closes the form. Apply saves and disables itself. Cancel closes without writing
 * anything.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace go1984 {
    internal class OptionsForm : Form {
        private System.ComponentModel.IContainer components;
        private Button applyButton;
        private Button cancelButton;
        private Button okButton;
        private OpenFileDialog backgroundImageOpenFileDialog;
        private GroupBox serverGroupBox;
        private TextBox HostTextBox;
        private GroupBox ModeGroupBox;
        private Label HostLabel;
        /// <summary>
        /// Folder picker rooted at the user's Pictures folder; browseButton_Click copies the chosen
        /// folder into PathTextBox.
        /// </summary>
        private FolderBrowserDialog backgroundImageFolderBrowser;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label PortLabel;
        private TextBox PortTextBox;
        private Label PasswordLabel;
        private Label UsernameLabel;
        private TextBox PasswordtextBox;
        private TextBox UsernametextBox;
        private RadioButton MotionRadioButton;
        private RadioButton LiveRadioButton;
        private TextBox PathTextBox;
        private Label PathImageLabel;
        private GroupBox QualityGroupBox;
        private RadioButton LowQualityRadioButton;
        private RadioButton HighQualityRadioButton;
        private GroupBox ImageSizeGroupBox;
        private RadioButton SmallradioButton;
        private RadioButton DefaultradioButton;
        private RadioButton BigradioButton;
        private RadioButton MiddleradioButton;
        private Button browseButton;
        /// <summary>
        /// Disposes the designer container only on explicit disposal, not during finalization; the
        /// base call then tears down the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components!=null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the control tree with layout suspended, so that the sizes, positions and texts
        /// loaded from resources by each control's name are laid out once at the end. Live, High
        /// quality and Default size start checked before their CheckedChanged handlers are
        /// attached, so these defaults do not call UpdateApply.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.serverGroupBox = new System.Windows.Forms.GroupBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.PathTextBox = new System.Windows.Forms.TextBox();
            this.PathImageLabel = new System.Windows.Forms.Label();
            this.PasswordtextBox = new System.Windows.Forms.TextBox();
            this.UsernametextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.UsernameLabel = new System.Windows.Forms.Label();
            this.PortLabel = new System.Windows.Forms.Label();
            this.PortTextBox = new System.Windows.Forms.TextBox();
            this.HostLabel = new System.Windows.Forms.Label();
            this.HostTextBox = new System.Windows.Forms.TextBox();
            this.ModeGroupBox = new System.Windows.Forms.GroupBox();
            this.MotionRadioButton = new System.Windows.Forms.RadioButton();
            this.LiveRadioButton = new System.Windows.Forms.RadioButton();
            this.backgroundImageOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.backgroundImageFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.QualityGroupBox = new System.Windows.Forms.GroupBox();
            this.LowQualityRadioButton = new System.Windows.Forms.RadioButton();
            this.HighQualityRadioButton = new System.Windows.Forms.RadioButton();
            this.ImageSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.SmallradioButton = new System.Windows.Forms.RadioButton();
            this.DefaultradioButton = new System.Windows.Forms.RadioButton();
            this.BigradioButton = new System.Windows.Forms.RadioButton();
            this.MiddleradioButton = new System.Windows.Forms.RadioButton();
            this.serverGroupBox.SuspendLayout();
            this.ModeGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.QualityGroupBox.SuspendLayout();
            this.ImageSizeGroupBox.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.okButton,"okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click+=new System.EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.cancelButton,"cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click+=new System.EventHandler(this.btnCancel_Click);
            resources.ApplyResources(this.applyButton,"applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.Click+=new System.EventHandler(this.btnApply_Click);
            this.serverGroupBox.Controls.Add(this.browseButton);
            this.serverGroupBox.Controls.Add(this.PathTextBox);
            this.serverGroupBox.Controls.Add(this.PathImageLabel);
            this.serverGroupBox.Controls.Add(this.PasswordtextBox);
            this.serverGroupBox.Controls.Add(this.UsernametextBox);
            this.serverGroupBox.Controls.Add(this.PasswordLabel);
            this.serverGroupBox.Controls.Add(this.UsernameLabel);
            this.serverGroupBox.Controls.Add(this.PortLabel);
            this.serverGroupBox.Controls.Add(this.PortTextBox);
            this.serverGroupBox.Controls.Add(this.HostLabel);
            this.serverGroupBox.Controls.Add(this.HostTextBox);
            resources.ApplyResources(this.serverGroupBox, "serverGroupBox");
            this.serverGroupBox.Name = "serverGroupBox";
            this.serverGroupBox.TabStop = false;
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.Click+=new System.EventHandler(this.browseButton_Click);
            resources.ApplyResources(this.PathTextBox, "PathTextBox");
            this.PathTextBox.Name = "PathTextBox";
            this.PathTextBox.TextChanged+=new System.EventHandler(this.PathTextBox_TextChanged);
            resources.ApplyResources(this.PathImageLabel, "PathImageLabel");
            this.PathImageLabel.Name = "PathImageLabel";
            resources.ApplyResources(this.PasswordtextBox, "PasswordtextBox");
            this.PasswordtextBox.Name = "PasswordtextBox";
            this.PasswordtextBox.UseSystemPasswordChar = true;
            this.PasswordtextBox.TextChanged+=new System.EventHandler(this.PasswordtextBox_TextChanged);
            resources.ApplyResources(this.UsernametextBox, "UsernametextBox");
            this.UsernametextBox.Name = "UsernametextBox";
            this.UsernametextBox.TextChanged+=new System.EventHandler(this.UsernametextBox_TextChanged);
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.Name = "PasswordLabel";
            resources.ApplyResources(this.UsernameLabel, "UsernameLabel");
            this.UsernameLabel.Name = "UsernameLabel";
            resources.ApplyResources(this.PortLabel, "PortLabel");
            this.PortLabel.Name = "PortLabel";
            resources.ApplyResources(this.PortTextBox, "PortTextBox");
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.TextChanged+=new System.EventHandler(this.PortTextBox_TextChanged);
            resources.ApplyResources(this.HostLabel, "HostLabel");
            this.HostLabel.Name = "HostLabel";
            resources.ApplyResources(this.HostTextBox, "HostTextBox");
            this.HostTextBox.Name = "HostTextBox";
            this.HostTextBox.TextChanged+=new System.EventHandler(this.HostTextBox_TextChanged);
            this.ModeGroupBox.Controls.Add(this.MotionRadioButton);
            this.ModeGroupBox.Controls.Add(this.LiveRadioButton);
            resources.ApplyResources(this.ModeGroupBox, "ModeGroupBox");
            this.ModeGroupBox.Name = "ModeGroupBox";
            this.ModeGroupBox.TabStop = false;
            resources.ApplyResources(this.MotionRadioButton, "MotionRadioButton");
            this.MotionRadioButton.Name = "MotionRadioButton";
            this.MotionRadioButton.UseVisualStyleBackColor = true;
            this.MotionRadioButton.CheckedChanged+=new System.EventHandler(this.MotionRadioButton_CheckedChanged);
            resources.ApplyResources(this.LiveRadioButton, "LiveRadioButton");
            this.LiveRadioButton.Checked = true;
            this.LiveRadioButton.Name = "LiveRadioButton";
            this.LiveRadioButton.TabStop = true;
            this.LiveRadioButton.UseVisualStyleBackColor = true;
            this.LiveRadioButton.CheckedChanged+=new System.EventHandler(this.LiveRadioButton_CheckedChanged);
            this.backgroundImageFolderBrowser.RootFolder = System.Environment.SpecialFolder.MyPictures;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ModeGroupBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.serverGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.QualityGroupBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ImageSizeGroupBox, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.applyButton, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cancelButton, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.okButton, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.QualityGroupBox.Controls.Add(this.LowQualityRadioButton);
            this.QualityGroupBox.Controls.Add(this.HighQualityRadioButton);
            resources.ApplyResources(this.QualityGroupBox, "QualityGroupBox");
            this.QualityGroupBox.Name = "QualityGroupBox";
            this.QualityGroupBox.TabStop = false;
            resources.ApplyResources(this.LowQualityRadioButton, "LowQualityRadioButton");
            this.LowQualityRadioButton.Name = "LowQualityRadioButton";
            this.LowQualityRadioButton.UseVisualStyleBackColor = true;
            this.LowQualityRadioButton.CheckedChanged+=new System.EventHandler(this.LowQualityRadioButton_CheckedChanged);
            resources.ApplyResources(this.HighQualityRadioButton, "HighQualityRadioButton");
            this.HighQualityRadioButton.Checked = true;
            this.HighQualityRadioButton.Name = "HighQualityRadioButton";
            this.HighQualityRadioButton.TabStop = true;
            this.HighQualityRadioButton.UseVisualStyleBackColor = true;
            this.HighQualityRadioButton.CheckedChanged+=new System.EventHandler(this.HighQualityRadioButton_CheckedChanged);
            this.ImageSizeGroupBox.Controls.Add(this.SmallradioButton);
            this.ImageSizeGroupBox.Controls.Add(this.DefaultradioButton);
            this.ImageSizeGroupBox.Controls.Add(this.BigradioButton);
            this.ImageSizeGroupBox.Controls.Add(this.MiddleradioButton);
            resources.ApplyResources(this.ImageSizeGroupBox, "ImageSizeGroupBox");
            this.ImageSizeGroupBox.Name = "ImageSizeGroupBox";
            this.ImageSizeGroupBox.TabStop = false;
            resources.ApplyResources(this.SmallradioButton, "SmallradioButton");
            this.SmallradioButton.Name = "SmallradioButton";
            this.SmallradioButton.UseVisualStyleBackColor = true;
            this.SmallradioButton.CheckedChanged+=new System.EventHandler(this.SmallradioButton_CheckedChanged);
            resources.ApplyResources(this.DefaultradioButton, "DefaultradioButton");
            this.DefaultradioButton.Checked = true;
            this.DefaultradioButton.Name = "DefaultradioButton";
            this.DefaultradioButton.TabStop = true;
            this.DefaultradioButton.UseVisualStyleBackColor = true;
            this.DefaultradioButton.CheckedChanged+=new System.EventHandler(this.DefaultradioButton_CheckedChanged);
            resources.ApplyResources(this.BigradioButton, "BigradioButton");
            this.BigradioButton.Name = "BigradioButton";
            this.BigradioButton.UseVisualStyleBackColor = true;
            this.BigradioButton.CheckedChanged+=new System.EventHandler(this.BigradioButton_CheckedChanged);
            resources.ApplyResources(this.MiddleradioButton, "MiddleradioButton");
            this.MiddleradioButton.Name = "MiddleradioButton";
            this.MiddleradioButton.UseVisualStyleBackColor = true;
            this.MiddleradioButton.CheckedChanged+=new System.EventHandler(this.MiddleradioButton_CheckedChanged);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.serverGroupBox.ResumeLayout(false);
            this.serverGroupBox.PerformLayout();
            this.ModeGroupBox.ResumeLayout(false);
            this.ModeGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.QualityGroupBox.ResumeLayout(false);
            this.QualityGroupBox.PerformLayout();
            this.ImageSizeGroupBox.ResumeLayout(false);
            this.ImageSizeGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Loads the stored settings into the controls, setting both buttons of each radio pair
        /// explicitly. Each assignment that changes a value fires a handler that runs UpdateApply.
        /// </summary>
        public OptionsForm() {
            this.InitializeComponent();
            // Any exception shows a message and stops loading, so controls not yet assigned keep
            // their designer defaults.
            try {
                HostTextBox.Text = go1984.Properties.Settings.Default.Host;
                PortTextBox.Text = go1984.Properties.Settings.Default.Port;
                PathTextBox.Text = go1984.Properties.Settings.Default.Path;
                UsernametextBox.Text=go1984.Properties.Settings.Default.Username;
                PasswordtextBox.Text=go1984.Properties.Settings.Default.Password;
                if(go1984.Properties.Settings.Default.ImageQualityHigh) {
                    HighQualityRadioButton.Checked=true;
                    LowQualityRadioButton.Checked=false;
                }else {
                    HighQualityRadioButton.Checked=false;
                    LowQualityRadioButton.Checked=true;
                }
                if(go1984.Properties.Settings.Default.ModeLive) {
                    LiveRadioButton.Checked=true;
                    MotionRadioButton.Checked=false;
                }else {
                    LiveRadioButton.Checked=false;
                    MotionRadioButton.Checked=true;
                }
                // Maps the size code to a button: 0 is Default, 1 Small, 2 Middle, 3 Big. A stored
                // value outside 0–3, for example 5, sets all four to false and leaves none
                // checked.
                DefaultradioButton.Checked=(go1984.Properties.Settings.Default.ImageSize==0);
                SmallradioButton.Checked=(go1984.Properties.Settings.Default.ImageSize==1);
                MiddleradioButton.Checked=(go1984.Properties.Settings.Default.ImageSize==2);
                BigradioButton.Checked= (go1984.Properties.Settings.Default.ImageSize==3);
            } catch {
                MessageBox.Show("There was a problem reading in the settings for your screen saver.");
            }
        }
        /// <summary>
        /// Compares every control with its stored setting. Each size button is checked against its
        /// own code, so with ImageSize 2 and only Middle checked, all four comparisons match.
        /// Switching radio buttons fires CheckedChanged on both buttons, and the last call sees the
        /// finished state.
        /// </summary>
        private void UpdateApply() {
            if(go1984.Properties.Settings.Default.Host!=HostTextBox.Text
               || go1984.Properties.Settings.Default.Port!=PortTextBox.Text
               || go1984.Properties.Settings.Default.Username!=UsernametextBox.Text
               || go1984.Properties.Settings.Default.Password!=PasswordtextBox.Text
               || go1984.Properties.Settings.Default.Path!=PathTextBox.Text
               || go1984.Properties.Settings.Default.ImageQualityHigh!=HighQualityRadioButton.Checked
               || go1984.Properties.Settings.Default.ModeLive!=LiveRadioButton.Checked
               || DefaultradioButton.Checked!=(go1984.Properties.Settings.Default.ImageSize==0)
               || SmallradioButton.Checked!=(go1984.Properties.Settings.Default.ImageSize==1)
               || MiddleradioButton.Checked!=(go1984.Properties.Settings.Default.ImageSize==2)
               || BigradioButton.Checked!=(go1984.Properties.Settings.Default.ImageSize==3)) {
                applyButton.Enabled=true;
            } else {
                applyButton.Enabled=false;
            }
        }
        /// <summary>
        /// Copies all control values into Settings.Default and then persists them with Save. A
        /// ConfigurationException from Save is handled only by btnOK_Click.
        /// </summary>
        private void ApplyChanges() {
            go1984.Properties.Settings.Default.Host=HostTextBox.Text;
            go1984.Properties.Settings.Default.Port=PortTextBox.Text;
            go1984.Properties.Settings.Default.Path=PathTextBox.Text;
            go1984.Properties.Settings.Default.Username=UsernametextBox.Text;
            go1984.Properties.Settings.Default.Password=PasswordtextBox.Text;
            if(HighQualityRadioButton.Checked) {
                go1984.Properties.Settings.Default.ImageQualityHigh=true;
            }else {
                go1984.Properties.Settings.Default.ImageQualityHigh=false;
            }
            if(LiveRadioButton.Checked) {
                go1984.Properties.Settings.Default.ModeLive=true;
            }else {
                go1984.Properties.Settings.Default.ModeLive=false;
            }
            // If no size button is checked, none of these branches run and ImageSize keeps its
            // previous value. If one button is checked, exactly one branch writes its code.
            if(DefaultradioButton.Checked) {
                go1984.Properties.Settings.Default.ImageSize=0;
            }
            if(SmallradioButton.Checked) {
                go1984.Properties.Settings.Default.ImageSize=1;
            }
            if(MiddleradioButton.Checked) {
                go1984.Properties.Settings.Default.ImageSize=2;
            }
            if(BigradioButton.Checked) {
                go1984.Properties.Settings.Default.ImageSize=3;
            }
            go1984.Properties.Settings.Default.Save();
        }
        /// <summary>
        /// The finally block closes the form whether or not saving fails. Only a
        /// ConfigurationException gets the message box; any other exception still propagates after
        /// the close.
        /// </summary>
        private void btnOK_Click(object sender,EventArgs e) {
            try {
                this.ApplyChanges();
            } catch(ConfigurationException) {
                MessageBox.Show("Your settings couldn't be saved.  Make sure that you have a .config file in the same directory as your screensaver.",
                                "Failed to Save Settings",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            } finally {
                this.Close();
            }
        }
        private void btnCancel_Click(object sender,EventArgs e) {
            this.Close();
        }
        /// <summary>
        /// The controls now match the stored settings, so Apply is disabled until the next edit. If
        /// ApplyChanges throws, the disable step is skipped and the exception propagates.
        /// </summary>
        private void btnApply_Click(object sender,EventArgs e) {
            this.ApplyChanges();
            this.applyButton.Enabled=false;
        }
        private void validateButton_Click(object sender,EventArgs e) {
            MessageBox.Show("Valid RSS feed.","Valid RSS feed.",
                            MessageBoxButtons.OK,MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Only an OK result replaces the path; cancelling the folder dialog leaves PathTextBox as
        /// it was.
        /// </summary>
        private void browseButton_Click(object sender,EventArgs e) {
            if(backgroundImageFolderBrowser.ShowDialog()==DialogResult.OK) {
                PathTextBox.Text=backgroundImageFolderBrowser.SelectedPath;
                UpdateApply();
            }
        }
        /// <summary>
        /// Each text-change handler only recomputes the Apply button state. None of them validates
        /// input, so the port, for example, is kept as free text.
        /// </summary>
        private void HostTextBox_TextChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void PortTextBox_TextChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void UsernametextBox_TextChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void PasswordtextBox_TextChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void PathTextBox_TextChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        /// <summary>
        /// Each radio-button handler also only refreshes the Apply state; the stored values change
        /// only through ApplyChanges.
        /// </summary>
        private void DefaultradioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void SmallradioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void MiddleradioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void BigradioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void LiveRadioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void MotionRadioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void HighQualityRadioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
        private void LowQualityRadioButton_CheckedChanged(object sender,EventArgs e) {
            UpdateApply();
        }
    }
}
