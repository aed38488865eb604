using System;

namespace IXNOZA.Config
{
    /// <summary>
    /// Base attribute for an item in the config file. Item must have a different Order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionAttribute : Attribute
    {
        /// <summary>
        /// Name to write under. This is by default the property's name
        /// </summary>
        public virtual string Name { get; set; }
        /// <summary>
        /// Which order to write this in the file. By default it's MaxValue
        /// </summary>
        public virtual int Order { get; set; }
        /// <summary>
        /// Comment to write before the property.
        /// </summary>
        public virtual string Comment { set; get; }

        /// <summary>
        /// Order starts at int.MaxValue, so every option that leaves it unset shares one value and
        /// falls last. Give options distinct Order values when their order in the file matters.
        /// </summary>
        public ConfigOptionAttribute()
        {
            Order = int.MaxValue;
        }

        /// <summary>
        /// Get's the default value of the option.
        /// </summary>
        public virtual object GetDefaultValue()
        {
            // Each typed subclass overrides this and returns its own Default, boxed. This base
            // version returns null, which also stands for no default.
            return null;
        }
    }

    /// <summary>
    /// Marks an property as a bool.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionBoolAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// Default value.
        /// </summary>
        public virtual bool Default { get; set; }
        /// <summary>
        /// The format to write bools in
        /// </summary>
        public virtual BoolStringFormat WritingFormat { get; set; }

        public ConfigOptionBoolAttribute()
        {
            Default = false;
            // Only the writing format is chosen here. Nothing in this attribute controls which
            // forms are accepted when reading.
            WritingFormat = BoolStringFormat.ZeroOne;
        }
        public override object GetDefaultValue()
        {
            return Default;
        }
    }

    /// <summary>
    /// Marks an property as an array of doubles as an option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionDoubleArrayAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// Min value, defaults to double.MinValue.
        /// </summary>
        public virtual double Min { get; set; }
        /// <summary>
        /// Max value, defaults to double.MaxValue.
        /// </summary>
        public virtual double Max { get; set; }
        /// <summary>
        /// The decimal separator to use. Defaults to ".".
        /// </summary>
        public virtual string DecimalSeparator { get; set; }
        /// <summary>
        /// The default value. Default is a 0-length array. Yes you'll have to type "new double[] { ... }"
        /// </summary>
        public virtual double[] Default { get; set; }

        public ConfigOptionDoubleArrayAttribute()
        {
            // double.MinValue is the most negative double, not the smallest positive one, so the
            // default limits together admit every finite value.
            Min = double.MinValue;
            Max = double.MaxValue;
            DecimalSeparator = ".";
            // A value given in the attribute replaces this array, so an empty Default means the
            // attribute set none. GetDefaultValue hands out this same instance, so a caller that
            // changes it changes the default for every later read.
            Default = new double[] { };
        }
        public override object GetDefaultValue()
        {
            return Default;
        }
    }

    /// <summary>
    /// Marks a property as a double as a config option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionDoubleAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// Min value, defaults to double.MinValue.
        /// </summary>
        public virtual double Min { get; set; }
        /// <summary>
        /// Max value, defaults to double.MaxValue.
        /// </summary>
        public virtual double Max { get; set; }
        /// <summary>
        /// The decimal separator to use for reading doubles. Defaults to ".".
        /// </summary>
        public virtual string DecimalSeparator { get; set; }
        /// <summary>
        /// The default value. Defaults to 0.
        /// </summary>
        public virtual double Default { get; set; }

        public ConfigOptionDoubleAttribute()
        {
            // double.MinValue is the most negative double, not the smallest positive one, so the
            // default limits together admit every finite value.
            Min = double.MinValue;
            Max = double.MaxValue;
            DecimalSeparator = ".";
            Default = 0;
        }
        public override object GetDefaultValue()
        {
            return Default;
        }
    }

    /// <summary>
    /// Marks a property an enum as a config option.
    /// </summary>
    public class ConfigOptionEnumAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// Default value. Optional, will be the first enum value if left blank.
        /// </summary>
        public virtual string Default { get; set; }
        /// <summary>
        /// The enum type.
        /// </summary>
        public virtual Type EnumType { get; set; }

        public ConfigOptionEnumAttribute()
        {

        }

        public override object GetDefaultValue()
        {
            // The first member in value order: the zero member when the enum has one.
            if (string.IsNullOrEmpty(Default))
                return Enum.GetValues(EnumType).GetValue(0);
            // find the type - can't refer to ParseEnumValue<T> because we don't know T
            // http://codereview.stackexchange.com/questions/19259/c-sharp-enum-type-parsing
            return typeof(ConfigOptionEnumAttribute)
                .GetMethod("ParseEnumValue")
                .MakeGenericMethod(EnumType)
                .Invoke(this, new object[] { Default });
        }

        /// <summary>
        /// Parses the enum's name into an actual enum value.
        /// </summary>
        public T ParseEnumValue<T>(string value) where T : struct, IConvertible
        {
            // The struct and IConvertible constraints still let int and double through, so the
            // enum check is needed here.
            if (typeof(T).IsEnum)
            {
                T result;
                // Matching ignores case, so "red" and "RED" both parse. Enum.TryParse also accepts
                // numeric text and comma lists of names, and a number with no matching member
                // still parses.
                if (!Enum.TryParse<T>(value, true, out result))
                    throw new ArgumentException(
                        string.Format("Bad value '{0}' for type '{1}'", value, typeof(T)));
                return result;
            }
            else
                throw new ArgumentException("ParseEnumValue only works for enums.", value);
        }
    }

    /// <summary>
    /// Marks a property as an array of ints as a config option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionIntArrayAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// Min value, defaults to int.MinValue.
        /// </summary>
        public virtual int Min { get; set; }
        /// <summary>
        /// Max value, defaults to int.MaxValue.
        /// </summary>
        public virtual int Max { get; set; }
        /// <summary>
        /// The default value. Default is a 0-length array. Yes you'll have to type "new int[] { ... }"
        /// </summary>
        public virtual int[] Default { get; set; }

        public ConfigOptionIntArrayAttribute()
        {
            // The full int range is the default, so only limits set in the attribute narrow what
            // is accepted.
            Min = int.MinValue;
            Max = int.MaxValue;
            // A value given in the attribute replaces this array, so an empty Default means the
            // attribute set none. GetDefaultValue hands out this same instance, so a caller that
            // changes it changes the default for every later read.
            Default = new int[] { };
        }
        public override object GetDefaultValue()
        {
            return Default;
        }
    }

    /// <summary>
    /// Marks a property as an int as a config option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionIntAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// Min value, defaults to int.MinValue.
        /// </summary>
        public virtual int Min { get; set; }
        /// <summary>
        /// Max value, defaults to int.MaxValue.
        /// </summary>
        public virtual int Max { get; set; }
        /// <summary>
        /// The default value. Defaults to 0.
        /// </summary>
        public virtual int Default { get; set; }

        public ConfigOptionIntAttribute()
        {
            Min = int.MinValue;
            Max = int.MaxValue;
            Default = 0;
        }
        public override object GetDefaultValue()
        {
            return Default;
        }
    }

    /// <summary>
    /// Marks a property as an array of strings as a config option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionStringArrayAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// The default value, default is an empty array. 
        /// </summary>
        public virtual string[] Default { get; set; }

        public ConfigOptionStringArrayAttribute()
        {
            // GetDefaultValue hands out this same instance, so a caller that changes it changes
            // the default for every later read.
            Default = new string[] { };
        }

        public override object GetDefaultValue()
        {
            return Default;
        }
    }

    /// <summary>
    /// Marks a property as a string as a config option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigOptionStringAttribute : ConfigOptionAttribute
    {
        /// <summary>
        /// The default value. Defaults to null.
        /// </summary>
        public virtual string Default { get; set; }

        public ConfigOptionStringAttribute()
        {
            // A null result means no default was set, the same result the base GetDefaultValue
            // gives.
            Default = null;
        }
        public override object GetDefaultValue()
        {
            return Default;
        }
    }
}
