/*
 * Edits a file name condition. The constructor fills the drop-down with one entry per string
 * comparison. LoadData copies the element's comparison and pattern into the controls. Save checks
 * the pattern and, only when it passes, writes both back into the same element. LoadData and Save
 * both read Element, so it has to be set before either one runs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlFilenameCommandCondition : ctlCommandElement
    {
        public ctlFilenameCommandCondition() : base()
        {
            InitializeComponent();
            // Each Value keeps a StringCondition name, which Save parses back into the enum.
            lstCondition.DisplayMember = "Text";
            lstCondition.ValueMember = "Value";
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_StartsWith, Value = "STARTSWITH" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_EndsWith, Value = "ENDSWITH" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_Contains, Value = "CONTAINS" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_NotContains, Value = "NOTCONTAINS" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_EqualTo, Value = "EQUALTO" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_NotEqualTo, Value = "NOTEQUALTO" });
            // Preselects the first entry so a new condition never starts with an empty comparison.
            lstCondition.SelectedIndex = 0;
        }
        public override void LoadData()
        {
            // Element must be a FilenameCommandCondition, or elem is null here.
            var elem = Element as FilenameCommandCondition;
            // Matching is by upper-cased enum name. If no item's Value matches, FirstOrDefault
            // gives null and the list shows no selection.
            lstCondition.SelectedItem = lstCondition.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == elem.Condition.ToString().ToUpper());
            txtPattern.Text = elem.Pattern;
        }
        public override bool Save()
        {
            bool isvalid = true;
            // Resetting the colour first clears a red mark left by an earlier failed Save once the
            // text has been fixed.
            txtPattern.BackColor = SystemColors.Window;
            // The pattern is required: the settings file line needs both arguments.
            if (string.IsNullOrEmpty(txtPattern.Text))
            {
                txtPattern.BackColor = Color.Red;
                isvalid = false;
            }
            // A pattern made only of spaces is not empty, so it is accepted. Element is changed
            // only inside this branch, so a failed Save leaves it as it was loaded.
            if (isvalid)
            {
                var elem = Element as FilenameCommandCondition;
                elem.Condition = (StringCondition)Enum.Parse(typeof(StringCondition), (lstCondition.SelectedItem as ValueTextItem).Value, true);
                elem.Pattern = txtPattern.Text;
                return true;
            }
            return false;
        }
    }
}
