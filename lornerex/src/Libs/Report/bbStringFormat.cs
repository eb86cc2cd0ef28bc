/*
 * Stores how report text is placed in its area: horizontal and vertical alignment, an autosize
 * flag and a height in percent. SaveToStream writes these between a section begin marker and an
 * end marker, with the alignments stored as enum names. LoadFromStream reads key/value pairs until
 * the end marker, and it also accepts older alignment keys stored as StringAlignment names,
 * mapping them onto the current enums.
 */
using d;
using System;
using System.IO;
using lornerex.Libs.Utils;
using lornerex.IO;
using System.Drawing;
using System.ComponentModel;

namespace lornerex.Libs.Report
{
	/// <summary>
	/// Formater textu zavisly na graficke "plose"
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class bbStringFormat : ICloneable
	{	
		//------------------------------------------------------------
		#region variables
		
		private bbGraphics.HAlignment hAlignment_  = bbGraphics.HAlignment.Left;
		private bbGraphics.VAlignment vAlignment_  = bbGraphics.VAlignment.Top;
		private bool autoSize_    = false;
		/// <summary>
		/// The height is in percent, 100 by default, and is kept as given with no range check.
		/// </summary>
		private int heightProc_   = 100; 
		#endregion
		//------------------------------------------------------------


		//------------------------------------------------------------
		#region properties

		public bbGraphics.HAlignment HAlignment
		{
			get
			{
				return hAlignment_;
			}
			set
			{
				hAlignment_ = value;
			}
		}

		public bbGraphics.VAlignment VAlignment
		{
			get
			{
				return vAlignment_;
			}
			set
			{
				vAlignment_ = value;
			}
		}

		public bool Autosize
		{
			get
			{
				return autoSize_;
			}
			set
			{
				autoSize_ = value;
			}
		}

		/// <summary>
		///   relativni vyska promenne v procentech
		/// </summary>
		public int HeightProc
		{
			get
			{
				return heightProc_;
			}
			set
			{
				heightProc_ = value;
			}
		}
		#endregion
		//------------------------------------------------------------


		//------------------------------------------------------------
		#region methods
		
		public object Clone()
		{
			// A memberwise copy is a full copy, because every field is an enum, bool or int.
			return this.MemberwiseClone();
		}

		public virtual void SaveToStream(Stream stream)
		{
			using(bbPropStreamFormatter f = new bbPropStreamFormatter(stream))
			{				
				f.WriteValue(dp.XP_PROPBEGIN, dp.XP_REPORTSFSECTION);

				// Alignments are stored as member names and read back with Enum.Parse, so renaming
				// an enum member makes older saved data fail to load.
				f.WriteValue(dp.XP_REPORTSFHALIGN, hAlignment_.ToString());
				f.WriteValue(dp.XP_REPORTSFVALIGN, vAlignment_.ToString());
				f.WriteValue(dp.XP_REPORTSFAUTOSIZE, autoSize_);
				f.WriteValue(dp.XP_REPORTSFHEIGHTPROC, heightProc_);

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
					// A value is read for every key, so keys that match no check, such as the
					// begin marker, are consumed and ignored.
					object value = f.ReadValue().Value;
					
					if(key == dp.XP_REPORTSFHALIGN)
						hAlignment_ = (bbGraphics.HAlignment)Enum.Parse(typeof(bbGraphics.HAlignment), (string)value);
						
					if(key == dp.XP_REPORTSFVALIGN)
						vAlignment_ = (bbGraphics.VAlignment)Enum.Parse(typeof(bbGraphics.VAlignment), (string)value);

					// Convert methods accept any convertible stored value, unlike plain unboxing
					// casts.
					if(key == dp.XP_REPORTSFAUTOSIZE)
						autoSize_ = Convert.ToBoolean(value);

					if(key == dp.XP_REPORTSFHEIGHTPROC)
						heightProc_ = Convert.ToInt32(value);
				
					// reading old version
					if(key == dp.XP_REPORTSFHALIGNOLD)
					{
						// Old horizontal values map Near to Left, Far to Right and Center to
						// Center. When both the old and new keys are present, whichever comes
						// later in the stream wins.
						StringAlignment alignOld = (StringAlignment)Enum.Parse(typeof(StringAlignment), (string)value);
						if(alignOld == StringAlignment.Near)   
							hAlignment_ = bbGraphics.HAlignment.Left;
						if(alignOld == StringAlignment.Far)    
							hAlignment_ = bbGraphics.HAlignment.Right;
						if(alignOld == StringAlignment.Center) 
							hAlignment_ = bbGraphics.HAlignment.Center;
					}
				
					// reading old version				
					if(key == dp.XP_REPORTSFVALIGNOLD)
					{
						// Old vertical values map Near to Top, Far to Bottom and Center to Center.
						StringAlignment alignOld = (StringAlignment)Enum.Parse(typeof(StringAlignment), (string)value);
						if(alignOld == StringAlignment.Near)   
							vAlignment_ = bbGraphics.VAlignment.Top;
						if(alignOld == StringAlignment.Far)    
							vAlignment_ = bbGraphics.VAlignment.Bottom;
						if(alignOld == StringAlignment.Center) 
							vAlignment_ = bbGraphics.VAlignment.Center;
					}
										
					// Without this end marker, the loop runs until the stream ends.
					if(key == dp.XP_PROPEND)
						return;
				}
			}
		}
		#endregion
		//------------------------------------------------------------
	}
}
