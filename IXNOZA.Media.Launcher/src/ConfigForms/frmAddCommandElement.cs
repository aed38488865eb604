/*
 * A dialog for choosing the kind of one condition or step and editing it through a panel made for
 * that kind. The constructor fills lstType for the requested element type. Selecting an item, in
 * code or by the user, runs lstType_SelectedIndexChanged, which assigns a new empty element to
 * CommandElement. The setter then replaces the panel in grp with the control that matches the
 * element's runtime type and hands the element to it. OK asks the current panel to Save and keeps
 * the dialog open on failure; callers read CommandElement after an OK result.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using IXNOZA.Media.Launcher.Commands;

namespace IXNOZA.Media.Launcher.ConfigForms
{
    public class frmAddCommandElement : Form
    {
        /// <summary>
        /// The panel shown in grp that holds the element being edited; it is replaced and disposed
        /// by the CommandElement setter on every assignment.
        /// </summary>
        protected ctlCommandElement _ctl = null;

        #region dialog stuff
        /// <summary>
        /// t picks which kinds are offered; a null e opens the dialog for a new element, otherwise
        /// e is loaded for editing.
        /// </summary>
        public frmAddCommandElement(CommandElementType t, CommandElement e)
        {
            this.InitializeComponent();

            this.lstType.DisplayMember = "Text";
            this.lstType.ValueMember = "Value";

            // These Value strings must match the ones tested in lstType_SelectedIndexChanged, and,
            // when editing, the first word of the element's ToConfig text.
            if (t == CommandElementType.Condition)
            {
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Condition_Filename, Value = "FILENAME" });
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Condition_Frequency, Value = "FREQUENCY" });
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Condition_Mediainfo, Value = "MEDIAINFO" });
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Condition_Ratio, Value = "RATIO" });
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Condition_Resolution, Value = "RESOLUTION" });
            }
            else if (t == CommandElementType.Step)
            {
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Step_Exec, Value = "EXEC" });
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Step_Http, Value = "HTTP" });
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Step_Path, Value = "PATH" });
                this.lstType.Items.Add(new ValueTextItem() { Text = Strings.Step_Wait, Value = "WAIT" });
            }

            if (e != null)
            {
                // Setting SelectedItem fires lstType_SelectedIndexChanged, which installs a fresh
                // empty element. The assignment of e below must come after it to replace that
                // element.
                this.lstType.SelectedItem = this.lstType.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == e.ToConfig().Split(' ').FirstOrDefault());
                // Disabled so an existing element cannot be switched to another kind while it is
                // edited.
                this.lstType.Enabled = false;

                this.CommandElement = e;
            }
            else
            {
                // For a new element, index 0 fires the change handler, so the dialog opens with an
                // empty element of the first listed kind: Filename for conditions, Exec for steps.
                this.lstType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The getter returns whatever element the current panel holds, so it reads through to _ctl
        /// rather than keeping its own copy.
        /// </summary>
        public virtual CommandElement CommandElement
        {
            get
            {
                return this._ctl.Element;
            }
            set
            {
                // On the first assignment _ctl is still null, and Controls.Remove ignores null.
                // The replaced panel is disposed.
                this.grp.Controls.Remove(this._ctl);
                this._ctl?.Dispose();
                // The checks use `is`, so an element matches the first listed class it is or
                // derives from; a type not listed gets the generic ctlCommandElement panel.
                if (value is FilenameCommandCondition)
                {
                    this._ctl = new ctlFilenameCommandCondition();
                }
                else if (value is FrequencyCommandCondition)
                {
                    this._ctl = new ctlFrequencyCommandCondition();
                }
                else if (value is MediaInfoCommandCondition)
                {
                    this._ctl = new ctlMediaInfoCommandCondition();
                }
                else if (value is RatioCommandCondition)
                {
                    this._ctl = new ctlRatioCommandCondition();
                }
                else if (value is ResolutionCommandCondition)
                {
                    this._ctl = new ctlResolutionCommandCondition();
                }
                else if (value is ExecutionCommandStep)
                {
                    this._ctl = new ctlExecutionCommandStep();
                }
                else if (value is HttpCommandStep)
                {
                    this._ctl = new ctlHttpCommandStep();
                }
                else if (value is PathCommandStep)
                {
                    this._ctl = new ctlPathCommandStep();
                }
                else if (value is WaitCommandStep)
                {
                    this._ctl = new ctlWaitCommandStep();
                }
                else
                {
                    this._ctl = new ctlCommandElement();
                }

                // The panel is added and sized before it receives the element, so it is already on
                // the form when Element is set.
                this.PlaceControl(this._ctl);
                this._ctl.Element = value;
            }
        }

        /// <summary>
        /// Fits c into grp below the type combo, with a 67 px top offset and 6 px margins on the
        /// other sides; for example, a 400x300 group gives a 388x227 panel at (6, 67).
        /// </summary>
        private void PlaceControl(Control c)
        {
            this.grp.Controls.Add(c);
            c.Location = new Point(6, 67);
            c.Size = new Size(this.grp.Width - 12, this.grp.Height - 73);
            c.Visible = true;
        }

        /// <summary>
        /// Maps the selected Value to a new empty element of the matching class; a Value not listed
        /// here leaves the current element and panel in place.
        /// </summary>
        private void lstType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueTextItem item = this.lstType.SelectedItem as ValueTextItem;

            if (item.Value == "FILENAME")
            {
                this.CommandElement = new FilenameCommandCondition();
            }
            else if (item.Value == "FREQUENCY")
            {
                this.CommandElement = new FrequencyCommandCondition();
            }
            else if (item.Value == "MEDIAINFO")
            {
                this.CommandElement = new MediaInfoCommandCondition();
            }
            else if (item.Value == "RATIO")
            {
                this.CommandElement = new RatioCommandCondition();
            }
            else if (item.Value == "RESOLUTION")
            {
                this.CommandElement = new ResolutionCommandCondition();
            }
            else if (item.Value == "EXEC")
            {
                this.CommandElement = new ExecutionCommandStep();
            }
            else if (item.Value == "HTTP")
            {
                this.CommandElement = new HttpCommandStep();
            }
            else if (item.Value == "PATH")
            {
                this.CommandElement = new PathCommandStep();
            }
            else if (item.Value == "WAIT")
            {
                this.CommandElement = new WaitCommandStep();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // When the panel's Save returns false, None keeps the dialog open so the input can be
            // corrected. The result is set here, not on btnOk, since Mono closes a modal form as
            // soon as a button hands it a result.
            this.DialogResult = this._ctl.Save() ? DialogResult.OK : DialogResult.None;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddCommandElement));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grp = new System.Windows.Forms.GroupBox();
            this.lstType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grp
            // 
            resources.ApplyResources(this.grp, "grp");
            this.grp.Controls.Add(this.lstType);
            this.grp.Controls.Add(this.label1);
            this.grp.Name = "grp";
            this.grp.TabStop = false;
            // 
            // lstType
            // 
            resources.ApplyResources(this.lstType, "lstType");
            this.lstType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstType.FormattingEnabled = true;
            this.lstType.Name = "lstType";
            this.lstType.SelectedIndexChanged += new System.EventHandler(this.lstType_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmAddCommandElement
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.grp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddCommandElement";
            this.grp.ResumeLayout(false);
            this.grp.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grp;
        private System.Windows.Forms.ComboBox lstType;
        private System.Windows.Forms.Label label1;
        #endregion
    }
}
