/*
 * Edits the URL of an HTTP step. LoadData puts it in one text box, and Save writes it back only
 * when it is not empty.
 */
using System.Drawing;
using System.Windows.Forms;
using IXNOZA.Media.Launcher.Commands;
namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlHttpCommandStep : ctlCommandElement
    {
        public ctlHttpCommandStep() : base()
        {
            InitializeComponent();
        }
        public override void LoadData()
        {
            var elem = Element as HttpCommandStep;
            txtURL.Text = elem.URL;
        }
        public override bool Save()
        {
            bool isvalid = true;
            txtURL.BackColor = System.Drawing.SystemColors.Window;
            // An empty URL turns the box red and returns false, leaving the element unchanged; the
            // text is not otherwise checked as a URL.
            if (string.IsNullOrEmpty(txtURL.Text))
            {
                txtURL.BackColor = System.Drawing.Color.Red;
                isvalid = false;
            }
            if (isvalid)
            {
                (Element as HttpCommandStep).URL = txtURL.Text;
                return true;
            }
            return false;
        }
    }
}
