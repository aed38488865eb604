/*
 * Checks how MediaInfoCommandCondition reads a property from one stream and compares it as text.
 * Evaluate builds, for every call, a file in memory with one general record and one video, audio
 * and text stream each. Stream indexes start at 1: index 1 finds the single audio stream, and
 * index 2 is an error.
 */
using System;
using IXNOZA.Media.Info;
using IXNOZA.Media.Launcher;
using IXNOZA.Media.Launcher.Commands;
using MediaInfoLib;
using Xunit;

namespace IXNOZA.Tests
{
    public class MediaInfoConditionTests
    {
        /// <summary>
        /// Each call builds a fresh file and condition, so cases share no state.
        /// </summary>
        private static bool Evaluate(StreamKind kind, int index, string property, StringCondition condition, string value)
        {
            var file = new MediaFile();
            file.Info.GeneralInfo.Format = "Matroska";
            file.Info.VideoStreams.Add(new VideoStream { Format = "AVC", Width = 640 });
            file.Info.AudioStreams.Add(new AudioStream { Format = "AAC LC" });
            file.Info.TextStreams.Add(new TextStream { Format = "UTF-8" });
            var c = new MediaInfoCommandCondition { StreamType = kind, StreamIndex = index, PropertyName = property, Condition = condition, PropertyValue = value };
            return c.Evaluate(file, TriggerCondition.MainPlay);
        }

        [Fact]
        public void EachStreamKindAndComparisonIsEvaluated()
        {
            // Width 640 is compared as the text "640", and each of the seven comparisons gets at
            // least one passing case.
            Assert.True(Evaluate(StreamKind.General, 1, "Format", StringCondition.EqualTo, "Matroska"));
            Assert.True(Evaluate(StreamKind.Video, 1, "Width", StringCondition.EqualTo, "640"));
            Assert.True(Evaluate(StreamKind.Video, 1, "Format", StringCondition.NotEqualTo, "HEVC"));
            Assert.True(Evaluate(StreamKind.Audio, 1, "Format", StringCondition.StartsWith, "AAC"));
            Assert.True(Evaluate(StreamKind.Text, 1, "Format", StringCondition.EndsWith, "-8"));
            Assert.True(Evaluate(StreamKind.Audio, 1, "Format", StringCondition.Contains, "C L"));
            Assert.True(Evaluate(StreamKind.Audio, 1, "Format", StringCondition.NotContains, "MP3"));
            // The audio format "AAC LC" does not equal "AVC", and the text stream's "UTF-8" does
            // not contain it.
            Assert.False(Evaluate(StreamKind.Audio, 1, "Format", StringCondition.EqualTo, "AVC"));
            Assert.False(Evaluate(StreamKind.Text, 1, "Format", StringCondition.Contains, "AVC"));
            // With no media file the condition is false rather than an error.
            Assert.False(new MediaInfoCommandCondition().Evaluate(null, TriggerCondition.Start));
        }

        [Fact]
        public void AMissingStreamOrPropertyIsAnError()
        {
            // A missing stream or property throws ArgumentException naming the stream kind and
            // number, or the property.
            Assert.Contains("could not find 'Audio' stream number 2", Assert.Throws<ArgumentException>(() => Evaluate(StreamKind.Audio, 2, "Format", StringCondition.EqualTo, "x")).Message);
            Assert.Contains("could not find property 'Bitrate'", Assert.Throws<ArgumentException>(() => Evaluate(StreamKind.Video, 1, "Bitrate", StringCondition.EqualTo, "x")).Message);
        }
    }
}
