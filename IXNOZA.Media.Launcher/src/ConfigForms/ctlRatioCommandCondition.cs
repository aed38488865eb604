/*
 * Edits an aspect-ratio range condition, where the ratio is width divided by height. LoadData
 * shows Min and Max with a dot as the decimal separator. Save parses both boxes and writes them
 * back only when both hold numbers.
 */
using System.Drawing;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlRatioCommandCondition : ctlCommandElement
    {
        public ctlRatioCommandCondition() : base()
        {
            InitializeComponent();
        }
        public override void LoadData()
        {
            // Element must be a RatioCommandCondition, or elem is null here.
            var elem = Element as RatioCommandCondition;
            var n = new System.Globalization.NumberFormatInfo();
            n.NumberDecimalSeparator = ".";
            // The dot-separated format shows a ratio like 1.78 as "1.78" in any culture, so Save
            // reads it back unchanged.
            txtMin.Text = elem.Min.ToString(n);
            txtMax.Text = elem.Max.ToString(n);
        }
        public override bool Save()
        {
            bool isvalid = true;
            txtMin.BackColor = SystemColors.Window;
            txtMax.BackColor = SystemColors.Window;
            // The decimal separator is a dot; a comma is read as one too.
            var n = new System.Globalization.NumberFormatInfo();
            n.NumberDecimalSeparator = ".";
            double min;
            // Example: "2,39" becomes "2.39" and parses to 2.39. Both boxes are tested, so every
            // bad one turns red at once.
            if (!double.TryParse(txtMin.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, n, out min))
            {
                txtMin.BackColor = Color.Red;
                isvalid = false;
            }
            double max;
            if (!double.TryParse(txtMax.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, n, out max))
            {
                txtMax.BackColor = Color.Red;
                isvalid = false;
            }
            // On failure Element keeps its previous Min and Max.
            if (isvalid)
            {
                var elem = Element as RatioCommandCondition;
                elem.Min = min;
                elem.Max = max;
                return true;
            }
            return false;
        }
    }
}
