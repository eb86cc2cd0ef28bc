using d;
using System.Collections.Generic;
using lornerex.IO;
using System.IO;

namespace lornerex.Libs.Utils
{
	/// <summary>
	///  jeden string parametr ve for name, value v navazujicim listu
	/// </summary>
	public class bbStringParam
	{		
		public string name  = string.Empty;
		public string value = string.Empty;		
	}

	/// <summary>
	/// List of string params
	/// </summary>
	public class bbStringParams : List<bbStringParam>
	{
		//------------------------------------------------------------
		#region private methods

		private bbStringParam FindParam(string name)
		{
			// Linear search with exact, case-sensitive names; the first match wins.
			foreach(bbStringParam item in this)
			{
				if(item.name == name)
				{ 
					return item;
				}
			}
			return null;
		}
		#endregion
		//------------------------------------------------------------


		//------------------------------------------------------------
		#region public methods

		/// <summary>
		/// set param value, if param not exists, create them
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public virtual void SetParam(string name, string value)
		{
			// An existing entry is overwritten in place and keeps its position. Names stay unique
			// only if entries are added through this method.
			bbStringParam par = FindParam(name);
			
			// add new param
			if(par == null)
			{
				par = new bbStringParam();
				par.name = name;

				Add(par);
			}
				
			// set param
			par.value = value;
		}

		/// <summary>
		/// return param value by name, 
		/// if param not found return string.Empty ""
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public string GetParam(string name)
		{
			bbStringParam par = FindParam(name);
			if(par == null)
			{
				// A missing name and a stored empty value give the same result.
				return string.Empty;
			}
			else
			{
				return par.value;
			}
		}

		public byte[] ToBytes()
		{
			using(MemoryStream ms = new MemoryStream())
			{
				using(bbPropStreamFormatter writer = new bbPropStreamFormatter(ms))
				{
					foreach(bbStringParam item in this)
					{
						// Each entry is written as a name record followed by a value record.
						// FromBytes relies on this pairing.
						writer.WriteValue(dp.XP_PARAMNAME, item.name);
						writer.WriteValue(dp.XP_PARAMVALUE, item.value);
					}
				}

				// ToArray is read after the formatter is disposed, so all its output is included.
				// MemoryStream.ToArray still works on a closed stream.
				return ms.ToArray();
			}
		}

		public void FromBytes(byte[] data)
		{
			// The list is cleared first, so null or empty data leaves it empty.
			Clear();

			// Kdyz je data==null, pak zadna data neexistuji
			if(data == null)
				return;
			if(data.Length == 0)
				return;

			using(MemoryStream ms = new MemoryStream(data))
			{
				using(bbPropStreamFormatter reader = new bbPropStreamFormatter(ms))
				{
					while(!reader.Eof)
					{
						string propname = reader.ReadKey();
						// Other keys are skipped. The record after a name is taken as its value
						// without checking its key.
						if(propname == dp.XP_PARAMNAME)
						{
							string name = reader.ReadValue().AsString;
							propname = reader.ReadKey();
							string value = reader.ReadValue().AsString;

							bbStringParam sp = new bbStringParam();
							sp.name = name;
							sp.value = value;

							// Entries are added directly, so duplicate names in the data are kept,
							// and GetParam returns the first.
							this.Add(sp);
						}						
					}
				}
			}
		}
		#endregion
		//------------------------------------------------------------
	}
}
