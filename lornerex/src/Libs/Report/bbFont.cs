/*
 * Holds a report font description (name, size, bold, italic) that can be cloned, turned into a
 * GDI+ Font, and saved to or loaded from a keyed property stream. GetStyle combines the two flags,
 * and GetFont uses that style with the size in world units. SaveToStream writes the four values
 * between a section begin marker and an end marker, and LoadFromStream reads key/value pairs until
 * it meets that end marker.
 */
using d;
using System;
using System.Drawing;
using System.IO;
using lornerex.IO;
using System.ComponentModel;

namespace lornerex.Libs.Report
{
	/// <summary>
	/// Font
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]	
	public class bbFont : ICloneable
	{	
		//------------------------------------------------------------
		#region variables
		
		private string name_ = "Arial";
		/// <summary>
		/// The default size of 3 world units is passed to GetFont unchanged.
		/// </summary>
		private float size_  = 3;
		private bool bold_   = false;
		private bool italic_ = false;
		#endregion
		//------------------------------------------------------------


		//------------------------------------------------------------
		#region properties

		public string Name
		{
			get
			{
				return name_;
			}
			set
			{
				name_ = value;
			}
		}

		public float Size
		{
			get
			{
				return size_;
			}
			set
			{
				size_ = value;
			}
		}

		public bool Bold
		{
			get
			{
				return bold_;
			}
			set
			{
				bold_ = value;
			}
		}

		public bool Italic
		{
			get
			{
				return italic_;
			}
			set
			{
				italic_ = value;
			}
		}
		#endregion
		//------------------------------------------------------------


		//------------------------------------------------------------
		#region methods
		
		public object Clone()
		{
			bbFont	font = this.MemberwiseClone() as bbFont;			
			
			font.name_ = this.name_.Clone() as string;
			
			return font;
		}

		public FontStyle GetStyle()
		{
			// Starts from no flags, so with both Bold and Italic set the result is Bold | Italic.
			FontStyle style = 0;

			if(this.Bold)   style |= FontStyle.Bold;
			if(this.Italic) style |= FontStyle.Italic;

			return style;
		}

		public Font GetFont()
		{
			// unit is milimiter
			return new Font(this.name_ , size_, this.GetStyle(), GraphicsUnit.World);			
		}

		public virtual void SaveToStream(Stream stream)
		{
			using(bbPropStreamFormatter f = new bbPropStreamFormatter(stream))
			{				
				f.WriteValue(dp.XP_PROPBEGIN, dp.XP_REPORTFONTSECTION);

				f.WriteValue(dp.XP_REPORTFONTNAME, name_);
				f.WriteValue(dp.XP_REPORTFONTSIZE, size_);
				f.WriteValue(dp.XP_REPORTFONTBOLD, bold_);
				f.WriteValue(dp.XP_REPORTFONTITALIC, italic_);

				// LoadFromStream stops at this end marker, so it must be written last.
				f.WriteValue(dp.XP_PROPEND, null);				
			}
		}
		
		public virtual void LoadFromStream(Stream stream)
		{
			using(bbPropStreamFormatter f = new bbPropStreamFormatter(stream))
			{
				while(!f.Eof)
				{
					string key   = f.ReadKey();
					// A value is read for every key, including the begin marker, which matches
					// none of the checks below and is skipped.
					object value = f.ReadValue().Value;
					
					if(key == dp.XP_REPORTFONTNAME)
						name_  = (string)value;
						
					// These casts unbox, so the stored values must be exactly float and bool or an
					// InvalidCastException is thrown.
					if(key == dp.XP_REPORTFONTSIZE)
						size_ = (float)value;

					if(key == dp.XP_REPORTFONTBOLD)
						bold_ = (bool)value;

					if(key == dp.XP_REPORTFONTITALIC)
						italic_ = (bool)value;
										
					if(key == dp.XP_PROPEND)
						return;
				}
			}
		}
		#endregion
		//------------------------------------------------------------
	}
}
