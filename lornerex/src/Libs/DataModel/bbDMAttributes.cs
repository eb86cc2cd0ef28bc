using System;
using System.Collections.Generic;
using System.Globalization;

namespace lornerex.Libs.DataModel
{
    /// <summary>
    /// Popisek vlastnosti datoveho objektu (preklada se pres bbApp.Lng, viz DMCaptionProperty).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false)]
    public class bbDMCaptionAttribute : Attribute
    {
        public string Caption { get; }

        public bbDMCaptionAttribute(string caption)
        {
            Caption = caption;
        }
    }

    /// <summary>
    /// Vzorovy text, podle ktereho se meri sirka sloupce / ovladaciho prvku.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMMeasureValueAttribute : Attribute
    {
        public string MeasureValue { get; }

        public bbDMMeasureValueAttribute(string measureValue)
        {
            MeasureValue = measureValue;
        }
    }

    /// <summary>
    /// Formatovaci retezec hodnoty (napr. "dd.MM.yyyy HH:mm").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMFormatAttribute : Attribute
    {
        public string Format { get; }

        public bbDMFormatAttribute(string format)
        {
            Format = format;
        }
    }

    /// <summary>
    /// Jednotky hodnoty (napr. "km").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMUnitsAttribute : Attribute
    {
        public string Units { get; }

        public bbDMUnitsAttribute(string units)
        {
            Units = units;
        }
    }

    /// <summary>
    /// Delka (a presnost) hodnoty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMValueSizeAttibute : Attribute
    {
        public int Length { get; }
        public int Precision { get; }

        public bbDMValueSizeAttibute(int length, int precision = 0)
        {
            Length = length;
            Precision = precision;
        }
    }

    /// <summary>
    /// Stejny vyznam jako bbDMValueSizeAttibute (bbDM.ValueSize ho najde jako potomka).
    /// </summary>
    public class bbDMValueSizeAttribute : bbDMValueSizeAttibute
    {
        public bbDMValueSizeAttribute(int length, int precision = 0) : base(length, precision) { }
    }

    /// <summary>
    /// Povoleni prazdne hodnoty; NullValue je hodnota, ktera prazdno zastupuje (tak, jak je zadana).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMEnableNullAttribute : Attribute
    {
        public bool Enabled { get; }
        public object NullValue { get; }

        public bbDMEnableNullAttribute(bool enabled, object nullValue = null)
        {
            Enabled = enabled;
            NullValue = nullValue;
        }
    }

    /// <summary>
    /// Zda se datum/cas prevadi do mistniho casu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMLocalizeDateTimeAttribute : Attribute
    {
        public bool Localize { get; }

        public bbDMLocalizeDateTimeAttribute(bool localize = true)
        {
            Localize = localize;
        }
    }

    /// <summary>
    /// Odkaz vlastnosti na jiny datovy objekt: typ objektu a jeho vlastnost.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMReferenceAttribute : Attribute
    {
        public bbDataConnection Reference { get; }

        public bbDMReferenceAttribute(Type referenceType, string propertyName)
        {
            Reference = new bbDataConnection(referenceType == null ? "" : referenceType.FullName, propertyName);
        }
    }

    /// <summary>
    /// Povoleny ciselny rozsah.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMNumberRangeAttibute : Attribute
    {
        public double MinValue { get; }
        public double MaxValue { get; }
        public bool ValidateRange { get; }

        public bbDMNumberRangeAttibute(double minValue, double maxValue, bool validateRange = true)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            ValidateRange = validateRange;
        }
    }

    /// <summary>
    /// Povoleny rozsah data; v atributu se data zadavaji textem v invariantni kulture ("1990-01-01").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class bbDMDateTimeRangeAttibute : Attribute
    {
        public DateTime MinValue { get; }
        public DateTime MaxValue { get; }
        public bool ValidateRange { get; }

        public bbDMDateTimeRangeAttibute(DateTime minValue, DateTime maxValue, bool validateRange = true)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            ValidateRange = validateRange;
        }

        public bbDMDateTimeRangeAttibute(string minValue, string maxValue, bool validateRange = true)
            : this(DateTime.Parse(minValue, CultureInfo.InvariantCulture), DateTime.Parse(maxValue, CultureInfo.InvariantCulture), validateRange)
        {
        }
    }

    /// <summary>
    /// Polozka vyberu: ulozena hodnota (Key) a zobrazovany text (Value).
    /// </summary>
    public class bbDMComboValue
    {
        public object Key { get; set; }
        public object Value { get; set; }

        public bbDMComboValue(object key, object value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }

    /// <summary>
    /// Zdroj polozek vyberu pro vlastnost; potomek naplni seznam v GetComboValues.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public abstract class bbDMComboValuesAttribute : Attribute
    {
        public abstract void GetComboValues(List<bbDMComboValue> Values);
    }
}
