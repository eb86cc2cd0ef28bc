/*
 * Describes data-model classes by the attributes on their properties, and connects a dotted
 * property path to objects at run time. bbDMTrackedValue holds one setting together with a flag
 * telling whether anything set it. bbDMPropertyAttributes keeps one tracked value per setting and
 * fills them from the custom attributes of a PropertyInfo. bbDMClassDescription keeps only those
 * public properties of a type on which such an attribute set something. bbDMConnection splits a
 * path like "I:Mail.KeepConnectionAlive" into a class name and a chain of property segments,
 * resolves that chain on a type with Init, and then reads or writes the chain's last property
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;

namespace lornerex.App.Datamodel.Info
{
	/// <summary>
	/// Pairs a value with its initial value and a changed flag. Any call of the setter marks it
	/// changed, even with a value equal to the initial one, so changed() means "was set", not
	/// "differs".
	/// </summary>
	internal class bbDMTrackedValue<T0>
	{
		public delegate void ValueChangedHandler(Object p0);

		bool isChanged;
		T0 initialValue;
		T0 currentValue;

		public bbDMTrackedValue(T0 initial)
		{
			initialValue = initial;
			currentValue = initial;
		}

		public bool changed() { return isChanged; }
		/// <summary>
		/// Passing false also restores the initial value, like reset(). Passing true only raises
		/// the flag and keeps the current value.
		/// </summary>
		public void changed(bool value) { isChanged = value; if (!value) currentValue = initialValue; }

		/// <summary>
		/// Unlike the setter, reset raises no ValueChanged event.
		/// </summary>
		public void reset() { isChanged = false; currentValue = initialValue; }

		public T0 value() { return currentValue; }
		/// <summary>
		/// The handler receives this tracked value, not the new value.
		/// </summary>
		public void value(T0 value) { currentValue = value; isChanged = true; if (ValueChanged != null) ValueChanged(this); }

		/// <summary>
		/// Copies only a value that was set on the other side, so an unset source leaves this value
		/// and its flag untouched. A copied value raises ValueChanged here.
		/// </summary>
		public void value(bbDMTrackedValue<T0> other) { if (other.changed()) value(other.currentValue); }

		public event ValueChangedHandler ValueChanged;
	}

	/// <summary>
	/// Holds every data-model setting of one property as a tracked value, so callers can tell which
	/// settings an attribute, assign or a setter actually provided.
	/// </summary>
	internal class bbDMPropertyAttributes
	{
		/// <summary>
		/// <para>Datamodel name</para> 
		/// </summary>
		bbDMTrackedValue<String> langOwnerName = new bbDMTrackedValue<String>(null);

		/// <summary>
		/// <para>true, pokud má být atribut ignorován</para> 
		/// </summary>
		bbDMTrackedValue<bool> ignored = new bbDMTrackedValue<bool>(false);

		/// <summary>
		/// <para>caption property</para> 
		/// </summary>
		bbDMTrackedValue<String> caption = new bbDMTrackedValue<String>(null);

		/// <summary>
		/// <para>minimální hodnota pro int/long/float/double</para> 
		/// </summary>
		bbDMTrackedValue<double> minValue = new bbDMTrackedValue<double>(double.MinValue);
		/// <summary>
		/// <para>maximální hodnota pro int/long/float/double</para> 
		/// </summary>
		bbDMTrackedValue<double> maxValue = new bbDMTrackedValue<double>(double.MaxValue);

		/// <summary>
		/// <para>maximální hodnota pro DateTime</para> 
		/// </summary>
		bbDMTrackedValue<DateTime> maxDate = new bbDMTrackedValue<DateTime>(DateTime.MaxValue);
		/// <summary>
		/// <para>minimální hodnota pro DateTime</para> 
		/// </summary>
		bbDMTrackedValue<DateTime> minDate = new bbDMTrackedValue<DateTime>(DateTime.MinValue);
		/// <summary>
		/// <para>hodnota pro null - jen, když AllowNull==false</para> 
		/// </summary>
		bbDMTrackedValue<DateTime> nullDate = new bbDMTrackedValue<DateTime>(DateTime.MinValue);

		/// <summary>
		/// <para>true, pokud může být nastaveno NULL</para> 
		/// </summary>
		bbDMTrackedValue<bool> allowNull = new bbDMTrackedValue<bool>(false);
		/// <summary>
		/// <para>popis hodnoty null - jen, když AllowNull==false</para> 
		/// </summary>
		bbDMTrackedValue<String> nullDescription = new bbDMTrackedValue<String>(null);

		/// <summary>
		/// <para>maximální délka (velikost) stringu</para> 
		/// </summary>
		bbDMTrackedValue<int> maxLength = new bbDMTrackedValue<int>(0);

		/// <summary>
		/// <para>změna velikosti písmen při nastavení hodnoty přes proprty</para> 
		/// </summary>
		bbDMTrackedValue<bbDMCaseMode> caseMode = new bbDMTrackedValue<bbDMCaseMode>(bbDMCaseMode.none);
		/// <summary>
		/// <para>TrimStart, TrimEnd, TrimStart + TrimEnd, None</para> 
		/// </summary>
		bbDMTrackedValue<bbDMTrimMode> trimMode = new bbDMTrackedValue<bbDMTrimMode>(bbDMTrimMode.none);

		/// <summary>
		/// <para>false => readonly atribut</para> 
		/// </summary>
		bbDMTrackedValue<bool> allowWrite = new bbDMTrackedValue<bool>(false);
		bbDMTrackedValue<bool> allowEdit = new bbDMTrackedValue<bool>(false);

		/// <summary>
		/// <para>ID reference akce</para> 
		/// </summary>
		bbDMTrackedValue<String> referenceActionID = new bbDMTrackedValue<String>(null);
		/// <summary>
		/// <para>jméno proměnné (content, prvku) v datamodelu/property příslušné class-ch, v němž je uložený popisek platný pro hodnotu v aktuálním atributu</para> 
		/// <para>např. description:description.description_lang, "description" uloží do proměnné datamodelu a "description_lang" je property class v datamodelu "description"</para> 
		/// </summary>
		bbDMTrackedValue<String> referenceDescriptionAddress = new bbDMTrackedValue<String>(null);

		public bbDMTrackedValue<bbDMReferenceDescriptionAttribute> referenceDescriptionAtt = new bbDMTrackedValue<bbDMReferenceDescriptionAttribute>(null);

		/// <summary>
		/// <para>Attribut, kterýpopisuje kombo-hodnoty</para> 
		/// </summary>
		bbDMTrackedValue<bbDMComboValuesAttribute> comboValuesAtt = new bbDMTrackedValue<bbDMComboValuesAttribute>(null);

		public bbDMPropertyAttributes()
		{
		}

		/// <summary>
		/// Takes the values of the data-model attributes on the property; values without an
		/// attribute stay unchanged.
		/// </summary>
		public bbDMPropertyAttributes(PropertyInfo pr)
		{
			if (pr == null) return;
			// Attribute types not tested below, such as bbDMMeasureTextAttribute, are skipped.
			// When several attributes of one kind are present, the one processed last wins.
			foreach (object a in pr.GetCustomAttributes(true))
			{
				if (a is bbDMCaptionAttribute c) caption.value(c.Text);
				else if (a is bbDMEnableNullAttribute n) allowNull.value(n.EnableNull);
				else if (a is bbDMDateTimeRangeAttribute r) { minDate.value(r.MinValue); maxDate.value(r.MaxValue); nullDate.value(r.NullValue); }
				else if (a is bbDMReferenceAttribute rf) { referenceActionID.value(rf.ReferenceActionID); referenceDescriptionAddress.value(rf.ReferenceDescriptionAddress); }
				else if (a is bbDMComboValuesAttribute cv) comboValuesAtt.value(cv);
				else if (a is bbDMReferenceDescriptionAttribute rd) referenceDescriptionAtt.value(rd);
			}
		}

		/// <summary>
		/// Merges other into this instance. Each setting that was set in other is copied over, and
		/// all others keep their current value and flag. Because copying goes through the setter,
		/// each copied value raises its own ValueChanged.
		/// </summary>
		public void assign(bbDMPropertyAttributes other)
		{
			langOwnerName.value(other.langOwnerName);

			ignored.value(other.ignored);

			caption.value(other.caption);


			minValue.value(other.minValue);
			maxValue.value(other.maxValue);
			maxDate.value(other.maxDate);
			nullDate.value(other.nullDate);
			minDate.value(other.minDate);

			nullDescription.value(other.nullDescription);
			maxLength.value(other.maxLength);
			allowNull.value(other.allowNull);

			trimMode.value(other.trimMode);
			caseMode.value(other.caseMode);


			allowWrite.value(other.allowWrite);
			allowEdit.value(other.allowEdit);


			referenceActionID.value(other.referenceActionID);
			referenceDescriptionAddress.value(other.referenceDescriptionAddress);

			referenceDescriptionAtt.value(other.referenceDescriptionAtt);

			comboValuesAtt.value(other.comboValuesAtt);
		}

		/// <summary>
		/// True when at least one setting was set by an attribute, by assign or by a setter since
		/// construction or since that value's last reset.
		/// </summary>
		public bool changed() { return langOwnerName.changed() || ignored.changed() || caption.changed() || minValue.changed() || maxValue.changed() || maxDate.changed() || minDate.changed() || nullDate.changed() || allowNull.changed() || nullDescription.changed() || maxLength.changed() || allowNull.changed() || allowWrite.changed() || caseMode.changed() || trimMode.changed() || allowWrite.changed() || allowEdit.changed() || referenceActionID.changed() || referenceDescriptionAddress.changed() || referenceDescriptionAtt.changed() || comboValuesAtt.changed(); }

		public bbDMTrackedValue<String> pLangOwnerName() { return langOwnerName; }

		public bbDMTrackedValue<bool> pIgnored() { return ignored; }

		public bbDMTrackedValue<String> pCaption() { return caption; }

		public bbDMTrackedValue<double> pMinValue() { return minValue; }
		public bbDMTrackedValue<double> pMaxValue() { return maxValue; }
		/// <summary>
		/// These setters replace the tracked object itself, so handlers attached to the previous
		/// object's ValueChanged stay with that object.
		/// </summary>
		public void pMaxValue(bbDMTrackedValue<double> value) { maxValue = value; }

		public bbDMTrackedValue<DateTime> pMinDate() { return minDate; }
		public bbDMTrackedValue<DateTime> pMaxDate() { return maxDate; }
		public bbDMTrackedValue<DateTime> pNullDate() { return nullDate; }

		public bbDMTrackedValue<bool> pAllowNull() { return allowNull; }
		public bbDMTrackedValue<String> pNullDescription() { return nullDescription; }

		public bbDMTrackedValue<int> pMaxLength() { return maxLength; }
		public bbDMTrackedValue<bbDMCaseMode> pCaseMode() { return caseMode; }
		public bbDMTrackedValue<bbDMTrimMode> pTrimMode() { return trimMode; }
		public void pTrimMode(bbDMTrackedValue<bbDMTrimMode> value) { trimMode = value; }

		public bbDMTrackedValue<bool> pAllowWrite() { return allowWrite; }
		public void pAllowWrite(bbDMTrackedValue<bool> value) { allowWrite = value; }

		public bbDMTrackedValue<bool> pAllowEdit() { return allowEdit; }

		public bbDMTrackedValue<String> pReferenceActionID() { return referenceActionID; }
		public void pReferenceActionID(bbDMTrackedValue<String> value) { referenceActionID = value; }

		public bbDMTrackedValue<String> pReferenceDescriptionAddress() { return referenceDescriptionAddress; }
		public void pReferenceDescriptionAddress(bbDMTrackedValue<String> value) { referenceDescriptionAddress = value; }

		public bbDMTrackedValue<bbDMReferenceDescriptionAttribute> pReferenceDescriptionAtt() { return referenceDescriptionAtt; }
		public void pReferenceDescriptionAtt(bbDMTrackedValue<bbDMReferenceDescriptionAttribute> value) { referenceDescriptionAtt = value; }

		public bbDMTrackedValue<bbDMComboValuesAttribute> pComboValuesAtt() { return comboValuesAtt; }
		public void pComboValuesAtt(bbDMTrackedValue<bbDMComboValuesAttribute> value) { comboValuesAtt = value; }
	}

	/// <summary>
	/// Wraps one PropertyInfo and records whether the property carries any recognised attribute
	/// that set a data-model value.
	/// </summary>
	internal class bbDMPropertyDescription
	{
		bool isAllowed;

		PropertyInfo property;

		public bool allowed() { return isAllowed; }
		public PropertyInfo propertyInfo() { return property; }
		public void propertyInfo(PropertyInfo value) { property = value; }

		public bbDMPropertyDescription(PropertyInfo pr)
		{
			property = pr;
			bbDMPropertyAttributes attributes = new bbDMPropertyAttributes(pr);

			// For a property without recognised attributes this is false, and bbDMClassDescription
			// then drops the property. [bbDMEnableNull(false)] still counts, because setting a
			// value marks it changed even when it equals the default.
			isAllowed = attributes.changed();
		}
	}

	internal class bbDMClassDescription // class description
	{
		Type classType;
		public Type type() { return classType; }

		List<bbDMPropertyDescription> propertyList = new List<bbDMPropertyDescription>();
		public List<bbDMPropertyDescription> properties() { return propertyList; }

		/// <summary>
		/// Linear, case-sensitive search by name. Returns the first match, or null when the name is
		/// not among the kept properties.
		/// </summary>
		public bbDMPropertyDescription property(string name)
		{
			foreach (var pr in propertyList)
				if (pr.propertyInfo().Name == name)
					return pr;
			return null;
		}

		private void add(PropertyInfo pr)
		{
			var descr = new bbDMPropertyDescription(pr);
			if (descr.allowed())
				propertyList.Add(descr);
		}

		public bbDMClassDescription(Type type1) // konstruktor - zpracuje 1 třídu
		{
			classType = type1;

			// GetProperties() with no flags yields public instance and static properties. Each one
			// becomes a description, and only those with a recognised attribute are added.
			var props = type1.GetProperties();
			foreach (var pr in props)
				add(pr);
		}
	}
}

namespace lornerex.App.Datamodel
{
	/// <summary>
	/// Binds a property path to objects of a data-model class or of another type, so the same path
	/// can read and write a nested property by reflection.
	/// </summary>
	public class bbDMConnection // connection mezi datamodelemy
	{
		// parseFullPath: "I:Mail.KeepConnectionAlive" => ("I", "Mail.KeepConnectionAlive")
		string parseFullPath(string fullPath, out string propertiesPath)
		{
			// Only the first colon splits, so everything after it belongs to the property path.
			// With no colon, the class part is null.
			int index = fullPath.IndexOf(':');
			if (index == -1)
			{
				propertiesPath = fullPath;
				return null;
			}
			else
			{
				propertiesPath = fullPath.Substring(index + 1, fullPath.Length - index - 1);
				return fullPath.Substring(0, index);
			}
		}

		/// <summary>
		/// One segment of a dotted path. The segments form a singly linked list, and each holds the
		/// PropertyInfo resolved for its name on the previous segment's property type.
		/// </summary>
		class bbDMConnectionAddress // adresa připojení (my.Inventura.DokladDetails.HighId.Value - adresa na property resp. property)
		{
			bbDMConnectionAddress nextSegment;
			string property;
			PropertyInfo pi;

			// parseProperty: "my.Inventura" => ("my", "Inventura")

			string parseProperty(string properties, out string innerProperties)
			{
				if (properties == null || properties.Trim() == bbStrings.empty)
					throw new Exception(bbStrings.bbDMConnection_empty_address);

				// Only the first dot splits: "a.b.c" gives "a" and "b.c", and the next segment's
				// constructor parses the rest.
				int index = properties.IndexOf('.');
				if (index == -1)
				{
					innerProperties = null;
					return properties;
				}
				else
				{
					innerProperties = properties.Substring(index + 1, properties.Length - index - 1);
					return properties.Substring(0, index);
				}
			}

			/// <summary>
			/// Resolves this segment's name as a public property of rootType, then recurses with
			/// that property's type. Returns false as soon as one name is not found. Each call
			/// overwrites the stored PropertyInfos, so GetAddress and GetObject use what was
			/// resolved last.
			/// </summary>
			public bool Init(Type rootType)
			{
				pi = null; // pro jistotu, kdyby se zkoušelo podruhé/opakovaně

				pi = rootType.GetProperty(property);
				if (pi == null)
					return false;

				if (nextSegment == null)
					return true;

				return nextSegment.Init(pi.PropertyType);
			}

			/// <summary>
			/// Returns the PropertyInfo of the last segment, which is the property that SetValue
			/// and GetValue read or write.
			/// </summary>
			public PropertyInfo GetAddress()
			{
				if (nextSegment == null)
					return pi;
				else
					return nextSegment.GetAddress();
			}

			/// <summary>
			/// Walks the values of all segments but the last and returns the object that owns the
			/// last property. For "A.B.C" on r it returns r.A.B; for a single segment it returns
			/// rootObj itself.
			/// </summary>
			public object GetObject(object rootObj)
			{
				if (nextSegment == null)
					return rootObj;
				else
				{
					// An unresolved segment yields null instead of an exception.
					if (pi == null)
						return null;

					return nextSegment.GetObject(pi.GetValue(rootObj));
				}
			}

			/// <summary>
			/// Parses the whole path at once; the segments hold only names until Init is called.
			/// </summary>
			public bbDMConnectionAddress(string info)
			{
				nextSegment = null;
				pi = null;

				string nextSegmentInfo;
				property = parseProperty(info, out nextSegmentInfo);
				if (nextSegmentInfo != null)
					nextSegment = new bbDMConnectionAddress(nextSegmentInfo);
			}
		}

		Type rootConnectionType; // root type adresy
		/// <summary>
		/// Set by Connect for a type other than the root type, and cleared on every Connect call.
		/// </summary>
		Type connectedWithType; // datamodel, do kterého je připojeno
		bbDMConnectionAddress address;
		internal Info.bbDMPropertyAttributes Attributes() { return attributes; }

		/// <summary>
		/// The connected property's attribute values as an XNode; only the values its attributes
		/// set are set in the node.
		/// </summary>
		internal XML.XNode UserContext()
		{
			// Settings that no attribute set are left out of the node. langOwnerName, ignored, the
			// numeric range, nullDescription, allowWrite and allowEdit are not copied here.
			var n = new XML.XNode();
			if (attributes.pCaption().changed()) n.Caption.Set(attributes.pCaption().value());
			if (attributes.pAllowNull().changed()) n.EnableNull.Set(attributes.pAllowNull().value());
			if (attributes.pMinDate().changed()) n.DateTimeMinValue.Set(attributes.pMinDate().value());
			if (attributes.pMaxDate().changed()) n.DateTimeMaxValue.Set(attributes.pMaxDate().value());
			if (attributes.pNullDate().changed()) n.DateTimeNullValue.Set(attributes.pNullDate().value());
			if (attributes.pMaxLength().changed()) n.StringMaxStringLength.Set(attributes.pMaxLength().value());
			if (attributes.pCaseMode().changed()) n.StringCaseMode.Set(attributes.pCaseMode().value());
			if (attributes.pTrimMode().changed()) n.StringTrimMode.Set(attributes.pTrimMode().value());
			if (attributes.pReferenceActionID().changed()) n.ReferenceActionID.Set(attributes.pReferenceActionID().value());
			if (attributes.pReferenceDescriptionAddress().changed()) n.ReferenceDescriptionAddress.Set(attributes.pReferenceDescriptionAddress().value());
			if (attributes.pReferenceDescriptionAtt().changed()) n.ReferenceDescriptionAttribute.Set(attributes.pReferenceDescriptionAtt().value());
			if (attributes.pComboValuesAtt().changed()) n.ComboValuesAttribute.Set(attributes.pComboValuesAtt().value());
			return n;
		}

		/// <summary>
		/// Starts with nothing set. It is replaced by the resolved property's attributes only when
		/// the path has a class prefix.
		/// </summary>
		Info.bbDMPropertyAttributes attributes = new Info.bbDMPropertyAttributes();

		internal bbDMConnection(bbDatamodel owner, string fullPath)
		{
			string propertiesPath;
			string className = parseFullPath(fullPath, out propertiesPath);

			// The address is parsed before the class lookup, so a malformed path throws even
			// without a class part.
			address = new bbDMConnectionAddress(propertiesPath);

			// Without a class prefix nothing is resolved here, and the path is bound later through
			// Connect.
			if (className != null)
			{
				var cInfo = owner.FindClassDescription(className);
				if (cInfo == null)
					throw new Exception(bbStrings.bdDMConnection_member + className + bbStrings.was_not_found);
				rootConnectionType = cInfo.type();
				// The path is resolved on the class type now, so an invalid path fails at
				// construction rather than on first use.
				if (!address.Init(cInfo.type()))
					throw new Exception(bbStrings.bbDMConnection + fullPath + bbStrings.path_is_not_valid);

				attributes = new Info.bbDMPropertyAttributes(address.GetAddress());
			}
			else
				rootConnectionType = null;
		}

		/// <summary>
		/// Each call first clears the previously connected type. For an object of the root class the
		/// path is resolved again on that class. Any other type must resolve the whole path and then
		/// becomes the connected type.
		/// </summary>
		public bool Connect(object obj)
		{
			connectedWithType = null;

			if (obj == null)
				return false;

			var cwt = obj.GetType();
			// A root-type object leaves connectedWithType null; ConnectedTo still accepts it
			// through rootConnectionType.
			if (cwt == rootConnectionType) // dm root
				return address.Init(cwt);

			if (address.Init(cwt)) // init address
			{
				connectedWithType = cwt;
				return true;
			}

			return false;
		}

		public bool ConnectedTo(Type type)
		{
			// A null type never counts as connected. This matters when both stored types are null,
			// as for a path without a class prefix before any successful Connect.
			return type != null && (type == rootConnectionType || type == connectedWithType);
		}

		public void SetValue(object obj, object value)
		{
			// obj must not be null, since GetType is called on it before any check.
			if (!ConnectedTo(obj.GetType()))
				throw new Exception(bbStrings.SetValue_is_not_connected_with + obj.GetType().ToString());

			var adr = address.GetAddress();
			if (adr == null)
				throw new Exception(bbStrings.SetValue_has_no_address + obj.GetType().ToString());

			var pObj = address.GetObject(obj);

			// Null here means the object owning the last property is null. For example, with the
			// path "A.B", r.A being null gives null.
			if (pObj == null)
				throw new Exception(bbStrings.SetValue_has_no_object + obj.GetType().ToString());

			adr.SetValue(pObj, value);
		}

		public object GetValue(object obj)
		{
			if (!ConnectedTo(obj.GetType()))
				throw new Exception(bbStrings.GetValue_is_not_connected_with + obj.GetType().ToString());

			var adr = address.GetAddress();
			if (adr == null)
				throw new Exception(bbStrings.GetValue_has_no_address + obj.GetType().ToString());

			var pObj = address.GetObject(obj);

			if (pObj == null) // null => nelze získat hodnotu
				throw new Exception(bbStrings.GetValue_has_no_object + obj.GetType().ToString());

			return adr.GetValue(pObj);
		}
	}
}
