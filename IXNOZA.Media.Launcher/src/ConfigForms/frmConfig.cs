/*
 * Shows and edits a launcher settings file held in a ConfigFile. The constructor builds an Options
 * object from the file plus the built-in defaults and fills the general fields from it. It then
 * lists the resolution targets, frequency targets and commands straight from the ConfigFile. Each
 * Add, Edit and Delete handler changes the ConfigFile and then rebuilds the matching list from it.
 * btnOk_Click validates the general fields, copies them into the ConfigFile and rewrites the whole
 * file through ToConfig. ParseInt and ParseDouble handle every numeric box and colour the bad ones
 * red.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using IXNOZA.Media.Launcher.Commands;

namespace IXNOZA.Media.Launcher.ConfigForms
{
    /// <summary>
    /// Edits the settings file. Targets and commands reach the ConfigFile as soon as they are added,
    /// edited or deleted; the options are written into it, and the file is saved, only in
    /// btnOk_Click.
    /// </summary>
    public class frmConfig : Form
    {
        /// <summary>
        /// The ConfigFile being edited. Every handler reads and changes this object, and
        /// btnOk_Click serializes it.
        /// </summary>
        private ConfigFile _config = null;
        /// <summary>
        /// The path the whole settings file is rewritten to when OK is accepted.
        /// </summary>
        private string _fileName = null;

        public frmConfig(ConfigFile config, string fileName)
        {
            this._config = config;
            this._fileName = fileName;
            InitializeComponent();

            // Options the file leaves unset show the built-in defaults the launcher would use.
            Options o = new Options();
            ConfigManager.ApplyConfigFile(o, config);
            ConfigManager.ApplyConfigDefaults(o);

            // Each Value must equal an enum member name, ignoring case, because btnOk_Click turns
            // it back into the enum with Enum.Parse.
            foreach (ComboBox l in new[] { this.lstDelayIf, this.lstCountdown })
            {
                l.DisplayMember = "Text";
                l.ValueMember = "Value";
                l.Items.Add(new ValueTextItem() { Text = Strings.StartMode_None, Value = "NONE" });
                l.Items.Add(new ValueTextItem() { Text = Strings.StartMode_Mode, Value = "MODE" });
                l.Items.Add(new ValueTextItem() { Text = Strings.StartMode_First, Value = "FIRST" });
                l.Items.Add(new ValueTextItem() { Text = Strings.StartMode_Start, Value = "START" });
                l.Items.Add(new ValueTextItem() { Text = Strings.StartMode_All, Value = "ALL" });
            }
            // These Values follow the same rule as above and are parsed into DisplayMode.
            this.lstDisplayMode.DisplayMember = "Text";
            this.lstDisplayMode.ValueMember = "Value";
            this.lstDisplayMode.Items.Add(new ValueTextItem() { Text = Strings.DisplayMode_None, Value = "NONE" });
            this.lstDisplayMode.Items.Add(new ValueTextItem() { Text = Strings.DisplayMode_Computed, Value = "COMPUTED" });
            this.lstDisplayMode.Items.Add(new ValueTextItem() { Text = Strings.DisplayMode_MediaInfo, Value = "MEDIAINFO" });

            this.txtDelay.Text = o.Delay.ToString();
            // Each combo is matched by the upper-cased enum name. A value with no matching item
            // leaves that combo with no selection.
            this.lstDelayIf.SelectedItem = this.lstDelayIf.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == o.DelayIF.ToString().ToUpper());
            this.lstCountdown.SelectedItem = this.lstCountdown.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == o.CountDown.ToString().ToUpper());
            this.lstDisplayMode.SelectedItem = this.lstDisplayMode.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == o.DisplayMode.ToString().ToUpper());
            // ShowBlackScreen and RestoreDisplay are read through .Value, so by this point the
            // Options must have both set, either by the file or by ApplyConfigDefaults.
            this.chkShowBlackScreen.Checked = o.ShowBlackScreen.Value;
            this.chkRestoreDisplay.Checked = o.RestoreDisplay.Value;
            // The fields show defaults as well as file values, so pressing OK copies those
            // defaults into the ConfigFile as set values.
            this.txtDisplay.Text = o.Display.ToString();
            this.txtBitDepth.Text = o.BitDepth.ToString();
            this.txtWidth.Text = o.Width.ToString();
            this.txtHeight.Text = o.Height.ToString();
            this.txtFrequency.Text = o.Frequency.ToString();
            this.txtOrientation.Text = o.Orientation.ToString();

            // The lists come from the ConfigFile itself rather than from the Options copy, because
            // the ConfigFile is what the Add and Delete handlers change.
            this.RefreshTargets();
            this.RefreshCommands();
        }

        #region button management
        /// <summary>
        /// Every numeric field is checked first; one bad field marks it red and keeps the dialog
        /// open with nothing written. As in frmCommands, OK is set here rather than on btnOk.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The array order fixes the index mapping used below: 0 Delay, 1 Display, 2 BitDepth,
            // 3 Width, 4 Height, 5 Frequency, 6 Orientation. ToArray runs ParseInt on all seven,
            // so every bad field is marked red, not just the first.
            int?[] v = new[] { this.txtDelay, this.txtDisplay, this.txtBitDepth, this.txtWidth, this.txtHeight, this.txtFrequency, this.txtOrientation }
                .Select(x => ParseInt(x)).ToArray();
            if (v.Contains(null))
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            this._config.Delay = v[0];
            // Each Value is an enum member name, so Enum.Parse with ignoreCase turns "FIRST" back
            // into the member of that name in any letter case.
            this._config.DelayIF = (StartMode)Enum.Parse(typeof(StartMode), (this.lstDelayIf.SelectedItem as ValueTextItem).Value, true);
            this._config.CountDown = (StartMode)Enum.Parse(typeof(StartMode), (this.lstCountdown.SelectedItem as ValueTextItem).Value, true);
            this._config.DisplayMode = (DisplayMode)Enum.Parse(typeof(DisplayMode), (this.lstDisplayMode.SelectedItem as ValueTextItem).Value, true);
            this._config.ShowBlackScreen = this.chkShowBlackScreen.Checked;
            this._config.RestoreDisplay = this.chkRestoreDisplay.Checked;
            this._config.Display = v[1];
            this._config.BitDepth = v[2];
            this._config.Width = v[3];
            this._config.Height = v[4];
            this._config.Frequency = v[5];
            this._config.Orientation = v[6];

            // ToConfig serializes the whole ConfigFile, so targets and commands changed earlier in
            // the dialog are written here too. The file is replaced rather than appended to.
            System.IO.File.WriteAllLines(this._fileName, this._config.ToConfig());
            // The result becomes OK, which closes the dialog, only after the write has returned.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns null and marks the field red when it does not hold a whole number.
        /// </summary>
        private static int? ParseInt(TextBox t)
        {
            // Resetting first lets a field fixed since the last attempt lose its red mark.
            // TryParse uses the current culture, and "12.5" or an empty box yields null.
            t.BackColor = SystemColors.Window;
            if (int.TryParse(t.Text, out int i))
                return i;
            t.BackColor = Color.Red;
            return null;
        }

        /// <summary>
        /// Returns null and marks the field red when it does not hold a number; the decimal
        /// separator is a dot, as in the settings file.
        /// </summary>
        private static double? ParseDouble(TextBox t)
        {
            t.BackColor = SystemColors.Window;
            // Example: "59,94" becomes "59.94" and parses to 59.94 under the invariant culture.
            // NumberStyles.Number also allows surrounding spaces and a leading sign.
            if (double.TryParse(t.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out double d))
                return d;
            t.BackColor = Color.Red;
            return null;
        }
        #endregion

        #region target management
        private void RefreshTargets()
        {
            // Both lists are cleared and rebuilt in full, which also drops any current selection.
            this.lstResolutions.Items.Clear();
            this.lstResolutions.Items.AddRange(this._config.ResolutionTargets);
            this.lstFrequencies.Items.Clear();
            this.lstFrequencies.Items.AddRange(this._config.FrequencyTargets);
        }

        private void btnResolutionAdd_Click(object sender, EventArgs e)
        {
            // Index mapping: 0 Min, 1 Max, 2 Width, 3 Height. All four are parsed and marked
            // before the null check, and nothing is added or reported if any of them fails.
            int?[] v = new[] { this.txtResMin, this.txtResMax, this.txtResWidth, this.txtResHeight }.Select(x => ParseInt(x)).ToArray();
            if (!v.Contains(null))
            {
                this._config.AddResolution(new ResolutionTarget() { Min = v[0].Value, Max = v[1].Value, Width = v[2].Value, Height = v[3].Value });
                this.RefreshTargets();
            }
        }

        private void btnResolutionDel_Click(object sender, EventArgs e)
        {
            // Passes the selected target object itself to DelResolution, then rebuilds the list
            // from the ConfigFile.
            this._config.DelResolution(this.lstResolutions.SelectedItem as ResolutionTarget);
            this.RefreshTargets();
        }

        private void btnFrequencyAdd_Click(object sender, EventArgs e)
        {
            // All three are parsed before the check, so each bad box turns red. The range bounds
            // accept decimals such as 23.976, while the refresh rate must be a whole number of
            // hertz.
            double? min = ParseDouble(this.txtFreqMin);
            double? max = ParseDouble(this.txtFreqMax);
            int? frequency = ParseInt(this.txtFreqFrequency);
            if (min.HasValue && max.HasValue && frequency.HasValue)
            {
                this._config.AddFrequency(new FrequencyTarget() { Min = min.Value, Max = max.Value, Frequency = frequency.Value });
                this.RefreshTargets();
            }
        }

        private void btnFrequencyDel_Click(object sender, EventArgs e)
        {
            this._config.DelFrequency(this.lstFrequencies.SelectedItem as FrequencyTarget);
            this.RefreshTargets();
        }
        #endregion

        #region command management
        private void RefreshCommands()
        {
            this.lstCommands.Items.Clear();
            // Each Command is wrapped in a CommandListViewItem, which keeps the Command so the
            // Edit and Delete handlers can get back to it.
            this.lstCommands.Items.AddRange(this._config.Commands.Select(x => new CommandListViewItem(x)).ToArray());
        }

        /// <summary>
        /// A new command starts with a START trigger condition, since frmCommands only sets the
        /// trigger of an existing one.
        /// </summary>
        private void btnCommandAdd_Click(object sender, EventArgs e)
        {
            Command c = new Command() { Name = string.Empty };
            c.AddItem(new TriggerCommandCondition() { Condition = TriggerCondition.Start });
            // The command reaches the ConfigFile only on OK. A cancelled dialog discards it.
            if (new frmCommands(c).ShowDialog() == DialogResult.OK)
            {
                this._config.AddCommand(c);
                this.RefreshCommands();
            }
        }

        /// <summary>
        /// Edits a clone, so Cancel leaves the listed command as it was.
        /// </summary>
        private void btnCommandEdit_Click(object sender, EventArgs e)
        {
            // With no selection, FirstOrDefault gives null and the handler does nothing.
            CommandListViewItem item = this.lstCommands.SelectedItems.Cast<CommandListViewItem>().FirstOrDefault();
            if (item != null)
            {
                Command c = item.Command.Clone();
                if (new frmCommands(c).ShowDialog() == DialogResult.OK)
                {
                    // The edit is applied by deleting the old command and adding the clone. After
                    // the refresh, the command's position in the list is set by AddCommand, not by
                    // where the old entry was.
                    this._config.DelCommand(item.Command);
                    this._config.AddCommand(c);
                    this.RefreshCommands();
                }
            }
        }

        private void btnCommandDel_Click(object sender, EventArgs e)
        {
            CommandListViewItem item = this.lstCommands.SelectedItems.Cast<CommandListViewItem>().FirstOrDefault();
            if (item != null)
            {
                // The command is removed from the ConfigFile at once, but it is written to disk
                // only when OK is pressed.
                this._config.DelCommand(item.Command);
                this.RefreshCommands();
            }
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.lblDelayIf = new System.Windows.Forms.Label();
            this.lstDelayIf = new System.Windows.Forms.ComboBox();
            this.lblCountdown = new System.Windows.Forms.Label();
            this.lstCountdown = new System.Windows.Forms.ComboBox();
            this.lblDisplayMode = new System.Windows.Forms.Label();
            this.lstDisplayMode = new System.Windows.Forms.ComboBox();
            this.chkShowBlackScreen = new System.Windows.Forms.CheckBox();
            this.chkRestoreDisplay = new System.Windows.Forms.CheckBox();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.txtDisplay = new System.Windows.Forms.TextBox();
            this.lblBitDepth = new System.Windows.Forms.Label();
            this.txtBitDepth = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.txtFrequency = new System.Windows.Forms.TextBox();
            this.lblOrientation = new System.Windows.Forms.Label();
            this.txtOrientation = new System.Windows.Forms.TextBox();
            this.grpResolution = new System.Windows.Forms.GroupBox();
            this.lstResolutions = new System.Windows.Forms.ListBox();
            this.lblResMin = new System.Windows.Forms.Label();
            this.txtResMin = new System.Windows.Forms.TextBox();
            this.lblResMax = new System.Windows.Forms.Label();
            this.txtResMax = new System.Windows.Forms.TextBox();
            this.lblResWidth = new System.Windows.Forms.Label();
            this.txtResWidth = new System.Windows.Forms.TextBox();
            this.lblResHeight = new System.Windows.Forms.Label();
            this.txtResHeight = new System.Windows.Forms.TextBox();
            this.btnResolutionAdd = new System.Windows.Forms.Button();
            this.btnResolutionDel = new System.Windows.Forms.Button();
            this.grpFrequency = new System.Windows.Forms.GroupBox();
            this.lstFrequencies = new System.Windows.Forms.ListBox();
            this.lblFreqMin = new System.Windows.Forms.Label();
            this.txtFreqMin = new System.Windows.Forms.TextBox();
            this.lblFreqMax = new System.Windows.Forms.Label();
            this.txtFreqMax = new System.Windows.Forms.TextBox();
            this.lblFreqFrequency = new System.Windows.Forms.Label();
            this.txtFreqFrequency = new System.Windows.Forms.TextBox();
            this.btnFrequencyAdd = new System.Windows.Forms.Button();
            this.btnFrequencyDel = new System.Windows.Forms.Button();
            this.grpCommands = new System.Windows.Forms.GroupBox();
            this.lstCommands = new System.Windows.Forms.ListView();
            this.btnCommandAdd = new System.Windows.Forms.Button();
            this.btnCommandEdit = new System.Windows.Forms.Button();
            this.btnCommandDel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpGeneral.SuspendLayout();
            this.grpResolution.SuspendLayout();
            this.grpFrequency.SuspendLayout();
            this.grpCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.lblDelay);
            this.grpGeneral.Controls.Add(this.txtDelay);
            this.grpGeneral.Controls.Add(this.lblDelayIf);
            this.grpGeneral.Controls.Add(this.lstDelayIf);
            this.grpGeneral.Controls.Add(this.lblCountdown);
            this.grpGeneral.Controls.Add(this.lstCountdown);
            this.grpGeneral.Controls.Add(this.lblDisplayMode);
            this.grpGeneral.Controls.Add(this.lstDisplayMode);
            this.grpGeneral.Controls.Add(this.chkShowBlackScreen);
            this.grpGeneral.Controls.Add(this.chkRestoreDisplay);
            this.grpGeneral.Controls.Add(this.lblDisplay);
            this.grpGeneral.Controls.Add(this.txtDisplay);
            this.grpGeneral.Controls.Add(this.lblBitDepth);
            this.grpGeneral.Controls.Add(this.txtBitDepth);
            this.grpGeneral.Controls.Add(this.lblWidth);
            this.grpGeneral.Controls.Add(this.txtWidth);
            this.grpGeneral.Controls.Add(this.lblHeight);
            this.grpGeneral.Controls.Add(this.txtHeight);
            this.grpGeneral.Controls.Add(this.lblFrequency);
            this.grpGeneral.Controls.Add(this.txtFrequency);
            this.grpGeneral.Controls.Add(this.lblOrientation);
            this.grpGeneral.Controls.Add(this.txtOrientation);
            this.grpGeneral.Location = new System.Drawing.Point(12, 12);
            this.grpGeneral.Size = new System.Drawing.Size(360, 345);
            this.grpGeneral.Text = "General";
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Name = "grpGeneral";
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(10, 25);
            this.lblDelay.Text = "Delay before playback (s):";
            this.lblDelay.Name = "lblDelay";
            // 
            // txtDelay
            // 
            this.txtDelay.Location = new System.Drawing.Point(180, 22);
            this.txtDelay.Size = new System.Drawing.Size(170, 20);
            this.txtDelay.Name = "txtDelay";
            // 
            // lblDelayIf
            // 
            this.lblDelayIf.AutoSize = true;
            this.lblDelayIf.Location = new System.Drawing.Point(10, 51);
            this.lblDelayIf.Text = "Apply the delay:";
            this.lblDelayIf.Name = "lblDelayIf";
            // 
            // lstDelayIf
            // 
            this.lstDelayIf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstDelayIf.FormattingEnabled = true;
            this.lstDelayIf.Location = new System.Drawing.Point(180, 48);
            this.lstDelayIf.Size = new System.Drawing.Size(170, 21);
            this.lstDelayIf.Name = "lstDelayIf";
            // 
            // lblCountdown
            // 
            this.lblCountdown.AutoSize = true;
            this.lblCountdown.Location = new System.Drawing.Point(10, 77);
            this.lblCountdown.Text = "Show the countdown:";
            this.lblCountdown.Name = "lblCountdown";
            // 
            // lstCountdown
            // 
            this.lstCountdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCountdown.FormattingEnabled = true;
            this.lstCountdown.Location = new System.Drawing.Point(180, 74);
            this.lstCountdown.Size = new System.Drawing.Size(170, 21);
            this.lstCountdown.Name = "lstCountdown";
            // 
            // lblDisplayMode
            // 
            this.lblDisplayMode.AutoSize = true;
            this.lblDisplayMode.Location = new System.Drawing.Point(10, 103);
            this.lblDisplayMode.Text = "Display mode:";
            this.lblDisplayMode.Name = "lblDisplayMode";
            // 
            // lstDisplayMode
            // 
            this.lstDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstDisplayMode.FormattingEnabled = true;
            this.lstDisplayMode.Location = new System.Drawing.Point(180, 100);
            this.lstDisplayMode.Size = new System.Drawing.Size(170, 21);
            this.lstDisplayMode.Name = "lstDisplayMode";
            // 
            // chkShowBlackScreen
            // 
            this.chkShowBlackScreen.AutoSize = true;
            this.chkShowBlackScreen.Location = new System.Drawing.Point(10, 126);
            this.chkShowBlackScreen.Text = "Show a black screen during execution";
            this.chkShowBlackScreen.UseVisualStyleBackColor = true;
            this.chkShowBlackScreen.Name = "chkShowBlackScreen";
            // 
            // chkRestoreDisplay
            // 
            this.chkRestoreDisplay.AutoSize = true;
            this.chkRestoreDisplay.Location = new System.Drawing.Point(10, 152);
            this.chkRestoreDisplay.Text = "Restore the display after playback";
            this.chkRestoreDisplay.UseVisualStyleBackColor = true;
            this.chkRestoreDisplay.Name = "chkRestoreDisplay";
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(10, 181);
            this.lblDisplay.Text = "Display (1 to 3):";
            this.lblDisplay.Name = "lblDisplay";
            // 
            // txtDisplay
            // 
            this.txtDisplay.Location = new System.Drawing.Point(180, 178);
            this.txtDisplay.Size = new System.Drawing.Size(170, 20);
            this.txtDisplay.Name = "txtDisplay";
            // 
            // lblBitDepth
            // 
            this.lblBitDepth.AutoSize = true;
            this.lblBitDepth.Location = new System.Drawing.Point(10, 207);
            this.lblBitDepth.Text = "Colour depth (bits):";
            this.lblBitDepth.Name = "lblBitDepth";
            // 
            // txtBitDepth
            // 
            this.txtBitDepth.Location = new System.Drawing.Point(180, 204);
            this.txtBitDepth.Size = new System.Drawing.Size(170, 20);
            this.txtBitDepth.Name = "txtBitDepth";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(10, 233);
            this.lblWidth.Text = "Default width (pixels):";
            this.lblWidth.Name = "lblWidth";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(180, 230);
            this.txtWidth.Size = new System.Drawing.Size(170, 20);
            this.txtWidth.Name = "txtWidth";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(10, 259);
            this.lblHeight.Text = "Default height (pixels):";
            this.lblHeight.Name = "lblHeight";
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(180, 256);
            this.txtHeight.Size = new System.Drawing.Size(170, 20);
            this.txtHeight.Name = "txtHeight";
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(10, 285);
            this.lblFrequency.Text = "Default frequency (Hz):";
            this.lblFrequency.Name = "lblFrequency";
            // 
            // txtFrequency
            // 
            this.txtFrequency.Location = new System.Drawing.Point(180, 282);
            this.txtFrequency.Size = new System.Drawing.Size(170, 20);
            this.txtFrequency.Name = "txtFrequency";
            // 
            // lblOrientation
            // 
            this.lblOrientation.AutoSize = true;
            this.lblOrientation.Location = new System.Drawing.Point(10, 311);
            this.lblOrientation.Text = "Orientation (0 to 3, x 90°):";
            this.lblOrientation.Name = "lblOrientation";
            // 
            // txtOrientation
            // 
            this.txtOrientation.Location = new System.Drawing.Point(180, 308);
            this.txtOrientation.Size = new System.Drawing.Size(170, 20);
            this.txtOrientation.Name = "txtOrientation";
            // 
            // grpResolution
            // 
            this.grpResolution.Controls.Add(this.lstResolutions);
            this.grpResolution.Controls.Add(this.lblResMin);
            this.grpResolution.Controls.Add(this.txtResMin);
            this.grpResolution.Controls.Add(this.lblResMax);
            this.grpResolution.Controls.Add(this.txtResMax);
            this.grpResolution.Controls.Add(this.lblResWidth);
            this.grpResolution.Controls.Add(this.txtResWidth);
            this.grpResolution.Controls.Add(this.lblResHeight);
            this.grpResolution.Controls.Add(this.txtResHeight);
            this.grpResolution.Controls.Add(this.btnResolutionAdd);
            this.grpResolution.Controls.Add(this.btnResolutionDel);
            this.grpResolution.Location = new System.Drawing.Point(384, 12);
            this.grpResolution.Size = new System.Drawing.Size(364, 170);
            this.grpResolution.Text = "Resolution targets (by video width)";
            this.grpResolution.TabStop = false;
            this.grpResolution.Name = "grpResolution";
            // 
            // lstResolutions
            // 
            this.lstResolutions.FormattingEnabled = true;
            this.lstResolutions.Location = new System.Drawing.Point(10, 20);
            this.lstResolutions.Size = new System.Drawing.Size(344, 82);
            this.lstResolutions.Name = "lstResolutions";
            // 
            // lblResMin
            // 
            this.lblResMin.AutoSize = true;
            this.lblResMin.Location = new System.Drawing.Point(10, 110);
            this.lblResMin.Text = "Min";
            this.lblResMin.Name = "lblResMin";
            // 
            // txtResMin
            // 
            this.txtResMin.Location = new System.Drawing.Point(10, 127);
            this.txtResMin.Size = new System.Drawing.Size(55, 20);
            this.txtResMin.Name = "txtResMin";
            // 
            // lblResMax
            // 
            this.lblResMax.AutoSize = true;
            this.lblResMax.Location = new System.Drawing.Point(70, 110);
            this.lblResMax.Text = "Max";
            this.lblResMax.Name = "lblResMax";
            // 
            // txtResMax
            // 
            this.txtResMax.Location = new System.Drawing.Point(70, 127);
            this.txtResMax.Size = new System.Drawing.Size(55, 20);
            this.txtResMax.Name = "txtResMax";
            // 
            // lblResWidth
            // 
            this.lblResWidth.AutoSize = true;
            this.lblResWidth.Location = new System.Drawing.Point(130, 110);
            this.lblResWidth.Text = "Width";
            this.lblResWidth.Name = "lblResWidth";
            // 
            // txtResWidth
            // 
            this.txtResWidth.Location = new System.Drawing.Point(130, 127);
            this.txtResWidth.Size = new System.Drawing.Size(55, 20);
            this.txtResWidth.Name = "txtResWidth";
            // 
            // lblResHeight
            // 
            this.lblResHeight.AutoSize = true;
            this.lblResHeight.Location = new System.Drawing.Point(190, 110);
            this.lblResHeight.Text = "Height";
            this.lblResHeight.Name = "lblResHeight";
            // 
            // txtResHeight
            // 
            this.txtResHeight.Location = new System.Drawing.Point(190, 127);
            this.txtResHeight.Size = new System.Drawing.Size(55, 20);
            this.txtResHeight.Name = "txtResHeight";
            // 
            // btnResolutionAdd
            // 
            this.btnResolutionAdd.Location = new System.Drawing.Point(252, 125);
            this.btnResolutionAdd.Size = new System.Drawing.Size(48, 23);
            this.btnResolutionAdd.Text = "Add";
            this.btnResolutionAdd.UseVisualStyleBackColor = true;
            this.btnResolutionAdd.Click += new System.EventHandler(this.btnResolutionAdd_Click);
            this.btnResolutionAdd.Name = "btnResolutionAdd";
            // 
            // btnResolutionDel
            // 
            this.btnResolutionDel.Location = new System.Drawing.Point(306, 125);
            this.btnResolutionDel.Size = new System.Drawing.Size(50, 23);
            this.btnResolutionDel.Text = "Delete";
            this.btnResolutionDel.UseVisualStyleBackColor = true;
            this.btnResolutionDel.Click += new System.EventHandler(this.btnResolutionDel_Click);
            this.btnResolutionDel.Name = "btnResolutionDel";
            // 
            // grpFrequency
            // 
            this.grpFrequency.Controls.Add(this.lstFrequencies);
            this.grpFrequency.Controls.Add(this.lblFreqMin);
            this.grpFrequency.Controls.Add(this.txtFreqMin);
            this.grpFrequency.Controls.Add(this.lblFreqMax);
            this.grpFrequency.Controls.Add(this.txtFreqMax);
            this.grpFrequency.Controls.Add(this.lblFreqFrequency);
            this.grpFrequency.Controls.Add(this.txtFreqFrequency);
            this.grpFrequency.Controls.Add(this.btnFrequencyAdd);
            this.grpFrequency.Controls.Add(this.btnFrequencyDel);
            this.grpFrequency.Location = new System.Drawing.Point(384, 190);
            this.grpFrequency.Size = new System.Drawing.Size(364, 167);
            this.grpFrequency.Text = "Frequency targets (by video frame rate)";
            this.grpFrequency.TabStop = false;
            this.grpFrequency.Name = "grpFrequency";
            // 
            // lstFrequencies
            // 
            this.lstFrequencies.FormattingEnabled = true;
            this.lstFrequencies.Location = new System.Drawing.Point(10, 20);
            this.lstFrequencies.Size = new System.Drawing.Size(344, 82);
            this.lstFrequencies.Name = "lstFrequencies";
            // 
            // lblFreqMin
            // 
            this.lblFreqMin.AutoSize = true;
            this.lblFreqMin.Location = new System.Drawing.Point(10, 110);
            this.lblFreqMin.Text = "Min fps";
            this.lblFreqMin.Name = "lblFreqMin";
            // 
            // txtFreqMin
            // 
            this.txtFreqMin.Location = new System.Drawing.Point(10, 127);
            this.txtFreqMin.Size = new System.Drawing.Size(55, 20);
            this.txtFreqMin.Name = "txtFreqMin";
            // 
            // lblFreqMax
            // 
            this.lblFreqMax.AutoSize = true;
            this.lblFreqMax.Location = new System.Drawing.Point(70, 110);
            this.lblFreqMax.Text = "Max fps";
            this.lblFreqMax.Name = "lblFreqMax";
            // 
            // txtFreqMax
            // 
            this.txtFreqMax.Location = new System.Drawing.Point(70, 127);
            this.txtFreqMax.Size = new System.Drawing.Size(55, 20);
            this.txtFreqMax.Name = "txtFreqMax";
            // 
            // lblFreqFrequency
            // 
            this.lblFreqFrequency.AutoSize = true;
            this.lblFreqFrequency.Location = new System.Drawing.Point(130, 110);
            this.lblFreqFrequency.Text = "Hz";
            this.lblFreqFrequency.Name = "lblFreqFrequency";
            // 
            // txtFreqFrequency
            // 
            this.txtFreqFrequency.Location = new System.Drawing.Point(130, 127);
            this.txtFreqFrequency.Size = new System.Drawing.Size(55, 20);
            this.txtFreqFrequency.Name = "txtFreqFrequency";
            // 
            // btnFrequencyAdd
            // 
            this.btnFrequencyAdd.Location = new System.Drawing.Point(252, 125);
            this.btnFrequencyAdd.Size = new System.Drawing.Size(48, 23);
            this.btnFrequencyAdd.Text = "Add";
            this.btnFrequencyAdd.UseVisualStyleBackColor = true;
            this.btnFrequencyAdd.Click += new System.EventHandler(this.btnFrequencyAdd_Click);
            this.btnFrequencyAdd.Name = "btnFrequencyAdd";
            // 
            // btnFrequencyDel
            // 
            this.btnFrequencyDel.Location = new System.Drawing.Point(306, 125);
            this.btnFrequencyDel.Size = new System.Drawing.Size(50, 23);
            this.btnFrequencyDel.Text = "Delete";
            this.btnFrequencyDel.UseVisualStyleBackColor = true;
            this.btnFrequencyDel.Click += new System.EventHandler(this.btnFrequencyDel_Click);
            this.btnFrequencyDel.Name = "btnFrequencyDel";
            // 
            // grpCommands
            // 
            this.grpCommands.Controls.Add(this.lstCommands);
            this.grpCommands.Controls.Add(this.btnCommandAdd);
            this.grpCommands.Controls.Add(this.btnCommandEdit);
            this.grpCommands.Controls.Add(this.btnCommandDel);
            this.grpCommands.Location = new System.Drawing.Point(12, 365);
            this.grpCommands.Size = new System.Drawing.Size(736, 155);
            this.grpCommands.Text = "Commands";
            this.grpCommands.TabStop = false;
            this.grpCommands.Name = "grpCommands";
            // 
            // lstCommands
            // 
            this.lstCommands.Columns.Add("Preference", 75);
            this.lstCommands.Columns.Add("Trigger", 110);
            this.lstCommands.Columns.Add("Name", 245);
            this.lstCommands.Columns.Add("Conditions", 85);
            this.lstCommands.Columns.Add("Steps", 80);
            this.lstCommands.FullRowSelect = true;
            this.lstCommands.HideSelection = false;
            this.lstCommands.MultiSelect = false;
            this.lstCommands.View = System.Windows.Forms.View.Details;
            this.lstCommands.Location = new System.Drawing.Point(10, 20);
            this.lstCommands.Size = new System.Drawing.Size(620, 125);
            this.lstCommands.Name = "lstCommands";
            // 
            // btnCommandAdd
            // 
            this.btnCommandAdd.Location = new System.Drawing.Point(640, 20);
            this.btnCommandAdd.Size = new System.Drawing.Size(86, 23);
            this.btnCommandAdd.Text = "Add";
            this.btnCommandAdd.UseVisualStyleBackColor = true;
            this.btnCommandAdd.Click += new System.EventHandler(this.btnCommandAdd_Click);
            this.btnCommandAdd.Name = "btnCommandAdd";
            // 
            // btnCommandEdit
            // 
            this.btnCommandEdit.Location = new System.Drawing.Point(640, 49);
            this.btnCommandEdit.Size = new System.Drawing.Size(86, 23);
            this.btnCommandEdit.Text = "Edit";
            this.btnCommandEdit.UseVisualStyleBackColor = true;
            this.btnCommandEdit.Click += new System.EventHandler(this.btnCommandEdit_Click);
            this.btnCommandEdit.Name = "btnCommandEdit";
            // 
            // btnCommandDel
            // 
            this.btnCommandDel.Location = new System.Drawing.Point(640, 78);
            this.btnCommandDel.Size = new System.Drawing.Size(86, 23);
            this.btnCommandDel.Text = "Delete";
            this.btnCommandDel.UseVisualStyleBackColor = true;
            this.btnCommandDel.Click += new System.EventHandler(this.btnCommandDel_Click);
            this.btnCommandDel.Name = "btnCommandDel";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(592, 528);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(673, 528);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // frmConfig
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(760, 585);
            this.ControlBox = false;
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.grpResolution);
            this.Controls.Add(this.grpFrequency);
            this.Controls.Add(this.grpCommands);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.Text = "Media launcher settings";
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.grpResolution.ResumeLayout(false);
            this.grpResolution.PerformLayout();
            this.grpFrequency.ResumeLayout(false);
            this.grpFrequency.PerformLayout();
            this.grpCommands.ResumeLayout(false);
            this.grpCommands.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox grpGeneral;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.TextBox txtDelay;
        private System.Windows.Forms.Label lblDelayIf;
        /// <summary>
        /// Holds the same StartMode entries as lstCountdown. The constructor's loop fills both.
        /// </summary>
        private System.Windows.Forms.ComboBox lstDelayIf;
        private System.Windows.Forms.Label lblCountdown;
        private System.Windows.Forms.ComboBox lstCountdown;
        private System.Windows.Forms.Label lblDisplayMode;
        private System.Windows.Forms.ComboBox lstDisplayMode;
        private System.Windows.Forms.CheckBox chkShowBlackScreen;
        private System.Windows.Forms.CheckBox chkRestoreDisplay;
        private System.Windows.Forms.Label lblDisplay;
        private System.Windows.Forms.TextBox txtDisplay;
        private System.Windows.Forms.Label lblBitDepth;
        private System.Windows.Forms.TextBox txtBitDepth;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.TextBox txtFrequency;
        private System.Windows.Forms.Label lblOrientation;
        private System.Windows.Forms.TextBox txtOrientation;
        private System.Windows.Forms.GroupBox grpResolution;
        private System.Windows.Forms.ListBox lstResolutions;
        private System.Windows.Forms.Label lblResMin;
        private System.Windows.Forms.TextBox txtResMin;
        private System.Windows.Forms.Label lblResMax;
        private System.Windows.Forms.TextBox txtResMax;
        private System.Windows.Forms.Label lblResWidth;
        private System.Windows.Forms.TextBox txtResWidth;
        private System.Windows.Forms.Label lblResHeight;
        private System.Windows.Forms.TextBox txtResHeight;
        private System.Windows.Forms.Button btnResolutionAdd;
        private System.Windows.Forms.Button btnResolutionDel;
        private System.Windows.Forms.GroupBox grpFrequency;
        private System.Windows.Forms.ListBox lstFrequencies;
        private System.Windows.Forms.Label lblFreqMin;
        private System.Windows.Forms.TextBox txtFreqMin;
        private System.Windows.Forms.Label lblFreqMax;
        private System.Windows.Forms.TextBox txtFreqMax;
        private System.Windows.Forms.Label lblFreqFrequency;
        private System.Windows.Forms.TextBox txtFreqFrequency;
        private System.Windows.Forms.Button btnFrequencyAdd;
        private System.Windows.Forms.Button btnFrequencyDel;
        private System.Windows.Forms.GroupBox grpCommands;
        /// <summary>
        /// Details view with MultiSelect off, so the Edit and Delete handlers see at most one
        /// selected item.
        /// </summary>
        private System.Windows.Forms.ListView lstCommands;
        private System.Windows.Forms.Button btnCommandAdd;
        private System.Windows.Forms.Button btnCommandEdit;
        private System.Windows.Forms.Button btnCommandDel;
        /// <summary>
        /// This is also the AcceptButton, so pressing Enter runs the same validation and write as a
        /// click.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Closes with Cancel and writes nothing to disk. Target and command changes already made
        /// to the ConfigFile object stay in it.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        #endregion
    }
}
