// Stand-in for the IXNOZA.Media.Info wrapper and the MediaInfoLib binding: reads a media file's
// streams through Debian's libmediainfo (libmediainfo.so.0, UTF-8 "A" entry points).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using MediaInfoLib;

namespace MediaInfoLib
{
    /// <summary>
    /// This enum lists only General, Video, Audio and Text, unlike the MediaInfo library's
    /// StreamKind, which also has Other, Image and Menu after Text.
    /// </summary>
    public enum StreamKind
    {
        General = 0,
        Video = 1,
        Audio = 2,
        Text = 3
    }
}

namespace IXNOZA.Media.Info
{
    public class Stream
    {
        public string Format { get; set; } = string.Empty;
    }

    public class GeneralStream : Stream
    {
    }

    public class VideoStream : Stream
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public double FrameRate { get; set; }
    }

    public class AudioStream : Stream
    {
    }

    public class TextStream : Stream
    {
    }

    public class MediaFileInfo
    {
        public GeneralStream GeneralInfo { get; set; } = new GeneralStream();
        public List<VideoStream> VideoStreams { get; } = new List<VideoStream>();
        public List<AudioStream> AudioStreams { get; } = new List<AudioStream>();
        public List<TextStream> TextStreams { get; } = new List<TextStream>();
    }

    public class MediaInfoWrapper
    {
        private const string Lib = "libmediainfo.so.0";

        [DllImport(Lib)] private static extern IntPtr MediaInfoA_New();
        [DllImport(Lib)] private static extern UIntPtr MediaInfoA_Open(IntPtr handle, byte[] fileName);
        [DllImport(Lib)] private static extern IntPtr MediaInfoA_Get(IntPtr handle, int streamKind, UIntPtr streamNumber, byte[] parameter, int infoKind, int searchKind);
        [DllImport(Lib)] private static extern UIntPtr MediaInfoA_Count_Get(IntPtr handle, int streamKind, IntPtr streamNumber);
        [DllImport(Lib)] private static extern void MediaInfoA_Close(IntPtr handle);
        [DllImport(Lib)] private static extern void MediaInfoA_Delete(IntPtr handle);

        /// <summary>
        /// Reads every general, video, audio and text stream of the file; throws when the file
        /// cannot be opened.
        /// </summary>
        public MediaFileInfo Read(string fileName)
        {
            IntPtr handle = MediaInfoA_New();
            try
            {
                if (MediaInfoA_Open(handle, Utf8(fileName)).ToUInt64() == 0)
                    throw new System.IO.FileNotFoundException("MediaInfo could not open the media file.", fileName);
                var info = new MediaFileInfo();
                info.GeneralInfo.Format = Get(handle, StreamKind.General, 0, "Format");
                for (int i = 0; i < Count(handle, StreamKind.Video); i++)
                {
                    info.VideoStreams.Add(new VideoStream
                    {
                        Format = Get(handle, StreamKind.Video, i, "Format"),
                        Width = int.TryParse(Get(handle, StreamKind.Video, i, "Width"), out int w) ? w : 0,
                        Height = int.TryParse(Get(handle, StreamKind.Video, i, "Height"), out int h) ? h : 0,
                        FrameRate = double.TryParse(Get(handle, StreamKind.Video, i, "FrameRate"), NumberStyles.Float, CultureInfo.InvariantCulture, out double f) ? f : 0,
                    });
                }
                for (int i = 0; i < Count(handle, StreamKind.Audio); i++)
                    info.AudioStreams.Add(new AudioStream { Format = Get(handle, StreamKind.Audio, i, "Format") });
                for (int i = 0; i < Count(handle, StreamKind.Text); i++)
                    info.TextStreams.Add(new TextStream { Format = Get(handle, StreamKind.Text, i, "Format") });
                MediaInfoA_Close(handle);
                return info;
            }
            finally
            {
                MediaInfoA_Delete(handle);
            }
        }

        private static int Count(IntPtr handle, StreamKind kind)
        {
            return (int)MediaInfoA_Count_Get(handle, (int)kind, (IntPtr)(-1)).ToUInt64();
        }

        private static string Get(IntPtr handle, StreamKind kind, int number, string parameter)
        {
            // Info kind 1 is the value's text; search kind 0 looks the parameter up by name.
            IntPtr p = MediaInfoA_Get(handle, (int)kind, (UIntPtr)(uint)number, Utf8(parameter), 1, 0);
            if (p == IntPtr.Zero)
                return string.Empty;
            int len = 0;
            while (Marshal.ReadByte(p, len) != 0)
                len++;
            var bytes = new byte[len];
            Marshal.Copy(p, bytes, 0, len);
            return Encoding.UTF8.GetString(bytes);
        }

        private static byte[] Utf8(string s)
        {
            return Encoding.UTF8.GetBytes(s + "\0");
        }
    }
}
