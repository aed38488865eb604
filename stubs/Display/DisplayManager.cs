// Stand-in for the IXNOZA.Media.Display library, which drives the monitor's display mode (a
// device). It keeps the current mode of each device name in memory, starting from the X display's
// screen size at 32 bits and 60 Hz, and prints the mode it sets instead of switching a monitor.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IXNOZA.Media.Display
{
    /// <summary>
    /// Rotation, clockwise: 0, 90, 180 and 270 degrees.
    /// </summary>
    public enum Orientation
    {
        Default = 0,
        Rotate90 = 1,
        Rotate180 = 2,
        Rotate270 = 3
    }

    public class DisplaySettings
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int BitCount { get; set; }
        public Orientation Orientation { get; set; }
        public int Frequency { get; set; }

        public override bool Equals(object obj)
        {
            return obj is DisplaySettings d && d.Width == Width && d.Height == Height && d.BitCount == BitCount
                && d.Orientation == Orientation && d.Frequency == Frequency;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0}x{1} {2} bits {3} Hz, orientation {4}°", Width, Height, BitCount, Frequency, (int)Orientation * 90);
        }
    }

    public static class DisplayManager
    {
        private static readonly Dictionary<string, DisplaySettings> _modes = new Dictionary<string, DisplaySettings>();

        public static DisplaySettings GetCurrentMode(string deviceName)
        {
            if (!_modes.TryGetValue(deviceName, out DisplaySettings mode))
            {
                var screen = Screen.PrimaryScreen.Bounds;
                mode = new DisplaySettings { Width = screen.Width, Height = screen.Height, BitCount = 32, Frequency = 60 };
                _modes[deviceName] = mode;
            }
            return mode;
        }

        public static void SetDisplayMode(DisplaySettings settings, string deviceName)
        {
            _modes[deviceName] = settings;
            Console.WriteLine(string.Format("Display stand-in: set {0} on {1}", settings, deviceName));
        }
    }
}
