using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;

namespace lornerex.Libs.Utils
{
	/// <summary>	
	///	Array list, urceny pro tridici element podle vlastnosti dane pomoci PropName
	/// </summary>
	public class bbPropertyComparer : ArrayList, IComparer
	{
		public bbPropertyComparer()
		{
		}
		
		public bbPropertyComparer(string PropertyName, bool Ascending)
		{
			Add(PropertyName, Ascending);
		}

		///<summary>	
		///	Prida se nove razeni podle urcene vlatnosti
		///</summary>		
		public void Add(string PropName, bool Ascending)
		{
			// Each new key is inserted at the front, so the key added last becomes the primary
			// sort key and earlier keys only break ties. For example, Add("Name") then Add("Date")
			// sorts by Date, then by Name.
			Insert(0, new AscendingPropertyName(PropName, Ascending));
		}
		
		//--------------------------------------------------------------
		#region interface IComparer
		
		///<summary>	
		///	Kdyz mame nektry hodnoty stejne, musime pouzit dalsi vlastnosti,
		///	aby se nam vysledky lisily, pokud je to jenom trosku mozne
		///</summary>		
		public int CompareProperty(object x, object y, string propertyName, bool asc)
		{
			int orderer;

			if(asc)
				orderer = 1;
			else
				orderer = -1;

			PropertyInfo valueX = x.GetType().GetProperty(propertyName);
			PropertyInfo valueY = y.GetType().GetProperty(propertyName);

			// An object without the property counts as smaller than one that has it, so in
			// ascending order it comes first. Two objects without it are equal on this key.
			if(valueX == null && valueY == null)
				return 0;
			if(valueX == null)
				return -orderer;
			if(valueY == null)
				return orderer;

			object vx = valueX.GetValue(x, null);
			object vy = valueY.GetValue(y, null);

			if(vx == null && vy == null)
				return 0;
			if(vx == null)
				return -orderer;
			if(vy == null)
				return orderer;
			// Values of different types, or values that are not IComparable, are compared by their
			// ToString text. So 10 and 9 compare as "10" and "9", and 10 sorts first.
			if(vx.GetType() == vy.GetType() && vx is IComparable)
				return ((vx as IComparable).CompareTo(vy)) * orderer;
			else
				return (vx.ToString().CompareTo(vy.ToString())) * orderer;
		}

		public int Compare(object x, object y)
		{
			// Keys are tried in list order, and the first nonzero result decides.
			foreach(AscendingPropertyName sortitem in this)
			{
				int rt = CompareProperty(x, y, sortitem.PropertyName, sortitem.Ascending);
				if(rt != 0)
					return rt;
			}
			return 0;
		}

		public object[] SortArray(object[] objs)
		{
			ArrayList sort = new ArrayList(objs);
			// ArrayList.Sort is not stable, so items equal under every key may come out in any
			// order.
			sort.Sort(this);

			return sort.ToArray();
		}
		#endregion
		//--------------------------------------------------------------
	}

	//---------------------------------------------------------------
	#region class bbPropertyArrayList
	
	///<summary>	
	///	Jenom pro odvozeny od dalsich metod, pridani metody find podle vlastnosti
	///</summary>		
	public class bbPropertyArrayList : ArrayList
	{
		public object FindByProperty(string PropName, object value)
		{
			foreach(object obj in this)
			{
				if(obj != null)
				{
					// Every non-null item must have the named property. The value must suit the
					// item's CompareTo, and the first match in list order is returned.
					object objval = obj.GetType().GetProperty(PropName).GetValue(obj, null);
					if(objval is IComparable)
						if((objval as IComparable).CompareTo(value) == 0)
							return obj;
				}
			}
			return null;
		}
	}
	#endregion
	//---------------------------------------------------------------
}
