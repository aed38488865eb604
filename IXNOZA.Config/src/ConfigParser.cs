/*
 * Reads and writes a line-based configuration file by reflecting over the public properties of a
 * settings class. ParseFile first resets every property to its attribute default. It then splits
 * each non-comment line into a verb and arguments, finds the property the verb names and converts
 * the arguments to that property's type. A property whose type implements IConfigSection opens a
 * section, and the lines that follow become items of that section until an "END" line. SaveConfig
 * walks the same properties in Order-then-name order, writes each as a verb line and follows each
 * section with its items and an END line. The protected section field carries the open section
 * from line to line, so all calls on one instance share it, and events report the start, each
 * element and the end of parsing and of saving.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace IXNOZA.Config
{
    /// <summary>
    /// ParseFile and SaveConfig are virtual and the helpers private, so a subclass sees parsing
    /// state only through the protected section field.
    /// </summary>
    public class ConfigParser
    {
        #region Protected Fields

        /// <summary>
        /// Non-null while lines are being routed into an open section. An "END" line clears it,
        /// and so does the start of each ParseFile call, so a file that stops inside a section
        /// leaves nothing open for the next one.
        /// </summary>
        protected IConfigSection section;

        #endregion Protected Fields

        #region Public Methods

        /// <summary>
        /// Returns a new T filled from the file. A missing file throws FileNotFoundException after
        /// defaults are applied but before any event fires. A line whose verb matches no property
        /// is skipped without error. A conversion error surfaces as an ArgumentException, which
        /// ends the parse without raising ConfigParseEnded.
        /// </summary>
        public virtual T ParseFile<T>(string filename) where T : new()
        {
            T config = new T();
            section = null;

            //SetDefaultValues
            SetDefaults<T>(config);

            // Sorting by name makes the lookup deterministic: when two properties match the same
            // verb, FirstOrDefault takes the alphabetically first.
            var properties = (typeof(T).GetProperties()).OrderBy(x => x.Name).ToArray();

            // A class without ConfigSettingsAttribute gets a fresh one, so the attribute's default
            // CommentMark still applies.
            var ca = (typeof(T).GetCustomAttributes().Where(x => x is ConfigSettingsAttribute).FirstOrDefault() as ConfigSettingsAttribute);

            if (ca == null)
            {
                ca = new ConfigSettingsAttribute();
            }

            var fileinfo = new FileInfo(filename);
            if (fileinfo.Exists)
            {
                // Raised only once the file is known to exist.
                DoConfigParseStarted();
                var lines = File.ReadAllLines(fileinfo.FullName);

                foreach (var rawLine in lines)
                {
                    // Trimming first means indented comment lines are skipped too, and
                    // whitespace-only lines count as empty and are ignored.
                    var line = rawLine.Trim();
                    if (line.Length > 0 && !line.StartsWith(ca.CommentMark))
                    {
                        var parsedLine = line.SplitArguments();

                        #region Section parsing

                        if (section == null)
                        {
                            // Matching is case-insensitive. A property whose ConfigOptionAttribute
                            // Name equals the verb wins. An attribute with a null Name adds null
                            // to the candidates and matches nothing.
                            PropertyInfo p =
                                (from i in properties
                                 where (from j in i.GetCustomAttributes()
                                        where j is ConfigOptionAttribute
                                        select (j as ConfigOptionAttribute).Name?.ToUpper()).Contains(parsedLine.Verb.ToUpper())
                                 select i).FirstOrDefault();

                            if (p == null)
                            {
                                // Falls back to the property's own name, also compared in upper
                                // case, so the verb "port" finds a property named Port.
                                p = (from i in properties
                                     where i.Name.ToUpper().Equals(parsedLine.Verb.ToUpper())
                                     select i).FirstOrDefault();
                            }

                            if (p != null)
                            {
                                // For an array-of-object property, ParseProperty returns a copy of
                                // the current array that is one element longer, so each repeated
                                // verb line appends one element. For a section type it also opens
                                // the section field as a side effect.
                                var value = ParseProperty(p, parsedLine, line, config);
                                // The returned value replaces the property outright, so for a
                                // plain option a later line with the same verb overrides an
                                // earlier one.
                                p.SetValue(config, value);
                                DoConfigElementParsed(parsedLine.Verb);
                            }
                        }
                        else
                        {
                            // Only "END" as verb closes the section. Any other verb goes to the
                            // section, which decides the item type.
                            if (parsedLine.Verb.ToUpper() == "END")
                            {
                                section = null;
                            }
                            else
                            {
                                var objectType = section.GetTypeFromVerb(parsedLine.Verb);

                                // Arguments map by position onto the item type's properties, and
                                // their count must match exactly.
                                object o = ParseOptionObject(parsedLine, objectType, line);

                                // Items are added in file order.
                                section.AddItem(o);
                            }
                        }
                        #endregion Section parsing
                    }
                }
                // Reached only when every line was handled without an exception.
                DoConfigParseEnded();
            }
            else
            {
                throw new FileNotFoundException("Configuration file not found.", filename);
            }

            return config;
        }

        /// <summary>
        /// Returns false without writing anything or raising any event when the file exists and
        /// overwrite is false. Otherwise it writes the whole file and returns true. With
        /// writeDefaults false, a scalar option equal to its default produces no arguments. Option
        /// objects and section items always carry every value.
        /// </summary>
        public virtual bool SaveConfig(string filename, object config, bool overwrite = false, bool writeDefaults = true)
        {
            var fileinfo = new FileInfo(filename);

            if (fileinfo.Exists && !overwrite)
            {
                return false;
            }
            else
            {
                DoConfigSaveStarted();
                var configAttribute = (config.GetType().GetCustomAttributes().Where(x => x is ConfigSettingsAttribute).FirstOrDefault() as ConfigSettingsAttribute);

                if (configAttribute == null)
                {
                    configAttribute = new ConfigSettingsAttribute();
                }

                // Each ParsedLine renders to one or more text lines through ToCompleteString with
                // the file's comment mark. SelectMany flattens them into one list in option order.
                var lines = SaveObject(config, writeDefaults).Select(x => x.ToCompleteString(configAttribute.CommentMark)).SelectMany(x => x).ToList();

                // Drops empty lines at the top, such as a blank line requested before the first
                // option, so the file starts with content.
                while (lines.Count > 0 && lines[0] == string.Empty)
                {
                    lines.RemoveAt(0);
                }

                File.WriteAllLines(fileinfo.FullName, lines);
            }
            DoConfigSaveEnded();

            return true;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Turns one object's properties into ParsedLines, recursing through WriteOptionObject for
        /// nested objects and WriteSection for sections. Properties named Items in any case and
        /// those marked with ConfigOptionIgnoreAttribute are left out. The rest come in
        /// ConfigOptionAttribute.Order, with unattributed ones last through int.MaxValue and ties
        /// broken by name. ParseOptionObject uses the same filter and order, which is what lets a
        /// line written here be read back by position.
        /// </summary>
        private ParsedLine[] SaveObject(object configObject, bool writeDefaults)
        {
            var list = new List<ParsedLine>();

            var cca = (configObject.GetType().GetCustomAttributes().Where(x => x is ConfigSettingsAttribute).FirstOrDefault() as ConfigSettingsAttribute);

            if (cca == null)
            {
                cca = new ConfigSettingsAttribute();
            }

            var properties = (from p in configObject.GetType().GetProperties()
                              where p.Name.ToUpper() != "ITEMS"
                              where (from o in p.GetCustomAttributes()
                                     where o is ConfigOptionIgnoreAttribute
                                     select o).Count() == 0
                              orderby (p.GetCustomAttributes().Where(x => x is ConfigOptionAttribute).FirstOrDefault() != null ? (p.GetCustomAttributes().Where(x => x is ConfigOptionAttribute).FirstOrDefault() as ConfigOptionAttribute).Order : int.MaxValue)
                              select p).ThenBy(x => x.Name).ToArray();

            foreach (var p in properties)
            {
                var ca = (p.GetCustomAttributes().Where(x => x is ConfigOptionAttribute).FirstOrDefault() as ConfigOptionAttribute);

                // The verb is the upper-cased attribute Name when set, otherwise the upper-cased
                // property name. Reading compares in upper case as well.
                var verb = p.Name.ToUpper();

                if (ca != null && !string.IsNullOrEmpty(ca.Name))
                {
                    verb = ca.Name.ToUpper();
                }

                // Arrays of string, int and double go to the else branch and are written as one
                // line with many arguments. Other element types, including section types, get one
                // line per element with the same verb, which is how ParseProperty reads them back.
                if (p.PropertyType.IsArray && p.PropertyType.GetElementType().IsSubclassOf(typeof(object)) &&
                    !new Type[] { typeof(string), typeof(int), typeof(double) }.Contains(p.PropertyType.GetElementType()))
                {
                    Array arr = p.GetValue(configObject) as Array;
                    bool first = true;

                    foreach (var element in arr)
                    {
                        // Only the first element carries the option's comment and, when
                        // BlankLineBetweenOptions is set, the blank line before it, so plain
                        // elements stay grouped together.
                        var pl = new ParsedLine
                        {
                            Verb = verb,
                            BlankLineBefore = cca.BlankLineBetweenOptions ? first : false,
                            Comment = first ? (ca != null ? ca.Comment : null) : null,
                        };
                        // A null element still produces a line for the verb, but no arguments are
                        // assigned here.
                        if (element != null)
                        {
                            pl.Args = WriteOptionObject(element, writeDefaults);
                        }

                        list.Add(pl);

                        // A section element is followed by its items and an END line, so each such
                        // element gets its own blank line before it when BlankLineBetweenOptions
                        // is set.
                        if (p.PropertyType.GetElementType().GetInterfaces().Contains(typeof(IConfigSection)))
                        {
                            pl.BlankLineBefore = cca.BlankLineBetweenOptions;
                            list.AddRange(WriteSection(element as IConfigSection, writeDefaults));
                        }

                        first = false;
                    }
                }
                else
                {
                    var pl = new ParsedLine
                    {
                        Verb = verb,
                        BlankLineBefore = cca.BlankLineBetweenOptions,
                        Comment = ca != null ? ca.Comment : null,
                        Args = WritePropertyArgs(p, ca, configObject, writeDefaults)
                    };
                    list.Add(pl);

                    if (p.PropertyType.GetInterfaces().Contains(typeof(IConfigSection)))
                    {
                        list.AddRange(WriteSection(p.GetValue(configObject) as IConfigSection, writeDefaults));
                    }
                }
                // Raised once per property, not once per array element. Nested objects raise it
                // too, because WriteOptionObject goes through this method.
                DoConfigElementSaved(verb);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Converts a line's arguments into a value of p's type. Scalars take the first argument
        /// and arrays of string, int and double take all of them. Enums go through ParseOptionEnum,
        /// and other objects are built by position in ParseOptionObject. Arrays of other objects
        /// return a copy of the current array grown by one parsed item. configObject is null when
        /// the call is for a property of an option object, and object arrays are refused then.
        /// </summary>
        private object ParseProperty(PropertyInfo p, ParsedLine parsedLine, string line, object configObject)
        {
            if (p.PropertyType == typeof(int) || p.PropertyType == typeof(int?))
            {
                var ca = p.GetCustomAttributes().Where(x => x is ConfigOptionIntAttribute).FirstOrDefault() as ConfigOptionIntAttribute;
                // Bounds come from ConfigOptionIntAttribute. Without it, int.MinValue and
                // int.MaxValue mean no limit, because ParseOptionInts skips a check whose bound
                // equals one of those values.
                int min = ca != null ? ca.Min : int.MinValue;
                int max = ca != null ? ca.Max : int.MaxValue;
                int[] opt = ParseOptionInts(parsedLine, min, max);
                if (opt.Length > 0)
                {
                    // Only the first value is kept, but every argument is still parsed and
                    // range-checked, so "3 x" fails on x.
                    return opt[0];
                }
            }
            else if (p.PropertyType == typeof(int[]))
            {
                var ca = p.GetCustomAttributes().Where(x => x is ConfigOptionIntArrayAttribute).FirstOrDefault() as ConfigOptionIntArrayAttribute;
                int min = ca != null ? ca.Min : int.MinValue;
                int max = ca != null ? ca.Max : int.MaxValue;
                int[] opt = ParseOptionInts(parsedLine, min, max);
                return opt;
            }
            else if (p.PropertyType == typeof(double) || p.PropertyType == typeof(double?))
            {
                var ca = p.GetCustomAttributes().Where(x => x is ConfigOptionDoubleAttribute).FirstOrDefault() as ConfigOptionDoubleAttribute;
                double min = ca != null ? ca.Min : double.MinValue;
                double max = ca != null ? ca.Max : double.MaxValue;
                // ParseOptionDoubles parses with this separator. Without the attribute, "." is
                // used whatever the current culture.
                var cdp = ca != null ? ca.DecimalSeparator : ".";
                double[] opt = ParseOptionDoubles(parsedLine, min, max, cdp);
                if (opt.Length > 0)
                {
                    return opt[0];
                }
            }
            else if (p.PropertyType == typeof(double[]))
            {
                var ca = p.GetCustomAttributes().Where(x => x is ConfigOptionDoubleArrayAttribute).FirstOrDefault() as ConfigOptionDoubleArrayAttribute;
                double min = ca != null ? ca.Min : double.MinValue;
                double max = ca != null ? ca.Max : double.MaxValue;
                var cdp = ca != null ? ca.DecimalSeparator : ".";
                double[] opt = ParseOptionDoubles(parsedLine, min, max, cdp);
                return opt;
            }
            else if (p.PropertyType == typeof(string))
            {
                // A string option needs at least one argument, and any extra arguments are
                // ignored.
                if (parsedLine.Args.Length == 0)
                {
                    throw new ArgumentException(string.Format("{0} missing argument", parsedLine.Verb), parsedLine.Verb);
                }

                return parsedLine.Args[0];
            }
            else if (p.PropertyType == typeof(string[]))
            {
                // All arguments are taken as they are, and there may be none.
                return parsedLine.Args;
            }
            else if (p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?))
            {
                return ParseOptionBool(parsedLine);
            }
            else if (p.PropertyType.IsEnum)
            {
                // ParseOptionEnum is generic and the enum type is known only at run time, so the
                // method is found by name as a non-public instance method and closed over the
                // property type. An ArgumentException thrown inside it reaches the caller wrapped
                // in TargetInvocationException.
                return typeof(ConfigParser).GetMethod("ParseOptionEnum", BindingFlags.Instance | BindingFlags.NonPublic).
                        MakeGenericMethod(p.PropertyType).Invoke(this, new object[] { parsedLine });
            }
            else if (p.PropertyType.IsArray && p.PropertyType.GetElementType().IsSubclassOf(typeof(object)))
            {
                if (configObject == null)
                {
                    throw new ArgumentException(string.Format("{0} property type array of objects not supported in sub config property", parsedLine.Verb));
                }

                object item = ParseOptionObject(parsedLine, p.PropertyType.GetElementType(), line);

                // When the element type is a section, the new item becomes the open section and
                // ParseFile sends the following lines to it until END.
                if (p.PropertyType.GetElementType().GetInterfaces().Contains(typeof(IConfigSection)) && section == null)
                {
                    section = item as IConfigSection;
                }

                // This depends on the property already holding an array, which SetDefaults
                // provides by assigning an empty array when no default is declared.
                Array arr = p.GetValue(configObject) as Array;
                // Grows the array by one: with two elements, a length-3 array is made, indexes 0
                // and 1 are copied and the new item goes to index 2.
                Array newArr = Activator.CreateInstance(p.PropertyType, arr.GetLength(0) + 1) as Array;

                Array.Copy(arr, newArr, arr.GetLength(0));

                newArr.SetValue(item, arr.GetLength(0));

                return newArr;
            }
            else if (p.PropertyType.IsSubclassOf(typeof(object)))
            {
                // A single-object property is replaced on each matching line, so the last line
                // wins. A section type also opens the section.
                object item = ParseOptionObject(parsedLine, p.PropertyType, line);

                if (p.PropertyType.GetInterfaces().Contains(typeof(IConfigSection)) && section == null)
                {
                    section = item as IConfigSection;
                }

                return item;
            }
            else
            {
                throw new ArgumentException(string.Format("ConfigParser: unsupported property type '{0}' for argument '{1}'", p.PropertyType.ToString(), parsedLine.Verb), parsedLine.Verb);
            }

            throw new ArgumentException(string.Format("ParseProperty: unknown error in line '{0}'.", line));
        }

        /// <summary>
        /// Produces the argument strings for one property of scalar, scalar-array, enum or
        /// nested-object type. With writeDefaults false, a value equal to the declared default, or
        /// to a zero-like fallback when none is declared, yields an empty array. Null values, empty
        /// arrays and empty strings also yield empty arrays.
        /// </summary>
        private string[] WritePropertyArgs(PropertyInfo p, ConfigOptionAttribute a, object configObject, bool writeDefaults)
        {
            string[] args = new string[] { };

            if (p.PropertyType == typeof(int) || p.PropertyType == typeof(int?))
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                // The fallback 0 is a boxed int, so Equals compares values. For example, a value
                // of 0 with writeDefaults false yields no arguments.
                if (defaultValue == null) defaultValue = 0;

                var pi = p.GetValue(configObject);

                if (pi != null)
                {
                    int v = (int)pi;

                    if (!defaultValue.Equals(v) || writeDefaults)
                    {
                        args = new string[] { v.ToString() };
                    }
                }
            }
            else if (p.PropertyType == typeof(int[]))
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                if (defaultValue == null) defaultValue = new int[] { };

                int[] v = (int[])p.GetValue(configObject);

                if (defaultValue.Equals(v) == false || writeDefaults)
                {
                    if (v != null && v.Length != 0)
                    {
                        args = v.Select(x => x.ToString()).ToArray();
                    }
                }
            }
            else if (p.PropertyType == typeof(double) || p.PropertyType == typeof(double?))
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                if (defaultValue == null) defaultValue = 0.0;

                var pi = p.GetValue(configObject);

                if (pi != null)
                {
                    double v = (double)pi;

                    var co = a as ConfigOptionDoubleAttribute;
                    var cdp = co != null ? co.DecimalSeparator : ".";

                    // A NumberFormatInfo built like this formats with the given separator. For
                    // example, 3.5 with "," becomes "3,5", which ParseOptionDoubles reads back
                    // with the same separator.
                    NumberFormatInfo nfi = new NumberFormatInfo() { NumberDecimalSeparator = cdp };

                    if (!defaultValue.Equals(v) || writeDefaults)
                    {
                        args = new string[] { v.ToString(nfi) };
                    }
                }
            }
            else if (p.PropertyType == typeof(double[]))
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                if (defaultValue == null) defaultValue = new double[] { };

                double[] v = (double[])p.GetValue(configObject);

                var co = a as ConfigOptionDoubleAttribute;
                var cdp = co != null ? co.DecimalSeparator : ".";

                NumberFormatInfo nfi = new NumberFormatInfo() { NumberDecimalSeparator = cdp };

                if (defaultValue.Equals(v) == false || writeDefaults)
                {
                    if (v != null && v.Length != 0)
                    {
                        args = v.Select(x => x.ToString(nfi)).ToArray();
                    }
                }
            }
            else if (p.PropertyType == typeof(string))
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                if (defaultValue == null) defaultValue = 0.0;

                var s = p.GetValue(configObject) as string;

                if (!defaultValue.Equals(s) || writeDefaults)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        args = new string[] { s };
                    }
                }
            }
            else if (p.PropertyType == typeof(string[]))
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                if (defaultValue == null) defaultValue = new string[] { };

                string[] v = p.GetValue(configObject) as string[];

                if (!defaultValue.Equals(v) || writeDefaults)
                {
                    if (v != null && v.Length != 0)
                    {
                        args = v;
                    }
                }
            }
            else if (p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?))
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                if (defaultValue == null) defaultValue = false;

                var pi = p.GetValue(configObject);

                if (pi != null)
                {
                    bool v = (bool)pi;

                    // With writeDefaults false, a bool is written only when the value differs from
                    // its default, which is false unless declared otherwise.
                    if ((bool)defaultValue != v || writeDefaults)
                    {
                        // iv indexes the two-entry table chosen below, false at index 0 and true
                        // at index 1, so true with NoYes writes "Yes". Every spelling written here
                        // is one that ParseOptionBool accepts.
                        int iv = v ? 1 : 0;
                        var format = BoolStringFormat.ZeroOne;
                        var co = a as ConfigOptionBoolAttribute;
                        string[] values = null;

                        if (co != null)
                        {
                            format = co.WritingFormat;
                        }

                        switch (format)
                        {
                            case BoolStringFormat.FalseTrue:
                                values = new string[] { "False", "True" };
                                break;

                            case BoolStringFormat.NoYes:
                                values = new string[] { "No", "Yes" };
                                break;

                            case BoolStringFormat.NY:
                                values = new string[] { "N", "Y" };
                                break;

                            case BoolStringFormat.OffOn:
                                values = new string[] { "Off", "On" };
                                break;

                            case BoolStringFormat.ZeroOne:
                                values = new string[] { "0", "1" };
                                break;
                        }

                        args = new string[] { values[iv] };
                    }
                }
            }
            else if (p.PropertyType.IsEnum)
            {
                object defaultValue = a != null ? a.GetDefaultValue() : null;
                // Without a declared default, the enum's zero value counts as the default.
                if (defaultValue == null) defaultValue = Enum.ToObject(p.PropertyType, 0);

                var pi = p.GetValue(configObject);

                if (!defaultValue.Equals(pi) || writeDefaults)
                {
                    // ToString gives the member name, which ParseOptionEnum reads back ignoring
                    // case.
                    args = new string[] { pi.ToString() };
                }
            }
            else if (p.PropertyType.IsSubclassOf(typeof(object)))
            {
                // A nested object becomes its own values flattened into arguments by position.
                object pi = p.GetValue(configObject);

                if (pi != null)
                {
                    args = WriteOptionObject(pi, writeDefaults);
                }
            }
            else
            {
                throw new ArgumentException(string.Format("ConfigWriter: unsupported property type '{0}' for property '{1}'", p.PropertyType.ToString(), p.Name), p.Name);
            }


            return args;
        }

        /// <summary>
        /// Assigns every public property of T, so anything T's constructor set is replaced by the
        /// attribute default or cleared. Array properties never stay null: without a default they
        /// get an empty array, which ParseProperty later grows one element at a time.
        /// </summary>
        private void SetDefaults<T>(T config)
        {
            var pt = typeof(T).GetProperties();
            foreach (var x in pt)
            {
                var a = (x.GetCustomAttributes().Where(y => y is ConfigOptionAttribute).FirstOrDefault() as ConfigOptionAttribute);

                object value = null;

                if (a != null)
                {
                    value = a.GetDefaultValue();
                }

                if (x.PropertyType.IsArray)
                {
                    if (value == null)
                    {
                        value = Activator.CreateInstance(x.PropertyType, 0);
                    }
                }

                x.SetValue(config, value);
            }
        }

        #endregion Private Methods

        #region Public Events

        public event EventHandler ConfigParseStarted;

        /// <summary>
        /// Sender is the parser and Argument is the verb just matched. Only top-level properties
        /// raise it; section items and END lines do not.
        /// </summary>
        public event ElementEventHandler ConfigElementParsed;

        public event EventHandler ConfigParseEnded;

        public event EventHandler ConfigSaveStarted;

        public event ElementEventHandler ConfigElementSaved;

        public event EventHandler ConfigSaveEnded;

        #endregion Public Events

        #region Private Methods

        private void DoConfigParseStarted()
        {
            ConfigParseStarted?.Invoke(this, new EventArgs());
        }

        private void DoConfigElementParsed(string ElementName)
        {
            ConfigElementParsed?.Invoke(this, new ElementEventArgs() { Argument = ElementName });
        }

        private void DoConfigParseEnded()
        {
            ConfigParseEnded?.Invoke(this, new EventArgs());
        }

        private void DoConfigSaveStarted()
        {
            ConfigSaveStarted?.Invoke(this, new EventArgs());
        }

        private void DoConfigElementSaved(string ElementName)
        {
            ConfigElementSaved?.Invoke(this, new ElementEventArgs() { Argument = ElementName });
        }

        private void DoConfigSaveEnded()
        {
            ConfigSaveEnded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Lists an enum's member names for error messages. The FieldType check drops the instance
        /// field that holds the underlying value, which GetFields also returns, and keeps only the
        /// named constants.
        /// </summary>
        private static IEnumerable<string> GetEnumValues<T>() where T : struct, IConvertible
        {
            if (typeof(T).IsEnum)
            {
                foreach (var f in typeof(T).GetFields())
                {
                    if (f.FieldType.IsEnum)
                    {
                        yield return f.Name;
                    }
                }
            }
            else
            {
                throw new ArgumentException("GetEnumValues only works for enums.", typeof(T).ToString());
            }
        }

        /// <summary>
        /// Accepts exactly one argument from a fixed set, ignoring case. "1", "ON", "TRUE", "YES"
        /// and "Y" give true and the other five give false, so "off" gives false and "maybe"
        /// throws.
        /// </summary>
        private bool ParseOptionBool(ParsedLine parsedLine)
        {
            if (parsedLine.Args.Length == 0)
            {
                throw new ArgumentException(string.Format("{0} missing argument (Accepted values: 0, 1, OFF, ON, FALSE, TRUE, NO, YES, N, Y)", parsedLine.Verb), parsedLine.Verb);
            }
            if (parsedLine.Args.Length > 1)
            {
                throw new ArgumentException(string.Format("{0} accepts only one argument (Accepted values: 0, 1, OFF, ON, FALSE, TRUE, NO, YES, N, Y)", parsedLine.Verb), parsedLine.Verb);
            }
            if (new[] { "0", "1", "OFF", "ON", "FALSE", "TRUE", "NO", "YES", "N", "Y" }.Contains(parsedLine.Args[0].ToUpper()))
            {
                return new[] { "1", "ON", "TRUE", "YES", "Y" }.Contains(parsedLine.Args[0].ToUpper());
            }

            throw new ArgumentException(string.Format("{0} bad argument '{1}' (Accepted values: 0, 1, OFF, ON, FALSE, TRUE, NO, YES, N, Y)", parsedLine.Verb, parsedLine.Args[0]), parsedLine.Verb);
        }

        /// <summary>
        /// Parses each argument as a double with NumberStyles.Float and the given separator, then
        /// checks it against the range. Bounds equal to double.MinValue or double.MaxValue mean
        /// unbounded and are left out of the messages. For example, with min 0, max 10 and ",",
        /// "2,5" gives 2.5, while "12" throws a bad-value error naming minimum 0 and maximum 10.
        /// </summary>
        private double[] ParseOptionDoubles(ParsedLine parsedLine, double min, double max, string decimalSeparator)
        {
            List<double> values = new List<double>();
            double v;
            NumberFormatInfo nfi = new NumberFormatInfo() { NumberDecimalSeparator = decimalSeparator };

            if (parsedLine.Args.Length == 0)
            {
                throw new ArgumentException(string.Format("{0} missing argument (Accepted values: floating point double precision number{1}{2})", parsedLine.Verb, (min == double.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == double.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                    parsedLine.Verb);
            }

            for (int n = 0; n < parsedLine.Args.Length; n++)
            {
                if (!double.TryParse(parsedLine.Args[n], NumberStyles.Float, nfi, out v))
                {
                    throw new ArgumentException(string.Format("{0} bad argument format '{1}' (Accepted values: floating point double precision number{2}{3})",
                        parsedLine.Verb, parsedLine.Args[n], (min == double.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == double.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                        parsedLine.Verb);
                }
                if (min != double.MinValue && v < min)
                {
                    throw new ArgumentException(string.Format("{0} bad argument value '{1}' (Accepted values: floating point double precision number{2}{3})",
                        parsedLine.Verb, parsedLine.Args[n], (min == double.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == double.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                        parsedLine.Verb);
                }
                if (max != double.MaxValue && v > max)
                {
                    throw new ArgumentException(string.Format("{0} bad argument value '{1}' (Accepted values: floating point double precision number{2}{3})",
                        parsedLine.Verb, parsedLine.Args[n], (min == double.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == double.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                        parsedLine.Verb);
                }
                values.Add(v);
            }
            return values.ToArray();
        }

        /// <summary>
        /// Requires exactly one argument and matches it ignoring case with Enum.TryParse, which
        /// also accepts a numeric string. Error messages list the member names in upper case.
        /// </summary>
        private T ParseOptionEnum<T>(ParsedLine parsedLine) where T : struct, IConvertible
        {
            T value;
            if (typeof(T).IsEnum)
            {
                if (parsedLine.Args.Length != 1)
                {
                    throw new ArgumentException(string.Format("{0} command accepts only one argument. (Accepted values: {1})", parsedLine.Verb, string.Join(", ", GetEnumValues<T>().Select(x => x.ToUpper()).ToArray())), parsedLine.Verb);
                }
                if (!Enum.TryParse(parsedLine.Args[0], true, out value))
                {
                    throw new ArgumentException(string.Format("{0} bad argument value '{1}'. (Accepted values: {2})", parsedLine.Verb, parsedLine.Args[0], string.Join(", ", GetEnumValues<T>().Select(x => x.ToUpper()).ToArray())), parsedLine.Verb);
                }
            }
            else
            {
                throw new ArgumentException("ParseOptionEnum only works for enums.", parsedLine.Verb);
            }
            return value;
        }

        /// <summary>
        /// Works like ParseOptionDoubles but for integers: at least one argument is needed and each
        /// is read with int.TryParse. A number outside the int range therefore fails as a format
        /// error, and bounds at int.MinValue or int.MaxValue count as absent.
        /// </summary>
        private int[] ParseOptionInts(ParsedLine parsedLine, int min, int max)
        {
            List<int> values = new List<int>();

            if (parsedLine.Args.Length == 0)
            {
                throw new ArgumentException(string.Format("{0} missing argument (Accepted values: integer number{1}{2})", parsedLine.Verb, (min == int.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == int.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                    parsedLine.Verb);
            }

            int v;
            for (int n = 0; n < parsedLine.Args.Length; n++)
            {
                if (!int.TryParse(parsedLine.Args[n], out v))
                {
                    throw new ArgumentException(string.Format("{0} bad argument format '{1}' (Accepted values: integer number{2}{3})",
                        parsedLine.Verb, parsedLine.Args[n], (min == int.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == int.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                        parsedLine.Verb);
                }
                if (min != int.MinValue && v < min)
                {
                    throw new ArgumentException(string.Format("{0} bad argument value '{1}' (Accepted values: integer number{2}{3})",
                        parsedLine.Verb, parsedLine.Args[n], (min == int.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == int.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                        parsedLine.Verb);
                }
                if (max != int.MaxValue && v > max)
                {
                    throw new ArgumentException(string.Format("{0} bad argument value '{1}' (Accepted values: integer number{2}{3})",
                        parsedLine.Verb, parsedLine.Args[n], (min == int.MinValue ? string.Empty : string.Format(" minimum {0}", min)), (max == int.MaxValue ? string.Empty : string.Format(" maximum {0}", max))),
                        parsedLine.Verb);
                }
                values.Add(v);
            }

            return values.ToArray();
        }

        /// <summary>
        /// Builds an instance of t and fills its properties from the arguments by position, using
        /// the same filter and order as SaveObject. Each property is parsed from a one-argument
        /// line with configObject null. Array properties of that object therefore get exactly one
        /// element, and object arrays are refused.
        /// </summary>
        private object ParseOptionObject(ParsedLine parsedLine, Type t, string line)
        {
            var o = Activator.CreateInstance(t);

            var po = t.GetProperties().
                     Where(x => x.Name.ToUpper() != "ITEMS").
                     Where(x => (from y in x.GetCustomAttributes()
                                 where y is ConfigOptionIgnoreAttribute
                                 select y).Count() == 0).
                     OrderBy(x => x.GetCustomAttributes().Where(y => y is ConfigOptionAttribute).FirstOrDefault() != null ? (x.GetCustomAttributes().Where(y => y is ConfigOptionAttribute).FirstOrDefault() as ConfigOptionAttribute).Order : int.MaxValue).
                     ThenBy(x => x.Name).ToArray();

            // Example: with properties ordered Host then Port, two arguments map the first to Host
            // and the second to Port, while three arguments throw "bad arguments list".
            if (po.Length != parsedLine.Args.Length)
            {
                throw new ArgumentException(string.Format("{0} bad arguments list", parsedLine.Verb));
            }

            for (int n = 0; n < po.Length; n++)
            {
                po[n].SetValue(o, ParseProperty(po[n], new ParsedLine() { Verb = parsedLine.Verb, Args = new[] { parsedLine.Args[n] } }, line, null));
            }

            return o;
        }

        private string[] WriteOptionObject(object obj, bool writeDefaults)
        {
            // Defaults are always written here: the line is read back by position.
            var parsedLines = SaveObject(obj, true);

            // Flattening loses line boundaries, so a property that writes no arguments, such as
            // a null string, writes an empty one to keep the positions.
            return parsedLines.Select(x => x.Args.Length == 0 ? new string[] { "" } : x.Args).SelectMany(x => x).ToArray();
        }

        /// <summary>
        /// Writes each item of the section as one line. Its verb is the upper-cased
        /// ConfigSectionItemAttribute Name, or otherwise the item's type name exactly as declared,
        /// and its arguments are all of the item's values by position. A null section still gets
        /// the closing END line.
        /// </summary>
        private ParsedLine[] WriteSection(IConfigSection section, bool writeDefaults)
        {
            List<ParsedLine> list = new List<ParsedLine>();

            if (section != null)
            {
                foreach (var item in section.GetItems())
                {
                    var ca = (item.GetType().GetCustomAttributes().Where(x => x is ConfigSectionItemAttribute).FirstOrDefault() as ConfigSectionItemAttribute);
                    var pl = new ParsedLine
                    {
                        Verb = item.GetType().Name
                    };
                    if (ca != null && !string.IsNullOrEmpty(ca.Name))
                    {
                        pl.Verb = ca.Name.ToUpper();
                    }
                    pl.Args = WriteOptionObject(item, writeDefaults);

                    list.Add(pl);
                }
            }

            // "END" closes the section on read. It is the line's one argument, with no verb, since a
            // line without arguments is not written and an empty argument is written as "".
            list.Add(new ParsedLine { Args = new string[] { "END" } });

            return list.ToArray();
        }

        #endregion Private Methods

        #region Public Delegates

        /// <summary>
        /// Signature of the per-element events, whose ElementEventArgs.Argument carries the verb.
        /// </summary>
        public delegate void ElementEventHandler(object sender, ElementEventArgs e);

        #endregion Public Delegates
    }
}
