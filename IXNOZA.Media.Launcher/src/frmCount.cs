/*
 * A borderless, maximized black window that shows a countdown number. Setting ShowCountdown or
 * Value redraws the label at once; Value 3 shows "3", while 0 or less, or a hidden countdown,
 * shows nothing.
 */
using System;
using System.Windows.Forms;

using IXNOZA.Media.Info;

namespace IXNOZA.Media.Launcher
{
    public partial class frmCount : Form
    {
        private bool _showCountDown = false;
        private int _value = 0;

        public frmCount()
        {
            // This runs before InitializeComponent creates counter, which is why RefreshLabel
            // checks counter for null.
            ShowCountdown = false;
            InitializeComponent();
            counter.Label = String.Empty;
        }

        public virtual bool ShowCountdown
        {
            get
            {
                return _showCountDown;
            }
            set
            {
                _showCountDown = value;
                RefreshLabel();
            }
        }

        public virtual int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                RefreshLabel();
            }
        }

        private void RefreshLabel()
        {
            if (counter != null)
            {
                counter.Label = ShowCountdown && Value > 0 ? Value.ToString() : String.Empty;
                // Processes pending window messages so the new number is painted even while the
                // caller keeps the UI thread busy.
                Application.DoEvents();
            }
        }
    }
}
