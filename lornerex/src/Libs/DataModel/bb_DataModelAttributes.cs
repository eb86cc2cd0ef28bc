/*
 * Resolves per-property metadata for the data model from custom attributes on reflected
 * properties, and wraps each kind of metadata in an editable object that can override it. The
 * static bbDM helpers fetch the first attribute of a requested type from a PropertyInfo. When that
 * attribute is absent they return a new attribute carrying a default, and the combo helpers look
 * up a display value by key using loose equality. Each DMProperty subclass keeps a local value
 * plus a Used flag, and its VALUE-suffixed getter returns the local value when Used is set.
 * Otherwise it pulls the PropertyInfo through the getPropertyInfo delegate and reads the matching
 * attribute through bbDM. Every setter reports the change through the valueChanged delegate, and
 * ToString marks unused objects with a leading asterisk.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using lornerex.Libs.DataModel;


namespace lornerex.Libs.DataModel
{
    /// <summary>
    /// Stateless helpers shared by all the DMProperty classes; each typed accessor below returns an
    /// attribute instance and never null, substituting a freshly built default when the property
    /// carries none.
    /// </summary>
    public static class bbDM
    {
        /// <summary>
        /// Returns the first attribute of attributeType declared directly on the property, or null
        /// when info is null or none is found; the caller casts the result to the concrete
        /// attribute type.
        /// </summary>
        public static Attribute GetAttribute(System.Reflection.PropertyInfo info, Type attributeType)
        {
            if (info == null)
                return null;

            // The false argument skips inherited attributes, so an attribute placed on an
            // overridden base property is not seen here.
            object[] attributes = info.GetCustomAttributes(attributeType, false);
            // With several matching attributes only the first one in the returned array is used.
            if (attributes != null && attributes.Length > 0)
                return attributes[0] as System.Attribute;
            
            return null;
        }

        public static bool HasComboValues(System.Reflection.PropertyInfo info)
        {
            // Only the presence of the combo attribute is tested; its values are not built.
            return bbDM.GetAttribute(info, typeof(bbDMComboValuesAttribute)) != null; 
        }

        /// <summary>
        /// Loose equality used to match combo keys: two nulls are equal, a single null is unequal,
        /// IComparable values compare through CompareTo, and everything else falls back to
        /// comparing ToString results.
        /// </summary>
        public static bool SameValue(object value1, object value2)
        {
            try
            {
                // The null cases are settled first, which keeps the ToString fallback below from
                // being reached with a null operand.
                if (value1 == null && value2 == null) 
                    return true;
                if (value1 == null) 
                    return false;
                if (value2 == null) 
                    return false;
                // CompareTo between different runtime types usually throws ArgumentException; for
                // example int 1 against long 1 throws, the catch swallows it, and the ToString
                // comparison "1" == "1" then returns true.
                if (value1 is IComparable && value2 is IComparable)
                    return (value1 as IComparable).CompareTo(value2) == 0;
            }
            catch
            {
            }
            // Reached both when a value is not IComparable and when CompareTo threw. For example,
            // the int 5 and the string "5" end up equal here.
            return value1.ToString() == value2.ToString();
        }

        /// <summary>
        /// Finds the combo attribute on the property, asks it to fill a list of key/value entries,
        /// and returns the Value of the first entry whose Key matches key under SameValue; returns
        /// null when there is no attribute or no match.
        /// </summary>
        public static object GetComboValue(System.Reflection.PropertyInfo info, object key)
        {
            bbDMComboValuesAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMComboValuesAttribute)) as bbDMComboValuesAttribute;
            if (attribute == null)
                return null;

            // A new list is built on every call, so the entries are regenerated by the attribute
            // each time a value is looked up.
            List<bbDMComboValue> values = new List<bbDMComboValue>();
            attribute.GetComboValues(values);
            // Linear scan in list order; with duplicate keys the earliest entry wins.
            foreach (bbDMComboValue value in values)
                if (bbDM.SameValue(value.Key, key))
                    return value.Value;

            return null;
        }

        /// <summary>
        /// Wraps the lookup as text; an unmatched key and a matched null value both yield an empty
        /// string.
        /// </summary>
        public static string GetComboValueString(System.Reflection.PropertyInfo info, object key)
        {
            object value = bbDM.GetComboValue(info, key);
            if (value != null)
                return value.ToString();
            return "";
        }

        /// <summary>
        /// Same lookup as the PropertyInfo overload but starts from the attribute type itself,
        /// creating an instance with Activator.CreateInstance. That requires a public parameterless
        /// constructor, and the cast throws if the type is not a bbDMComboValuesAttribute.
        /// </summary>
        public static object GetComboValue(Type bbDMComboValuesAttributeType, object key)
        {
            bbDMComboValuesAttribute attribute = (bbDMComboValuesAttribute)Activator.CreateInstance(bbDMComboValuesAttributeType);
            if (attribute == null)
                return null;

            List<bbDMComboValue> values = new List<bbDMComboValue>();
            attribute.GetComboValues(values);
            foreach (bbDMComboValue value in values)
                if (bbDM.SameValue(value.Key, key))
                    return value.Value;

            return null;
        }

        /// <summary>
        /// Returns the complete list of entries that a fresh instance of the given combo attribute
        /// type produces, for callers that need every choice rather than one lookup.
        /// </summary>
        public static List<bbDMComboValue> GetComboValues(Type bbDMComboValuesAttributeType)
        {
            bbDMComboValuesAttribute attribute = (bbDMComboValuesAttribute)Activator.CreateInstance(bbDMComboValuesAttributeType);
            if (attribute == null)
                return null;

            List<bbDMComboValue> values = new List<bbDMComboValue>();
            attribute.GetComboValues(values);
            return values;
        }


        /// <summary>
        /// Text form of the type-based lookup, with the same empty-string result for a missing or
        /// null value.
        /// </summary>
        public static string GetComboValueString(Type bbDMComboValuesAttributeType, object key)
        {
            object value = bbDM.GetComboValue(bbDMComboValuesAttributeType, key);
            if (value != null)
                return value.ToString();
            return "";
        }


        /// <summary>
        /// This accessor and the ones after it follow one pattern: read the attribute, and if it is
        /// missing build one holding the default that the matching DMProperty subclass also uses.
        /// </summary>
        public static bbDMCaptionAttribute Caption(System.Reflection.PropertyInfo info)
        {
            bbDMCaptionAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMCaptionAttribute)) as bbDMCaptionAttribute;
            if (attribute == null)
                attribute = new bbDMCaptionAttribute("");
            return attribute;
        }

        /// <summary>
        /// The default measure text "default length" matches the field initializer and DefaultValue
        /// of DMMeasureValueProperty.
        /// </summary>
        public static bbDMMeasureValueAttribute MeasureValue(System.Reflection.PropertyInfo info)
        {
            bbDMMeasureValueAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMMeasureValueAttribute)) as bbDMMeasureValueAttribute;
            if (attribute == null)
                attribute = new bbDMMeasureValueAttribute("default length");
            return attribute;
        }

        public static bbDMFormatAttribute Format(System.Reflection.PropertyInfo info)
        {
            bbDMFormatAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMFormatAttribute)) as bbDMFormatAttribute;
            if (attribute == null)
                attribute = new bbDMFormatAttribute("");
            return attribute;
        }

        public static bbDMUnitsAttribute Units(System.Reflection.PropertyInfo info)
        {
            bbDMUnitsAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMUnitsAttribute)) as bbDMUnitsAttribute;
            if (attribute == null)
                attribute = new bbDMUnitsAttribute("");
            return attribute;
        }

        /// <summary>
        /// A missing size attribute is replaced by one built from 0.
        /// </summary>
        public static bbDMValueSizeAttibute ValueSize(System.Reflection.PropertyInfo info)
        {
            bbDMValueSizeAttibute attribute = bbDM.GetAttribute(info, typeof(bbDMValueSizeAttibute)) as bbDMValueSizeAttibute;
            if (attribute == null)
                attribute = new bbDMValueSizeAttibute(0);
            return attribute;
        }

        /// <summary>
        /// Null values count as allowed when the property has no attribute.
        /// </summary>
        public static bbDMEnableNullAttribute EnableNull(System.Reflection.PropertyInfo info)
        {
            bbDMEnableNullAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMEnableNullAttribute)) as bbDMEnableNullAttribute;
            if (attribute == null)
                attribute = new bbDMEnableNullAttribute(true);
            return attribute;
        }

        public static bbDMLocalizeDateTimeAttribute LocalizeDateTime(System.Reflection.PropertyInfo info)
        {
            bbDMLocalizeDateTimeAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMLocalizeDateTimeAttribute)) as bbDMLocalizeDateTimeAttribute;
            if (attribute == null)
                attribute = new bbDMLocalizeDateTimeAttribute(false);
            return attribute;
        }

        /// <summary>
        /// A missing reference attribute is replaced by one built from null and an empty string.
        /// </summary>
        public static bbDMReferenceAttribute Reference(System.Reflection.PropertyInfo info)
        {
            bbDMReferenceAttribute attribute = bbDM.GetAttribute(info, typeof(bbDMReferenceAttribute)) as bbDMReferenceAttribute;
            if (attribute == null)
                attribute = new bbDMReferenceAttribute(null, "");
            return attribute;
        }

        /// <summary>
        /// Default range is 0 to 100 with validation switched off.
        /// </summary>
        public static bbDMNumberRangeAttibute NumberRange(System.Reflection.PropertyInfo info)
        {
            bbDMNumberRangeAttibute attribute = bbDM.GetAttribute(info, typeof(bbDMNumberRangeAttibute)) as bbDMNumberRangeAttibute;
            if (attribute == null)
                attribute = new bbDMNumberRangeAttibute(0, 100, false);
            return attribute;
        }

        /// <summary>
        /// Default range runs from 1 January 1900 to 1 January 2100 with validation switched off.
        /// </summary>
        public static bbDMDateTimeRangeAttibute DateTimeRange(System.Reflection.PropertyInfo info)
        {
            bbDMDateTimeRangeAttibute attribute = bbDM.GetAttribute(info, typeof(bbDMDateTimeRangeAttibute)) as bbDMDateTimeRangeAttibute;
            if (attribute == null)
                attribute = new bbDMDateTimeRangeAttibute(new DateTime(1900, 1, 1), new DateTime(2100, 1, 1), false);
            return attribute;
        }
    }



    // DMGetPropertyInfo and DMValueChanged are declared in bbDMClientServerST.cs and bbDataStoreEditor.cs.

    public class DMProperty
    {
        /// <summary>
        /// When false the subclasses ignore their locally stored values and report the
        /// attribute-derived ones instead.
        /// </summary>
        private bool used = false;

        [DefaultValue(false)]
        public bool Used
        {
            get { return used; }
            set
            {
                used = value;
                // Like every setter in these classes this invokes the delegate unconditionally, so
                // valueChanged must be non-null whenever a property is assigned.
                this.valueChanged(this);
            }
        }
        /// <summary>
        /// Called lazily by the VALUE getters to reach the reflected property whose attributes
        /// supply the defaults; it may return null.
        /// </summary>
        protected DMGetPropertyInfo getPropertyInfo;
        /// <summary>
        /// Receives the DMProperty object that was changed, not the new value.
        /// </summary>
        protected DMValueChanged valueChanged;

        /// <summary>
        /// Both delegates are only stored here and are first invoked by later getters and setters.
        /// </summary>
        public DMProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged)
        {
            this.getPropertyInfo = getPropertyInfo;
            this.valueChanged = valueChanged;
        }


        /// <summary>
        /// Wraps the subclass text in parentheses and prefixes "*" when the local value is not in
        /// use. For example, an unused caption property resolving to Width prints "*(Width)", and a
        /// used one prints "(Width)".
        /// </summary>
        public override string ToString()
        {
            if (!used)
            {
                return "*(" + GET_TOSTRING() + ")";
            }
            return "(" + GET_TOSTRING() + ")";
        }

        /// <summary>
        /// Subclasses override this to supply their effective value as text.
        /// </summary>
        protected virtual string GET_TOSTRING()
        {
            return "NULL";
        }

    }

    /// <summary>
    /// Caption override; the effective caption either comes from this object or is translated from
    /// the property's caption attribute.
    /// </summary>
    public class DMCaptionProperty : DMProperty
    {
        private string caption = "";
        public DMCaptionProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue("")]
        public String Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                this.valueChanged(this);
            }
        }

        /// <summary>
        /// Returns the local caption when Used. Otherwise it reads the attribute caption and
        /// translates it with the key made from the property name plus "_Caption", so a property
        /// named Width uses "Width_Caption".
        /// </summary>
        [Browsable(false)]
        public String CaptionVALUE
        {
            get
            {
                if (Used)
                    return caption;
                else
                {
                    try
                    {
                        // Any exception from the delegate, the attribute lookup or the translation
                        // is swallowed, which leads to the "NULL" result below.
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                        {
                            // This local shadows the caption field, so the empty check and
                            // translation work on the attribute text, not the stored override.
                            string caption = bbDM.Caption(info).Caption;
                            // An empty or null attribute caption is returned unchanged without a
                            // translation call, so this path can return null.
                            if (caption == null || caption == "")
                                return caption;
                            else
                                return lornerex.App.bbApp.Lng.TranslateX(info.DeclaringType, info.Name + "_Caption", caption, null);
                        }
                    }
                    catch (Exception ex)
                    { 
                    }
                }
                // Reached only when the property info is null or an exception occurred.
                return "NULL";
            }
        }
        protected override string GET_TOSTRING()
        {
            return CaptionVALUE;
        }
    }

    /// <summary>
    /// Override for the measure text, falling back to the property's measure attribute when not in
    /// use.
    /// </summary>
    public class DMMeasureValueProperty : DMProperty
    {
        private string measureValue = "default length";

        public DMMeasureValueProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [Browsable(true)]
        [Localizable(true)]
        [DefaultValue("default length")]
        public String MeasureValue
        {
            get { return measureValue; }
            set
            {
                measureValue = value;
                this.valueChanged(this);
            }
        }

        /// <summary>
        /// Unlike captions and units, the measure text is returned without translation.
        /// </summary>
        [Browsable(false)]
        public String MeasureValueVALUE
        {
            get
            {
                if (Used)
                    return measureValue;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.MeasureValue(info).MeasureValue;
                    }
                    catch (Exception ex)
                    {                        
                    }
                }
                // Fallback used when the property info is unavailable or reading it failed; it
                // equals the attribute default.
                return "default length";
            }
        }
        protected override string GET_TOSTRING()
        {
            return MeasureValueVALUE;
        }
    }



    /// <summary>
    /// Override for the display format string; an empty string is the default at every level.
    /// </summary>
    public class DMFormatProperty : DMProperty
    {
        private string format = "";

        public DMFormatProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [Browsable(true)]
        [DefaultValue("")]
        [Localizable(true)]
        public String Format
        {
            get { return format; }
            set
            {
                format = value;
                this.valueChanged(this);
            }
        }

        /// <summary>
        /// Returns the stored format when Used, else the attribute's format; any failure gives an
        /// empty string.
        /// </summary>
        [Browsable(false)]
        public string FormatVALUE
        {
            get
            {
                if (Used)
                    return format;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.Format(info).Format;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return "";
            }
        }
        protected override string GET_TOSTRING()
        {
            return FormatVALUE;
        }
    }



    /// <summary>
    /// Override for the units text, resolved and translated the same way as captions.
    /// </summary>
    public class DMUnitsProperty : DMProperty
    {
        private string units = "";
        public DMUnitsProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [Browsable(true)]
        [DefaultValue("")]
        [Localizable(true)]
        public String Units
        {
            get { return units; }
            set
            {
                units = value;
                valueChanged(this);
            }
        }

        /// <summary>
        /// Mirrors the caption getter, but the translation key ends in "_Units" and the final
        /// fallback is an empty string rather than "NULL".
        /// </summary>
        [Browsable(false)]
        public string VALUE
        {
            get
            {
                if (Used)
                    return units;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                        {
                            // Shadows the units field; the checks below apply to the attribute
                            // text.
                            string units = bbDM.Units(info).Units;
                            if (units == null || units == "")
                                return units;
                            else
                                return lornerex.App.bbApp.Lng.TranslateX(info.DeclaringType, info.Name + "_Units", units, null);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return "";
            }
        }
        protected override string GET_TOSTRING()
        {
            return VALUE;
        }
    }

    /// <summary>
    /// Override for a value's length and precision; both fields start at 0, matching their
    /// DefaultValue attributes.
    /// </summary>
    public class DMValueSizeProperty : DMProperty
    {
        private int length;
        private int precision;

        public DMValueSizeProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [DefaultValue(0)]
        public int Legnth
        {
            get { return length; }
            set
            {
                length = value;
                this.valueChanged(this);
            }
        }

        [DefaultValue(0)]
        public int Precision
        {
            get { return precision; }
            set
            {
                precision = value;
                this.valueChanged(this);
            }
        }

        /// <summary>
        /// Reads only the length from the size attribute; PrecisionVALUE looks the attribute up
        /// again separately.
        /// </summary>
        [Browsable(false)]
        public int LengthVALUE
        {
            get
            {
                if (Used)
                    return length;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.ValueSize(info).Length;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// When Used the stored precision is returned even if the length was never set, because
        /// both fields share the single Used flag.
        /// </summary>
        [Browsable(false)]
        public int PrecisionVALUE
        {
            get
            {
                if (Used)
                    return precision;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.ValueSize(info).Precision;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Formats both resolved numbers in braces, for example length 10 and precision 2 give
        /// "{10,2}", which ToString wraps into "({10,2})".
        /// </summary>
        protected override string GET_TOSTRING()
        {
            return "{" + LengthVALUE.ToString() + "," + PrecisionVALUE.ToString() + "}";
        }
    }

    /// <summary>
    /// Override for whether a value may be null; defaults to allowed.
    /// </summary>
    public class DMEnableNullProperty : DMProperty
    {
        private bool enabled = true;

        public DMEnableNullProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                this.valueChanged(this);
            }
        }

        [Browsable(false)]
        public bool EnabledVALUE
        {
            get
            {
                if (Used)
                    return enabled;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.EnableNull(info).Enabled;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Has no local override: the null replacement value always comes from the attribute,
        /// whatever Used says, and is null when it cannot be read.
        /// </summary>
        [Browsable(false)]
        public object NullValueVALUE
        {
            get
            {
                try
                {
                    System.Reflection.PropertyInfo info = this.getPropertyInfo();
                    if (info != null)
                        return bbDM.EnableNull(info).NullValue;
                }
                catch (Exception ex)
                {
                }
                return null;
            }
        }
        protected override string GET_TOSTRING()
        {
            return EnabledVALUE.ToString();
        }
    }

    /// <summary>
    /// Override for a data connection reference; the stored value starts as a new empty
    /// bbDataConnection.
    /// </summary>
    public class DMReferenceProperty : DMProperty
    {
        private bbDataConnection reference = new bbDataConnection();

        public DMReferenceProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        /// <summary>
        /// The custom editor lets a property grid edit the connection, and Content visibility makes
        /// the designer serialize the connection's own members instead of assigning a new object.
        /// </summary>
        [System.ComponentModel.Editor(typeof(UIDataConnectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public bbDataConnection Reference
        {
            get { return reference; }
            set
            {
                reference = value;
                this.valueChanged(this);
            }
        }

        [Browsable(false)]
        public bbDataConnection ReferenceVALUE
        {
            get
            {
                // When Used the stored instance itself is returned, so changes made to it through
                // this getter affect the stored reference.
                if (Used)
                    return reference;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.Reference(info).Reference;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                // A new empty connection is created on each failed read, so repeated calls do not
                // return the same object.
                return new bbDataConnection();
            }
        }
        protected override string GET_TOSTRING()
        {
            return ReferenceVALUE.ToString();
        }
    }

    /// <summary>
    /// Override for a numeric range and whether values are checked against it; the fields start at
    /// 0, 100 and false, matching their DefaultValue attributes.
    /// </summary>
    public class DMNumberRangeProperty : DMProperty
    {
        private double minValue;
        /// <summary>
        /// Initialized to 100 so the field matches its DefaultValue and does not get serialized
        /// when untouched.
        /// </summary>
        private double maxValue = 100;
        private bool validateRange;

        public DMNumberRangeProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [DefaultValue(0d)]
        public double MinValue
        {
            get { return minValue; }
            set
            {
                minValue = value;
                this.valueChanged(this);
            }
        }
        [DefaultValue(100d)]
        public double MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                this.valueChanged(this);
            }
        }
        [DefaultValue(false)]
        public bool ValidateRange
        {
            get { return validateRange; }
            set
            {
                validateRange = value;
                this.valueChanged(this);
            }
        }

        /// <summary>
        /// Each of the three getters reads the range attribute on its own, and all three switch on
        /// the same Used flag.
        /// </summary>
        [Browsable(false)]
        public double MinValueVALUE
        {
            get
            {
                if (Used)
                    return this.minValue;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.NumberRange(info).MinValue;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return 0;
            }
        }
        [Browsable(false)]
        public double MaxValueVALUE
        {
            get
            {
                if (Used)
                    return maxValue;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.NumberRange(info).MaxValue;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                // When the property info is unavailable or reading fails the result is 0; a
                // property that merely lacks the attribute gets 100 through bbDM.NumberRange.
                return 0;
            }
        }
        [Browsable(false)]
        public bool ValidateRangeVALUE
        {
            get
            {
                if (Used)
                    return validateRange;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.NumberRange(info).ValidateRange;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return false;
            }
        }
        protected override string GET_TOSTRING()
        {
            return "(" + MinValueVALUE.ToString() + "," + MaxValueVALUE.ToString() + ")";
        }
    }

    /// <summary>
    /// Date counterpart of the numeric range, defaulting to 1 January 1900 through 1 January 2100.
    /// </summary>
    public class DMDateTimeRangeProperty : DMProperty
    {
        private DateTime minValue = new DateTime(1900, 1, 1);
        private DateTime maxValue = new DateTime(2100, 1, 1);
        private bool validateRange;
        public DMDateTimeRangeProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        public DateTime MinValue
        {
            get { return minValue; }
            set
            {
                minValue = value;
                this.valueChanged(this);
            }
        }
        public DateTime MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                this.valueChanged(this);
            }
        }
        [DefaultValue(false)]
        public bool ValidateRange
        {
            get { return validateRange; }
            set
            {
                validateRange = value;
                this.valueChanged(this);
            }
        }

        /// <summary>
        /// Returns the stored minimum when Used, else the attribute minimum, and falls back to 1
        /// January 1900 on failure.
        /// </summary>
        [Browsable(false)]
        public DateTime MinValueVALUE
        {
            get
            {
                if (Used)
                    return this.minValue;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.DateTimeRange(info).MinValue;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return new DateTime(1900, 1, 1);
            }
        }
        [Browsable(false)]
        public DateTime MaxValueVALUE
        {
            get
            {
                if (Used)
                    return maxValue;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.DateTimeRange(info).MaxValue;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return new DateTime(2100, 1, 1);
            }
        }
        [Browsable(false)]
        public bool ValidateRangeVALUE
        {
            get
            {
                if (Used)
                    return validateRange;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.DateTimeRange(info).ValidateRange;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// DateTime.ToString depends on the current culture, so this text varies between machines
        /// with different settings.
        /// </summary>
        protected override string GET_TOSTRING()
        {
            return "(" + MinValueVALUE.ToString() + "," + MaxValueVALUE.ToString() + ")";
        }
    }


    /// <summary>
    /// Override for whether date-time values are localized; the stored flag starts false.
    /// </summary>
    public class DMLocalizeDateTimeProperty : DMProperty
    {
        private bool localize;
        public DMLocalizeDateTimeProperty(DMGetPropertyInfo getPropertyInfo, DMValueChanged valueChanged) : base(getPropertyInfo, valueChanged) { }

        [DefaultValue(false)]
        public bool Localize
        {
            get { return localize; }
            set
            {
                localize = value;
                this.valueChanged(this);
            }
        }

        [Browsable(false)]
        public bool LocalizeVALUE
        {
            get
            {
                if (Used)
                    return localize;
                else
                {
                    try
                    {
                        System.Reflection.PropertyInfo info = this.getPropertyInfo();
                        if (info != null)
                            return bbDM.LocalizeDateTime(info).Localize;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                // A failed read reports true here, while a property with no attribute reports
                // false through bbDM.LocalizeDateTime.
                return true;
            }
        }

        protected override string GET_TOSTRING()
        {
            return LocalizeVALUE.ToString();
        }
    }

}
