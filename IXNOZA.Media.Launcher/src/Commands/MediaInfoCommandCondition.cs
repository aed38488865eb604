/*
 * Condition that tests one property of one stream in a media file's info against a text value. The
 * stream is chosen by kind (General, Video, Audio or Text) and by a 1-based index. The property is
 * read by reflection, by name, from the stream object and turned into a string, then compared
 * using one of six string operators. SetCondition parses five space-separated tokens in that
 * order, and ToConfig writes them back the same way. A missing stream or property throws
 * ArgumentException rather than failing the condition, and that exception passes through
 * Command.Evaluate to its caller.
 */
using System;
using System.Linq;
using System.Reflection;
using IXNOZA.Config;
using IXNOZA.Media.Info;
using MediaInfoLib;

namespace IXNOZA.Media.Launcher.Commands
{
    public class MediaInfoCommandCondition : CommandCondition
    {
        // command syntax:
        // 0             1             2    3           4              5
        // MEDIAINFO     streamkind    #    property    condition      value

        public MediaInfoCommandCondition()
        {
            // Defaults: general stream, index 1, EqualTo, with an empty property name and an empty
            // value.
            this.StreamType = StreamKind.General;
            this.StreamIndex = 1;
            this.PropertyName = "";
            this.Condition = StringCondition.EqualTo;
            this.PropertyValue = "";
        }

        [ConfigOption(Order = 1)]
        public virtual StreamKind StreamType { get; set; }

        /// <summary>
        /// The index is 1-based and is ignored when StreamType is General.
        /// </summary>
        [ConfigOption(Order = 2)]
        public virtual int StreamIndex { get; set; }

        [ConfigOption(Order = 3)]
        public virtual string PropertyName { get; set; }

        [ConfigOption(Order = 4)]
        public virtual StringCondition Condition { get; set; }

        [ConfigOption(Order = 5)]
        public virtual string PropertyValue { get; set; }

        public override CommandElement Clone()
        {
            return new MediaInfoCommandCondition
            {
                StreamType = this.StreamType,
                StreamIndex = this.StreamIndex,
                PropertyName = this.PropertyName,
                Condition = this.Condition,
                PropertyValue = this.PropertyValue,
            };
        }

        public override bool Evaluate(MediaFile file, TriggerCondition trigger)
        {
            if (file == null)
                return false;
            Stream s = null;
            // General has a single info block, so the index is not used.
            if (this.StreamType == StreamKind.General)
                s = file.Info.GeneralInfo;
            else if (this.StreamType == StreamKind.Video)
            {
                // The index is 1-based, so index 1 reads element 0. An index above the stream
                // count leaves s null, and so does any other stream kind; both cases throw below.
                if (this.StreamIndex <= file.Info.VideoStreams.Count)
                    s = file.Info.VideoStreams[this.StreamIndex - 1];
            }
            else if (this.StreamType == StreamKind.Audio)
            {
                if (this.StreamIndex <= file.Info.AudioStreams.Count)
                    s = file.Info.AudioStreams[this.StreamIndex - 1];
            }
            else if (this.StreamType == StreamKind.Text)
            {
                if (this.StreamIndex <= file.Info.TextStreams.Count)
                    s = file.Info.TextStreams[this.StreamIndex - 1];
            }
            if (s != null)
            {
                // Finds a public property by exact, case-sensitive name on the stream's runtime
                // type.
                var p = s.GetType().GetProperty(this.PropertyName);
                if (p != null)
                {
                    // Values are compared as their ToString text and case matters: a property
                    // whose value is 2 matches the value 2 under EqualTo.
                    var v = p.GetValue(s).ToString();
                    if (this.Condition == StringCondition.EqualTo)
                        return v == this.PropertyValue;
                    else if (this.Condition == StringCondition.NotEqualTo)
                        return v != this.PropertyValue;
                    else if (this.Condition == StringCondition.StartsWith)
                        return v.StartsWith(this.PropertyValue);
                    else if (this.Condition == StringCondition.EndsWith)
                        return v.EndsWith(this.PropertyValue);
                    else if (this.Condition == StringCondition.Contains)
                        return v.Contains(this.PropertyValue);
                    else if (this.Condition == StringCondition.NotContains)
                        return !v.Contains(this.PropertyValue);
                }
                else
                    throw new ArgumentException(string.Format("MEDIAINFO condition: could not find property '{2}' in '{0}' stream number {1}."
                        , Enum.GetName(typeof(StreamKind), this.StreamType)
                        , this.StreamIndex
                        , this.PropertyName));
            }
            else
                throw new ArgumentException(string.Format("MEDIAINFO condition: could not find '{0}' stream number {1}."
                    , Enum.GetName(typeof(StreamKind), this.StreamType)
                    , this.StreamIndex));
            // Reached only for an operator outside the six handled above.
            return false;
        }

        public override void SetCondition(string arguments)
        {
            // Splits on spaces and drops empty tokens, so none of the five values can contain a
            // space. "VIDEO 2 Prop CONTAINS x" sets kind Video, index 2, property Prop, operator
            // Contains and value x.
            var l = arguments.Split(new Char[] { ' ' }).Select(x => x.Trim()).Where(x => !String.IsNullOrEmpty(x)).ToArray();
            if (l.Length != 5)
                throw new ArgumentException(string.Format("MEDIAINFO condition: wrong parameters, expected 5 arguments, found {0}", l.Length));
            try
            {
                // Parsed regardless of case. Fields are set as each token passes, so a later
                // failure leaves the earlier fields already changed.
                this.StreamType = (StreamKind)Enum.Parse(typeof(StreamKind), l[0], true);
            }
            catch
            {
                throw new ArgumentException(string.Format("MEDIAINFO condition: unknown stream type '{0}'.", l[0]));
            }
            var i = 0;
            // Rejects non-numeric text and any value below 1.
            if (!Int32.TryParse(l[1], out i) || i < 1)
                throw new ArgumentException(string.Format("MEDIAINFO condition: stream index should not be zero (start at 1).", l[1]));
            this.StreamIndex = i;
            this.PropertyName = l[2];
            try
            {
                this.Condition = (StringCondition)Enum.Parse(typeof(StringCondition), l[3], true);
            }
            catch
            {
                throw new ArgumentException(string.Format("MEDIAINFO condition: unknown operator '{0}'.", l[3]));
            }
            this.PropertyValue = l[4];
        }

        public override string ToConfig()
        {
            // Enum names are written upper-cased; SetCondition parses them regardless of case, so
            // the line reads back.
            return string.Format("MEDIAINFO {0} {1} {2} {3} {4}"
                , this.StreamType.ToString().ToUpper()
                , this.StreamIndex
                , this.PropertyName
                , this.Condition.ToString().ToUpper()
                , this.PropertyValue);
        }

        public override string ToVerbose()
        {
            return string.Format("MediaInfo condition on stream #{1} of type '{0}', on property '{2}', {3} value '{4}'",
                Enum.GetName(typeof(MediaInfoLib.StreamKind), this.StreamType),
                this.StreamIndex,
                this.PropertyName,
                Enum.GetName(typeof(StringCondition), this.Condition),
                this.PropertyValue);
        }
    }
}
