/*
 * Edits the path of a path step. LoadData puts it in one text box, and Save writes it back only
 * when it is not empty.
 */
using System.Drawing;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlPathCommandStep : ctlCommandElement
    {
        public ctlPathCommandStep() : base()
        {
            InitializeComponent();
        }
        public override void LoadData()
        {
            var elem = Element as PathCommandStep;
            txtPath.Text = elem.Path;
        }
        public override bool Save()
        {
            bool isvalid = true;
            txtPath.BackColor = System.Drawing.SystemColors.Window;
            // An empty path turns the box red and Save returns false without touching the element,
            // so the caller can keep the editor open.
            if (string.IsNullOrEmpty(txtPath.Text))
            {
                txtPath.BackColor = System.Drawing.Color.Red;
                isvalid = false;
            }
            if (isvalid)
            {
                (Element as PathCommandStep).Path = txtPath.Text;
                return true;
            }
            return false;
        }
    }
}
