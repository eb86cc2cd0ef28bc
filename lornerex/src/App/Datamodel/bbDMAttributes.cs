/*
 * Declares the attributes that mark data-model properties: captions, null handling, date ranges,
 * formats, and combo and reference lookups, plus the value and context objects those lookups use.
 * bbDMPropertyAttributes reads the caption, null, date range, reference, combo and reference
 * description attributes. The abstract combo and reference description attributes leave the actual
 * values and descriptions to subclasses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lornerex.App.Datamodel
{
	public class bbDMCaptionAttribute : Attribute
	{
		string captionKey;
		string captionText;

		/// <summary>
		/// Key is null when the single-argument constructor is used. DefaultValue and Text read the
		/// same field, so setting DefaultValue changes Text too.
		/// </summary>
		public string Key { get { return captionKey; } }
		public string DefaultValue { get { return captionText; } set { captionText = value; } }
		public string Text { get { return captionText; } }

		public bbDMCaptionAttribute(string key, string defaultValue)
		{
			captionKey = key;
			captionText = defaultValue;
		}

		public bbDMCaptionAttribute(string defaultValue)
		{
			captionKey = null;
			captionText = defaultValue;
		}
	}

	public class bbDMEnableNullAttribute : Attribute
	{
		public bool EnableNull { get { return enableNull; } }
		/// <summary>
		/// Defaults to true, so [bbDMEnableNull] without an argument allows null.
		/// </summary>
		bool enableNull = true;

		public bbDMEnableNullAttribute(bool enable = true)
		{
			enableNull = enable;
		}
	}

	public class bbDMMeasureTextAttribute : Attribute
	{
		string measureText;

		public string Text { get { return measureText; } }

		public bbDMMeasureTextAttribute(string text)
		{
			measureText = text;
		}
	}

	public class bbDMValueFormatAttribute : Attribute
	{
		string valueFormat;
		public string Format { get { return valueFormat; } set { valueFormat = value; } }

		public bbDMValueFormatAttribute(string format)
		{
			valueFormat = format;
		}
	}

	public class bbDMDateTimeRangeAttribute : Attribute
	{
		public DateTime MinValue { get { return minDate; } }
		/// <summary>
		/// Bounds a constructor does not set keep these defaults: 1900-01-01 to 2100-01-01, with
		/// DateTime.MinValue as the null value.
		/// </summary>
		DateTime minDate = new DateTime(1900, 1, 1);

		public DateTime MaxValue { get { return maxDate; } }
		DateTime maxDate = new DateTime(2100, 1, 1);

		public DateTime NullValue { get { return nullDate; } }
		DateTime nullDate = DateTime.MinValue;

		public bbDMDateTimeRangeAttribute(string nullValue)
		{
			// Strings are parsed with invariant-culture date formats, e.g. "2000-12-31". An
			// unparsable string throws FormatException when the attribute is instantiated, such as
			// during GetCustomAttributes.
			nullDate = DateTime.Parse(nullValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
		}

		public bbDMDateTimeRangeAttribute(string minValue, string maxValue)
		{
			minDate = DateTime.Parse(minValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
			maxDate = DateTime.Parse(maxValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
		}

		public bbDMDateTimeRangeAttribute(string nullValue, string minValue, string maxValue)
		{
			nullDate = DateTime.Parse(nullValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
			minDate = DateTime.Parse(minValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
			maxDate = DateTime.Parse(maxValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
		}
	}

	public class bbDMLocalizeDateTimeAttribute : Attribute
	{
		bool localizeValue;
		public bool Localize { get { return localizeValue; } }

		public bbDMLocalizeDateTimeAttribute(bool localize)
		{
			localizeValue = localize;
		}
	}

	public class bbDMComboValue
	{
		object comboKey;
		object comboValue;

		public object Key { get { return comboKey; } set { comboKey = value; } }
		public object Value { get { return comboValue; } set { comboValue = value; } }

		public bbDMComboValue(object key, object value)
		{
			comboKey = key;
			comboValue = value;
		}

		/// <summary>
		/// Exposes the ToString text as a string property with its own caption and measure text.
		/// </summary>
		[bbDMCaption("Hodnota")]
		[bbDMMeasureText("tohle je hodne dlouha retezcova hodnota")]
		public string STR_VALUE {  get { return ToString(); } }

		public override string ToString()
		{
			// A null Value is shown as the bbStrings.Combo_null_value text.
			if (comboValue == null)
				return bbStrings.Combo_null_value;
			else
				return comboValue.ToString();
		}
	}

	/// <summary>
	/// Subclasses fill the list of selectable values, optionally depending on a data object, and
	/// describe a single value.
	/// </summary>
	public abstract class bbDMComboValuesAttribute : Attribute
	{
		public abstract void GetComboValues(List<bbDMComboValue> Values, object dataObject = null);
		public abstract string GetValueDescription(object value);

		protected bbDMComboValuesAttribute()
		{
		}
		public bbDMComboValue CreateComboValue(object value)
		{
			// The raw value becomes the Key, and its subclass-supplied description becomes the
			// Value.
			return new bbDMComboValue(value, GetValueDescription(value));
		}
	}

	public class bbDMReferenceAttribute : Attribute
	{
		string actionID;
		public string ReferenceActionID { get { return actionID; } }

		string descriptionAddress;
		public string ReferenceDescriptionAddress { get { return descriptionAddress; } }

		public bbDMReferenceAttribute(string referenceActionID, string referenceDescriptionAddress = null)
		{
			actionID = referenceActionID;
			descriptionAddress = referenceDescriptionAddress;
		}
	}

	public abstract class bbDMReferenceDescriptionAttribute : Attribute
	{
		public abstract string GetDescriptionForValue(object Value);

		protected bbDMReferenceDescriptionAttribute()
		{
		}
	}

	/// <summary>
	/// Bundles the inputs of a reference action. Only NewValue and NewDescription can be changed
	/// after construction.
	/// </summary>
	public class bbDMReferenceActionContext
	{
		object contextSender;
		bbDMValue contextValue;
		bbDMValue referencedValue;
		object contextDataObject;

		object newValue;
		string newDescription;

		public object Sender { get { return contextSender; } }
		public bbDMValue Value { get { return contextValue; } }
		public bbDMValue ReferencedDescriptionValue { get { return referencedValue; } }
		public object DataObject { get { return contextDataObject; } }

		public object NewValue { get { return newValue; } set { newValue = value; } }
		public string NewDescription { get { return newDescription; } set { newDescription = value; } }

		public bbDMReferenceActionContext(object sender, bbDMValue value, bbDMValue referencedDescriptionValue, object dataObject)
		{
			contextSender = sender;
			contextValue = value;
			referencedValue = referencedDescriptionValue;
			contextDataObject = dataObject;
		}
	}

}
