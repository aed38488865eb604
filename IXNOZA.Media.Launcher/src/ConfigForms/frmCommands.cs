/*
 * A dialog that edits one Command in place: its name, preference, trigger, non-trigger conditions
 * and ordered steps. The constructor copies the command's values into the controls, sets the
 * trigger combo from the command's single TriggerCommandCondition, and fills both lists. The Add
 * and Edit buttons open frmAddCommandElement and, on OK, change _c's items, then rebuild the list
 * from _c so it shows the command's current contents. Condition and step changes are written to _c
 * as soon as each sub-dialog ends with OK. Name, preference and trigger are written only in
 * btnOk_Click.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using IXNOZA.Media.Launcher.Commands;

namespace IXNOZA.Media.Launcher.ConfigForms
{
    public class frmCommands : Form
    {
        /// <summary>
        /// The command being edited; every handler reads and writes it directly.
        /// </summary>
        private Command _c = null;

        public frmCommands(Command c)
        {
            this._c = c;
            // Runs after _c is stored and before any control is touched, since the controls are
            // created here.
            InitializeComponent();

            this.txtPreference.Text = c.Preference.ToString();
            this.txtName.Text = c.Name;
            this.lstTrigger.DisplayMember = "Text";
            this.lstTrigger.ValueMember = "Value";
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_Start, Value = "START" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_Mode, Value = "MODE" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_AllPlay, Value = "ALLPLAY" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_Play, Value = "PLAY" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_MainPlay, Value = "MAINPLAY" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_AllEndPlay, Value = "ALLENDPLAY" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_EndPlay, Value = "ENDPLAY" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_MainEndPlay, Value = "MAINENDPLAY" });
            this.lstTrigger.Items.Add(new ValueTextItem() { Text = Strings.Trigger_Exit, Value = "EXIT" });

            // SingleOrDefault gives null when the command has no trigger condition and throws
            // InvalidOperationException if it has more than one.
            TriggerCommandCondition t = c.Conditions.Where(x => x is TriggerCommandCondition).SingleOrDefault() as TriggerCommandCondition;
            if (t != null)
            {
                // The item is found by its Value, since the shown texts may be translated. An
                // undefined value matches nothing, which leaves the combo unselected.
                this.lstTrigger.SelectedItem = this.lstTrigger.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == t.Condition.ToString().ToUpper());
            }

            // Both lists are filled from _c only after the trigger combo is set; each refresh also
            // resets its buttons' enabled state.
            this.RefreshConditions();
            this.RefreshSteps();
        }

        #region button management
        /// <summary>
        /// The dialog closes with OK only when the preference is valid.
        /// Fields that pass are stored even when another field fails, so the name and trigger are
        /// written on every click.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool valid = true;

            // Reset first so a red mark from an earlier failed click clears once the value passes.
            this.txtPreference.BackColor = System.Drawing.SystemColors.Window;
            int pref = 0;
            // "abc" fails the parse and "-1" parses but fails the range check, and both leave
            // Preference unchanged; "0" and "5" are stored.
            if (!int.TryParse(this.txtPreference.Text, out pref))
            {
                this.txtPreference.BackColor = Color.Red;
                valid = false;
            }
            else if (pref < 0)
            {
                this.txtPreference.BackColor = Color.Red;
                valid = false;
            }
            else
            {
                this._c.Preference = pref;
            }

            // The name is stored without checks, so an empty name is accepted.
            this._c.Name = this.txtName.Text;

            TriggerCommandCondition t = this._c.Conditions.Where(x => x is TriggerCommandCondition).SingleOrDefault() as TriggerCommandCondition;
            if (t != null && this.lstTrigger.SelectedItem != null)
            {
                // With no trigger item selected the trigger is kept. The trigger is only updated
                // when the command already has a trigger condition; none is created here.
                t.Condition = (TriggerCondition)Enum.Parse(typeof(TriggerCondition), (this.lstTrigger.SelectedItem as ValueTextItem).Value, true);
            }

            // The result is set here, not on btnOk: Mono closes a modal form as soon as a button
            // hands it a result, so None keeps the dialog open only when OK was never set.
            this.DialogResult = valid ? DialogResult.OK : DialogResult.None;
        }
        #endregion

        #region condition management

        /// <summary>
        /// Edit and Delete need a selection; index -1 means none, which is the state right after a
        /// refresh.
        /// </summary>
        private void lstConditions_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnConditionEdit.Enabled = this.lstConditions.SelectedIndex > -1;
            this.btnConditionDel.Enabled = this.lstConditions.SelectedIndex > -1;
        }

        
        /// <summary>
        /// After a successful add the list is rebuilt from _c and its last row is selected.
        /// </summary>
        private void btnConditionAdd_Click(object sender, EventArgs e)
        {
            frmAddCommandElement a = new frmAddCommandElement(CommandElementType.Condition, null);
            if (a.ShowDialog() == DialogResult.OK)
            {
                _c.AddItem(a.CommandElement);
                
                this.RefreshConditions();
                this.lstConditions.SelectedIndex = this.lstConditions.Items.Count - 1;
            }
        }

        private void btnConditionEdit_Click(object sender, EventArgs e)
        {
            // The selected element is passed so the sub-dialog opens with its kind fixed and its
            // values loaded.
            frmAddCommandElement a = new frmAddCommandElement(CommandElementType.Condition, this.lstConditions.SelectedItem as CommandElement);
            if (a.ShowDialog() == DialogResult.OK)
            {
                // The old element is taken out of Items and the edited one added through AddItem;
                // the list is then rebuilt and its last row selected.
                _c.Items.Remove(this.lstConditions.SelectedItem as CommandElement);
                _c.AddItem(a.CommandElement);
                 
                this.RefreshConditions();
                this.lstConditions.SelectedIndex = this.lstConditions.Items.Count - 1;
            }
        }

        private void btnConditionDel_Click(object sender, EventArgs e)
        {
            // Nothing is removed when the sub-list has no selection only if RemoveItem ignores
            // null; the button is disabled in that state by lstConditions_SelectedIndexChanged.
            _c.RemoveItem(this.lstConditions.SelectedItem as CommandElement);
            this.RefreshConditions();
        }

        /// <summary>
        /// Trigger conditions are left out because the trigger is edited through lstTrigger. The
        /// handler is called directly because Clear leaves no selection and the buttons must
        /// follow.
        /// </summary>
        private void RefreshConditions()
        {
            this.lstConditions.Items.Clear();
            this.lstConditions.Items.AddRange(_c.Conditions.Where(x => !(x is TriggerCommandCondition)).ToArray());
            this.lstConditions_SelectedIndexChanged(null, null);
        }

        #endregion

        #region step management

        /// <summary>
        /// Up needs an item above the selection and Down one below it; with 3 steps, index 0
        /// enables only Down, index 2 only Up, and index 1 both.
        /// </summary>
        private void lstSteps_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnStepEdit.Enabled = this.lstSteps.SelectedIndex > -1;
            this.btnStepDel.Enabled = this.lstSteps.SelectedIndex > -1;
            this.btnStepUp.Enabled = this.lstSteps.SelectedIndex > 0;
            this.btnStepDown.Enabled = this.lstSteps.SelectedIndex < this.lstSteps.Items.Count - 1 && this.lstSteps.SelectedIndex > -1;
        }

        private void btnStepAdd_Click(object sender, EventArgs e)
        {
            // Same flow as adding a condition, but the sub-dialog offers step kinds and the new
            // step ends up as the selected last row.
            frmAddCommandElement a = new frmAddCommandElement(CommandElementType.Step, null);
            if (a.ShowDialog() == DialogResult.OK)
            {
                _c.AddItem(a.CommandElement);

                this.RefreshSteps();
                this.lstSteps.SelectedIndex = this.lstSteps.Items.Count - 1;
            }
        }

        private void btnStepEdit_Click(object sender, EventArgs e)
        {
            frmAddCommandElement a = new frmAddCommandElement(CommandElementType.Step, this.lstSteps.SelectedItem as CommandElement);
            if (a.ShowDialog() == DialogResult.OK)
            {
                // Remove before RefreshSteps, because rebuilding the list drops the selection that
                // identifies the old step. The edited step keeps the old one's place in the order.
                int order = (this.lstSteps.SelectedItem as CommandStep).Order;
                _c.Items.Remove(this.lstSteps.SelectedItem as CommandElement);
                _c.AddItem(a.CommandElement);
                (a.CommandElement as CommandStep).Order = order;

                this.RefreshSteps();
                // ListBox matches this against its items, so the edited step is reselected if
                // Steps returns that same instance.
                this.lstSteps.SelectedItem = a.CommandElement;
            }
        }

        private void btnStepDel_Click(object sender, EventArgs e)
        {
            // Deleting rebuilds the list, which clears the selection and disables the step buttons
            // again.
            _c.RemoveItem(this.lstSteps.SelectedItem as CommandElement);
            this.RefreshSteps();
        }

        /// <summary>
        /// The list order follows the order of _c.Steps, so moving a step only shows once the list
        /// is rebuilt.
        /// </summary>
        private void RefreshSteps()
        {
            this.lstSteps.Items.Clear();
            this.lstSteps.Items.AddRange(_c.Steps);
            this.lstSteps_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// StepDown moves the step at the selected index, and the selection follows it; from index
        /// 1 it goes to 2. The button is enabled only above the last row, so selected + 1 stays in
        /// range.
        /// </summary>
        private void btnStepDown_Click(object sender, EventArgs e)
        {
            int selected = this.lstSteps.SelectedIndex;
            _c.StepDown(selected);
            this.RefreshSteps();
            this.lstSteps.SelectedIndex = selected + 1;
        }

        /// <summary>
        /// Mirror of btnStepDown_Click; the button is enabled only for index 1 or more, so selected
        /// - 1 is never below 0.
        /// </summary>
        private void btnStepUp_Click(object sender, EventArgs e)
        {
            int selected = this.lstSteps.SelectedIndex;
            _c.StepUp(selected);
            this.RefreshSteps();
            this.lstSteps.SelectedIndex = selected - 1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommands));
            this.btnConditionAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstTrigger = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPreference = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnConditionDel = new System.Windows.Forms.Button();
            this.btnConditionEdit = new System.Windows.Forms.Button();
            this.lstConditions = new System.Windows.Forms.ListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnStepUp = new System.Windows.Forms.Button();
            this.btnStepDown = new System.Windows.Forms.Button();
            this.btnStepDel = new System.Windows.Forms.Button();
            this.btnStepEdit = new System.Windows.Forms.Button();
            this.lstSteps = new System.Windows.Forms.ListBox();
            this.btnStepAdd = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConditionAdd
            // 
            resources.ApplyResources(this.btnConditionAdd, "btnConditionAdd");
            this.btnConditionAdd.Name = "btnConditionAdd";
            this.btnConditionAdd.UseVisualStyleBackColor = true;
            this.btnConditionAdd.Click += new System.EventHandler(this.btnConditionAdd_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lstTrigger);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtPreference);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lstTrigger
            // 
            resources.ApplyResources(this.lstTrigger, "lstTrigger");
            this.lstTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstTrigger.FormattingEnabled = true;
            this.lstTrigger.Name = "lstTrigger";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtPreference
            // 
            resources.ApplyResources(this.txtPreference, "txtPreference");
            this.txtPreference.Name = "txtPreference";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.btnConditionDel);
            this.groupBox2.Controls.Add(this.btnConditionEdit);
            this.groupBox2.Controls.Add(this.lstConditions);
            this.groupBox2.Controls.Add(this.btnConditionAdd);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnConditionDel
            // 
            resources.ApplyResources(this.btnConditionDel, "btnConditionDel");
            this.btnConditionDel.Name = "btnConditionDel";
            this.btnConditionDel.UseVisualStyleBackColor = true;
            this.btnConditionDel.Click += new System.EventHandler(this.btnConditionDel_Click);
            // 
            // btnConditionEdit
            // 
            resources.ApplyResources(this.btnConditionEdit, "btnConditionEdit");
            this.btnConditionEdit.Name = "btnConditionEdit";
            this.btnConditionEdit.UseVisualStyleBackColor = true;
            this.btnConditionEdit.Click += new System.EventHandler(this.btnConditionEdit_Click);
            // 
            // lstConditions
            // 
            resources.ApplyResources(this.lstConditions, "lstConditions");
            this.lstConditions.FormattingEnabled = true;
            this.lstConditions.Name = "lstConditions";
            this.lstConditions.SelectedIndexChanged += new System.EventHandler(this.lstConditions_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnStepUp);
            this.groupBox3.Controls.Add(this.btnStepDown);
            this.groupBox3.Controls.Add(this.btnStepDel);
            this.groupBox3.Controls.Add(this.btnStepEdit);
            this.groupBox3.Controls.Add(this.lstSteps);
            this.groupBox3.Controls.Add(this.btnStepAdd);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnStepUp
            // 
            resources.ApplyResources(this.btnStepUp, "btnStepUp");
            this.btnStepUp.Name = "btnStepUp";
            this.btnStepUp.UseVisualStyleBackColor = true;
            this.btnStepUp.Click += new System.EventHandler(this.btnStepUp_Click);
            // 
            // btnStepDown
            // 
            resources.ApplyResources(this.btnStepDown, "btnStepDown");
            this.btnStepDown.Name = "btnStepDown";
            this.btnStepDown.UseVisualStyleBackColor = true;
            this.btnStepDown.Click += new System.EventHandler(this.btnStepDown_Click);
            // 
            // btnStepDel
            // 
            resources.ApplyResources(this.btnStepDel, "btnStepDel");
            this.btnStepDel.Name = "btnStepDel";
            this.btnStepDel.UseVisualStyleBackColor = true;
            this.btnStepDel.Click += new System.EventHandler(this.btnStepDel_Click);
            // 
            // btnStepEdit
            // 
            resources.ApplyResources(this.btnStepEdit, "btnStepEdit");
            this.btnStepEdit.Name = "btnStepEdit";
            this.btnStepEdit.UseVisualStyleBackColor = true;
            this.btnStepEdit.Click += new System.EventHandler(this.btnStepEdit_Click);
            // 
            // lstSteps
            // 
            resources.ApplyResources(this.lstSteps, "lstSteps");
            this.lstSteps.FormattingEnabled = true;
            this.lstSteps.Name = "lstSteps";
            this.lstSteps.SelectedIndexChanged += new System.EventHandler(this.lstSteps_SelectedIndexChanged);
            // 
            // btnStepAdd
            // 
            resources.ApplyResources(this.btnStepAdd, "btnStepAdd");
            this.btnStepAdd.Name = "btnStepAdd";
            this.btnStepAdd.UseVisualStyleBackColor = true;
            this.btnStepAdd.Click += new System.EventHandler(this.btnStepAdd_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmCommands
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCommands";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        private System.Windows.Forms.Button btnConditionAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPreference;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox lstConditions;
        private System.Windows.Forms.Button btnConditionEdit;
        private System.Windows.Forms.Button btnConditionDel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnStepDel;
        private System.Windows.Forms.Button btnStepEdit;
        private System.Windows.Forms.ListBox lstSteps;
        private System.Windows.Forms.Button btnStepAdd;
        private System.Windows.Forms.ComboBox lstTrigger;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnStepUp;
        private System.Windows.Forms.Button btnStepDown;
        #endregion
    }
}
