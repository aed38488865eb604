/*
 * Describes one media file to play: its name, whether it is the main media, its size, frame rate
 * and a MediaFileInfo object.
 */
using System;

using IXNOZA.Media.Info;

namespace IXNOZA.Media.Launcher
{
    public class MediaFile
    {
        public MediaFile()
        {
            FileName = String.Empty;
            MainMedia = false;
            // Width, Height and Frequency start at -1 rather than at a measured value.
            Width = -1;
            Height = -1;
            Frequency = -1;
            Info = new MediaFileInfo();
        }

        public virtual MediaFileInfo Info { get; set; }

        public virtual string FileName { get; set; }

        public virtual bool MainMedia { get; set; }

        public virtual int Width { get; set; }

        public virtual int Height { get; set; }

        public virtual double Frequency { get; set; }

        public virtual double Ratio
        {
            get
            {
                // Computed on each read in floating point, e.g. 1920 by 1080 gives about 1.778;
                // with both sizes still at -1 it gives 1, and a Height of 0 gives infinity or NaN.
                return (double)Width / Height;
            }
        }

        public override string ToString()
        {
            return String.Format(Strings.MediaFileToString, FileName, Width, Height, Ratio, Frequency);
        }
    }
}
