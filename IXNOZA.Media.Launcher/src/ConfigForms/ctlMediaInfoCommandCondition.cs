/*
 * Edits a condition on a media stream property: stream type, stream index, property name, a string
 * comparison and the value to compare against. The constructor fills both drop-down lists with
 * items whose Value is an upper-case name and whose Text is a localized label. LoadData maps the
 * element's enum values to those items by upper-casing their names, and Save maps them back with a
 * case-insensitive Enum.Parse. Save writes nothing to the element unless every check passes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlMediaInfoCommandCondition : ctlCommandElement
    {
        public ctlMediaInfoCommandCondition() : base()
        {
            InitializeComponent();
            // Text is shown to the user, while Value holds the upper-case key that both LoadData
            // and Save rely on to match enum names.
            lstType.DisplayMember = "Text";
            lstType.ValueMember = "Value";
            lstCondition.DisplayMember = "Text";
            lstCondition.ValueMember = "Value";
            lstType.Items.Add(new ValueTextItem() { Text = Strings.StreamType_General, Value = "GENERAL" });
            lstType.Items.Add(new ValueTextItem() { Text = Strings.StreamType_Video, Value = "VIDEO" });
            lstType.Items.Add(new ValueTextItem() { Text = Strings.StreamType_Audio, Value = "AUDIO" });
            lstType.Items.Add(new ValueTextItem() { Text = Strings.StreamType_Text, Value = "TEXT" });
            // Each list starts on its first entry, so a fresh control has a selection before any
            // element is loaded.
            lstType.SelectedIndex = 0;
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_StartsWith, Value = "STARTSWITH" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_EndsWith, Value = "ENDSWITH" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_Contains, Value = "CONTAINS" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_NotContains, Value = "NOTCONTAINS" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_EqualTo, Value = "EQUALTO" });
            lstCondition.Items.Add(new ValueTextItem() { Text = Strings.StringCondition_NotEqualTo, Value = "NOTEQUALTO" });
            lstCondition.SelectedIndex = 0;
        }
        public override void LoadData()
        {
            var elem = Element as MediaInfoCommandCondition;
            // Element must be a MediaInfoCommandCondition, or elem is null here. Entries are found
            // by Value, since the shown texts may be translated; an undefined value matches none
            // and the list is left with no selection.
            lstType.SelectedItem = lstType.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == elem.StreamType.ToString().ToUpper());
            txtIndex.Text = elem.StreamIndex.ToString();
            txtProperty.Text = elem.PropertyName;
            lstCondition.SelectedItem = lstCondition.Items.Cast<ValueTextItem>().FirstOrDefault(x => x.Value == elem.Condition.ToString().ToUpper());
            txtValue.Text = elem.PropertyValue;
        }
        public override bool Save()
        {
            bool isvalid = true;
            txtIndex.BackColor = System.Drawing.SystemColors.Window;
            txtProperty.BackColor = System.Drawing.SystemColors.Window;
            int res;
            // Text that is not an integer, such as an empty box or "1.5", fails here and marks the
            // field red.
            if (!int.TryParse(txtIndex.Text, out res))
            {
                txtIndex.BackColor = System.Drawing.Color.Red;
                isvalid = false;
            }
            else
            {
                // Zero and negative numbers are refused, so the smallest accepted index is 1; for
                // example "0" or "-2" turn the box red, while "1" passes.
                if (res <= 0)
                {
                    txtIndex.BackColor = System.Drawing.Color.Red;
                    isvalid = false;
                }
            }
            // A list left with no selection must be set before the element can be written.
            if (lstType.SelectedItem == null || lstCondition.SelectedItem == null)
                isvalid = false;
            // The property name is required, but the compared value in txtValue is not checked and
            // may be empty.
            if (string.IsNullOrEmpty(txtProperty.Text))
            {
                txtProperty.BackColor = System.Drawing.Color.Red;
                isvalid = false;
            }
            if (isvalid)
            {
                var elem = Element as MediaInfoCommandCondition;
                // The selected item's value is parsed back to the enum ignoring case.
                elem.StreamType = (MediaInfoLib.StreamKind)Enum.Parse(typeof(MediaInfoLib.StreamKind), (lstType.SelectedItem as ValueTextItem).Value, true);
                // res still holds the parsed index here, since isvalid can only be true when
                // TryParse succeeded.
                elem.StreamIndex = res;
                elem.PropertyName = txtProperty.Text;
                elem.Condition = (StringCondition)Enum.Parse(typeof(StringCondition), (lstCondition.SelectedItem as ValueTextItem).Value, true);
                elem.PropertyValue = txtValue.Text;
                return true;
            }
            return false;
        }
    }
}
