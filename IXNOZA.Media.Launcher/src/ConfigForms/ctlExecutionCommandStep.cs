/*
 * Edits an execution step's executable path and arguments. LoadData copies both into the text
 * boxes, and Save validates them before writing them back.
 */
using System.Drawing;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlExecutionCommandStep : ctlCommandElement
    {
        public ctlExecutionCommandStep()
        {
            InitializeComponent();
        }
        public override void LoadData()
        {
            var elem = Element as ExecutionCommandStep;
            txtFilename.Text = elem.ExecutablePath;
            txtArguments.Text = elem.Arguments;
        }
        public override bool Save()
        {
            bool isvalid = true;
            // Colours are reset first, so a field marked red by an earlier failed Save clears once
            // it is fixed.
            txtFilename.BackColor = SystemColors.Window;
            txtArguments.BackColor = SystemColors.Window;
            // Only the filename is required; an empty argument string is accepted and saved.
            if (string.IsNullOrEmpty(txtFilename.Text))
            {
                txtFilename.BackColor = Color.Red;
                isvalid = false;
            }
            if (isvalid)
            {
                var elem = Element as ExecutionCommandStep;
                elem.ExecutablePath = txtFilename.Text;
                elem.Arguments = txtArguments.Text;
                return true;
            }
            return false;
        }
    }
}
