/*
 * Holds one color for each frame side, all black by default. All sets every side at once, AllSame
 * tells whether the four colors match, and Clone gives an independent copy because every field is
 * a Color value.
 */
using System;
using System.ComponentModel;
using System.Drawing;


namespace lornerex.Libs.Report
{
	/// <summary>	
	///	defines border color around report items
	/// </summary>		
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class bbReportItemFrameColors : ICloneable
	{
		//-------------------------------------------------------------	
		#region variables
		
		private Color left_   = Color.Black;
		private Color top_    = Color.Black;
		private Color right_  = Color.Black;
		private Color bottom_ = Color.Black;
		#endregion 
		//-------------------------------------------------------------	
		
		
		//-------------------------------------------------------------	
		#region properties

		public Color Left
		{
			get { return left_; }
			set { left_ = value; }
		}
		
		public Color Top
		{
			get { return top_; }
			set { top_ = value; }
		}

		public Color Right
		{
			get { return right_; }
			set { right_ = value; }
		}

		public Color Bottom
		{
			get { return bottom_; }
			set { bottom_ = value; }
		}

	    public Color All
	    {
	      set
	      {
	        left_   = value;
	        top_    = value;
	        right_  = value;
	        bottom_ = value;
	      }

	      get
	      {
	        // Reading All returns only the left color, so it stands for all sides only when
	        // AllSame is true.
	        return left_;
	      }
	    }

		public bool AllSame
		{
			get
			{
				// Color equality also compares how each color was created, so a named color and
				// the same ARGB value from FromArgb do not count as equal.
				return left_ == top_ && 
					top_ == right_ &&
					right_ == bottom_;
			}
		}
		#endregion 
		//-------------------------------------------------------------	
		
		
		#region ICloneable Members

		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion
	}// class
}
