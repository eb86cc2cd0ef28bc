/*
 * Holds per-value settings as slots that each remember whether they were set, and merges nodes
 * slot by slot. An XNode owns one XNodeValue per setting through getter-only properties, so the
 * slot objects themselves are never replaced and merging only copies values into them. Layering
 * several nodes by calling AddValue in turn lets the last node that set a slot win.
 */
using System;
using lornerex.App.Datamodel;

namespace lornerex.XML
{
    /// <summary>
    /// One optional setting of an XNode: unset until Set, back to unset after Delete. An unset slot
    /// reads its default.
    /// </summary>
    public class XNodeValue<T>
    {
        private readonly T defaultValue;
        private T value;

        /// <summary>
        /// The default is fixed at construction. Delete makes the slot read it again but never
        /// changes it.
        /// </summary>
        public XNodeValue(T defaultValue = default)
        {
            this.defaultValue = defaultValue;
        }

        public bool HasValue { get; private set; }

        /// <summary>
        /// Before Set, or after Delete, this reads the constructor's default rather than
        /// default(T). EnableNull, for example, reads true until it is set.
        /// </summary>
        public T Value => HasValue ? value : defaultValue;

        public void Set(T newValue)
        {
            value = newValue;
            HasValue = true;
        }

        public void Delete()
        {
            // Clearing the stored value lets a reference it held be released. Value already hides
            // it once HasValue is false.
            value = default;
            HasValue = false;
        }

        /// <summary>
        /// Copies only when the other slot was set. An explicit value in other overrides this slot
        /// even when it equals a default, such as false, while an unset one leaves this slot alone.
        /// It reads other.value directly, not other.Value, so other's default is never copied.
        /// </summary>
        internal void AddValue(XNodeValue<T> other)
        {
            if (other.HasValue)
                Set(other.value);
        }
    }

    /// <summary>
    /// Data-model settings of a value (caption, measure text, limits, string handling, reference).
    /// AddValue lays another node over this one: every slot set there replaces this node's slot.
    /// Defaults match the attributes' defaults (null allowed, dates 1900-01-01 to 2100-01-01).
    /// </summary>
    public class XNode
    {
        public XNodeValue<string> Caption { get; } = new XNodeValue<string>();
        public XNodeValue<string> Measure { get; } = new XNodeValue<string>();
        public XNodeValue<int> StringMaxStringLength { get; } = new XNodeValue<int>();
        public XNodeValue<bool> EnableNull { get; } = new XNodeValue<bool>(true);
        public XNodeValue<string> DefaultValueFormat { get; } = new XNodeValue<string>();
        public XNodeValue<DateTime> DateTimeMinValue { get; } = new XNodeValue<DateTime>(new DateTime(1900, 1, 1));
        public XNodeValue<DateTime> DateTimeMaxValue { get; } = new XNodeValue<DateTime>(new DateTime(2100, 1, 1));
        public XNodeValue<DateTime> DateTimeNullValue { get; } = new XNodeValue<DateTime>(DateTime.MinValue);
        public XNodeValue<bbDMTrimMode> StringTrimMode { get; } = new XNodeValue<bbDMTrimMode>();
        public XNodeValue<bbDMCaseMode> StringCaseMode { get; } = new XNodeValue<bbDMCaseMode>();
        public XNodeValue<bool> StringEmptyToNull { get; } = new XNodeValue<bool>();
        public XNodeValue<bool> StringFistUpperTrimStart { get; } = new XNodeValue<bool>();
        public XNodeValue<bbDMComboValuesAttribute> ComboValuesAttribute { get; } = new XNodeValue<bbDMComboValuesAttribute>();
        public XNodeValue<string> ReferenceActionID { get; } = new XNodeValue<string>();
        public XNodeValue<string> ReferenceDescriptionAddress { get; } = new XNodeValue<string>();
        public XNodeValue<bbDMReferenceDescriptionAttribute> ReferenceDescriptionAttribute { get; } = new XNodeValue<bbDMReferenceDescriptionAttribute>();

        /// <summary>
        /// Each line below merges one slot. A slot added to the class needs its own line here, or
        /// overlays will skip it.
        /// </summary>
        public void AddValue(XNode other)
        {
            // A null overlay leaves every slot unchanged.
            if (other == null)
                return;
            Caption.AddValue(other.Caption);
            Measure.AddValue(other.Measure);
            StringMaxStringLength.AddValue(other.StringMaxStringLength);
            EnableNull.AddValue(other.EnableNull);
            DefaultValueFormat.AddValue(other.DefaultValueFormat);
            DateTimeMinValue.AddValue(other.DateTimeMinValue);
            DateTimeMaxValue.AddValue(other.DateTimeMaxValue);
            DateTimeNullValue.AddValue(other.DateTimeNullValue);
            StringTrimMode.AddValue(other.StringTrimMode);
            StringCaseMode.AddValue(other.StringCaseMode);
            StringEmptyToNull.AddValue(other.StringEmptyToNull);
            StringFistUpperTrimStart.AddValue(other.StringFistUpperTrimStart);
            ComboValuesAttribute.AddValue(other.ComboValuesAttribute);
            ReferenceActionID.AddValue(other.ReferenceActionID);
            ReferenceDescriptionAddress.AddValue(other.ReferenceDescriptionAddress);
            ReferenceDescriptionAttribute.AddValue(other.ReferenceDescriptionAttribute);
        }
    }
}
