/*
 * Edits a video width range condition. LoadData shows the element's Min and Max. Save parses both
 * as whole pixel counts, marks each bad box red, and writes to Element only when both parse.
 */
using System.Drawing;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlResolutionCommandCondition : ctlCommandElement
    {
        public ctlResolutionCommandCondition() : base()
        {
            InitializeComponent();
        }
        public override void LoadData()
        {
            // Element must be a ResolutionCommandCondition, or elem is null here.
            var elem = Element as ResolutionCommandCondition;
            txtMin.Text = elem.Min.ToString();
            txtMax.Text = elem.Max.ToString();
        }
        public override bool Save()
        {
            bool isvalid = true;
            txtMin.BackColor = SystemColors.Window;
            txtMax.BackColor = SystemColors.Window;
            // Widths are whole numbers of pixels, so "1280.5" or "abc" is rejected.
            int min;
            // int.TryParse uses the current culture and allows surrounding spaces and a sign. So "
            // 1920 " gives 1920, and "-5" is accepted.
            if (!int.TryParse(txtMin.Text, out min))
            {
                txtMin.BackColor = Color.Red;
                isvalid = false;
            }
            int max;
            if (!int.TryParse(txtMax.Text, out max))
            {
                txtMax.BackColor = Color.Red;
                isvalid = false;
            }
            if (isvalid)
            {
                // This branch is reached only when both boxes parsed, so min and max hold parsed
                // values here.
                var elem = Element as ResolutionCommandCondition;
                elem.Min = min;
                elem.Max = max;
                return true;
            }
            return false;
        }
    }
}
