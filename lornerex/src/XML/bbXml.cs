/*
 * Reads and writes typed values as attributes of XML elements, and adds helpers that create child
 * elements and serialize a document to a string. Each typed reader calls AStr with a null default,
 * returns the caller's default when the attribute is absent, and otherwise parses the text,
 * letting parse errors propagate. The setters format a value and pass it to the string SetA. The
 * invariant-culture and fixed date formats used for writing are the ones the matching readers
 * parse.
 */
namespace lornerex.XML
{
	using System;
	using System.Data.SqlTypes;
	using System.IO;
	using System.Text;
	using System.Xml;

	public static class bbXml
	{
		public static XmlNode CreateNode(XmlNode parentNode, string nodeName)
		{
			// OwnerDocument is null for an XmlDocument itself, so the parent is used directly when
			// it is the document; this lets the helper create a root element.
			XmlDocument document = (parentNode as XmlDocument) ?? parentNode.OwnerDocument;
			XmlNode node = document.CreateElement(nodeName);
			parentNode.AppendChild(node);
			return node;
		}

		public static string SaveToXml(XmlDocument document, bool Indent, bool OmitXmlDeclaration)
		{
			XmlWriterSettings settings = new XmlWriterSettings {Indent = Indent, OmitXmlDeclaration = OmitXmlDeclaration};
			StringBuilder stringBuilder = new StringBuilder();
			// The writer must be disposed before the builder is read, because disposing flushes
			// its buffered output; writing into a StringBuilder makes any declaration name UTF-16
			// as the encoding.
			using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
			{
				document.Save(writer);
			}
			return stringBuilder.ToString();
		}

		public static object AEnum(XmlNode node, string attrname, Type enumType, object defvalue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				// Enum.Parse accepts member names or numeric text and throws ArgumentException for
				// an unknown name; a missing attribute never reaches this call.
				return Enum.Parse(enumType, text);
			}
			return defvalue;
		}

		public static T AEnum<T>(XmlNode node, string attrname, T defvalue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				return (T)Enum.Parse(typeof(T), text);
			}
			return defvalue;
		}

		/// <summary>
		/// Unlike the overload with a default, this one treats a missing attribute as an error, and
		/// a node that is not an element throws the same message.
		/// </summary>
		public static string AStr(XmlNode node, string attrname)
		{
			if (node is XmlElement xmlElement)
			{
				XmlAttribute attributeNode = xmlElement.GetAttributeNode(attrname);
				if (attributeNode == null)
				{
					throw new Exception("xml attribute doesn't exist: " + attrname + " in element:" + node.Name);
				}
				return attributeNode.Value;
			}
			throw new Exception("xml attribute doesn't exist: " + attrname + " in element:" + node.Name);
		}

		public static void SetText(XmlNode node, string text)
		{
			node.InnerText = text;
		}

		public static string GetText(XmlNode node)
		{
			return node.InnerText;
		}

		public static string GetValue(XmlNode node)
		{
			return node.Value;
		}

		public static void SetA(XmlNode node, string attrname, string value)
		{
			// Nodes that are not elements, such as text nodes or the document, are skipped without
			// error, so every setter does nothing on them.
			if (node is XmlElement xmlElement)
			{
				xmlElement.SetAttribute(attrname, value);
			}
		}

		public static string AStr(XmlNode node, string attrname, string defValue)
		{
			if (node is XmlElement xmlElement)
			{
				XmlAttribute attributeNode = xmlElement.GetAttributeNode(attrname);
				if (attributeNode == null)
				{
					return defValue;
				}
				return attributeNode.Value;
			}
			throw new Exception("xml attribute doesn't exist: " + attrname + " in element:" + node.Name);
		}

		public static int AInt(XmlNode node, string attrname, int defValue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				return int.Parse(text);
			}
			return defValue;
		}

		public static int AInt(XmlNode node, string attrname)
		{
			return int.Parse(AStr(node, attrname));
		}

		public static long ALong(XmlNode node, string attrname, long defValue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				return long.Parse(text);
			}
			return defValue;
		}

		public static float AFloat(XmlNode node, string attrname, float defValue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				// Invariant culture means '.' is the decimal separator whatever the machine
				// locale, which matches what SetAFloat writes.
				return Convert.ToSingle(text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
			}
			return defValue;
		}

		public static double ADoublet(XmlNode node, string attrname, double defValue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				return Convert.ToDouble(text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
			}
			return defValue;
		}

		public static bool ABool(XmlNode node, string attrname, bool defValue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				return bool.Parse(text);
			}
			return defValue;
		}

		public static DateTime ADateTimeYYYYMMDD(XmlNode node, string attrname, DateTime defValue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				// Expects eight leading digits: four for the year, then two each for month and
				// day. Shorter text throws from Substring, and an impossible month or day throws
				// from the DateTime constructor.
				int year = int.Parse(text.Substring(0, 4));
				int month = int.Parse(text.Substring(4, 2));
				int day = int.Parse(text.Substring(6, 2));
				return new DateTime(year, month, day);
			}
			return defValue;
		}

		public static DateTime ADateTimeYYYYMMDDHHMM(XmlNode node, string attrname, DateTime defValue)
		{
			string text = AStr(node, attrname, null);
			if (text != null)
			{
				int year = int.Parse(text.Substring(0, 4));
				int month = int.Parse(text.Substring(4, 2));
				int day = int.Parse(text.Substring(6, 2));
				int hour = int.Parse(text.Substring(8, 2));
				int minute = int.Parse(text.Substring(10, 2));
				// Seconds are always zero because the text carries only minutes, matching
				// SetADateTimeYYYYMMDDHHMM.
				return new DateTime(year, month, day, hour, minute, 0);
			}
			return defValue;
		}

		public static void SetA(XmlNode node, string attrname, int value)
		{
			SetA(node, attrname, value.ToString());
		}

		public static void SetARoundFloat(XmlNode node, string attrname, float value)
		{
			// Keeps one decimal place: 2.46 becomes 24.6, rounds to 25, giving 2.5. Math.Round
			// sends midpoints to the even value, so 0.25 becomes 2.5, then 2, giving 0.2.
			value = (float)Math.Round(value * 10f) / 10f;
			SetAFloat(node, attrname, value);
		}

		public static void SetA(XmlNode node, string attrname, long value)
		{
			SetA(node, attrname, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetAHex(XmlNode node, string attrname, long value)
		{
			SetA(node, attrname, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetAFloat(XmlNode node, string attrname, float value)
		{
			SetA(node, attrname, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetADouble(XmlNode node, string attrname, double value)
		{
			SetA(node, attrname, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetAEnum(XmlNode node, string attrname, object value)
		{
			// Writes the enum member name, which AEnum parses back with Enum.Parse.
			SetA(node, attrname, value.ToString());
		}

		public static void SetABool(XmlNode node, string attrname, bool value)
		{
			// bool.ToString writes "True" or "False", and bool.Parse in ABool reads either back
			// regardless of case.
			SetA(node, attrname, value.ToString());
		}

		public static void SetADateTimeYYYYMMDD(XmlNode node, string attrname, DateTime value)
		{
			// Writes eight digits with zero-padded month and day, the layout ADateTimeYYYYMMDD
			// reads; the time of day is dropped.
			SetA(node, attrname, value.ToString("yyyyMMdd"));
		}

		public static void SetADateTimeYYYYMMDDHHMM(XmlNode node, string attrname, DateTime value)
		{
			SetA(node, attrname, value.ToString("yyyyMMddHHmm"));
		}
	}
}
