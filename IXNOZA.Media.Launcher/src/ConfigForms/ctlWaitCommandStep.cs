/*
 * Edits a wait step's duration as a whole number. LoadData shows it as text, and Save parses and
 * range-checks it before writing it back.
 */
using System.Drawing;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlWaitCommandStep : ctlCommandElement
    {
        public ctlWaitCommandStep() : base()
        {
            InitializeComponent();
        }
        public override void LoadData()
        {
            var elem = Element as WaitCommandStep;
            txtDuration.Text = elem.Duration.ToString();
        }
        public override bool Save()
        {
            bool isvalid = true;
            txtDuration.BackColor = System.Drawing.SystemColors.Window;
            int res;
            // Non-numeric input such as "abc" or "2.5" fails parsing and marks the box red.
            if (!int.TryParse(txtDuration.Text, out res))
            {
                txtDuration.BackColor = System.Drawing.Color.Red;
                isvalid = false;
            }
            else
            {
                // Only values of 1 or more are kept; "0" parses but is refused, so this control
                // never writes a zero or negative duration.
                if (res <= 0)
                {
                    txtDuration.BackColor = System.Drawing.Color.Red;
                    isvalid = false;
                }
            }
            if (isvalid)
            {
                (Element as WaitCommandStep).Duration = res;
                return true;
            }
            return false;
        }
    }
}
