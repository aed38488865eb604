/*
 * Base editor for one command element: setting Element stores it and at once calls the overridable
 * LoadData, while Save reports whether the edited values were accepted.
 */
using IXNOZA.Media.Launcher.Commands;

namespace IXNOZA.Media.Launcher.ConfigForms
{
    public partial class ctlCommandElement : System.Windows.Forms.UserControl
    {
        public ctlCommandElement()
        {
            InitializeComponent();
        }
        private CommandElement _element;
        public virtual CommandElement Element
        {
            get
            {
                return _element;
            }
            set
            {
                _element = value;
                // Subclasses fill their fields here, so Element should be set after construction.
                LoadData();
            }
        }
        public virtual void LoadData()
        {

        }
        public virtual bool Save()
        {
            return true;
        }
    }
}
