/*
 * Holds a visibility flag for each frame side, all hidden by default. All switches every side at
 * once, AllVisible reports whether all four are shown, and Clone copies the four flags.
 */
using System;
using System.ComponentModel;

namespace lornerex.Libs.Report
{
	/// <summary>	
	///	defines border visibility around report items
	/// </summary>		
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class bbReportItemFrameVisibility : ICloneable
	{
		//-------------------------------------------------------------	
		#region variables
		
		private bool left_   = false;
		private bool top_    = false;
		private bool right_  = false;
		private bool bottom_ = false;
		#endregion 
		//-------------------------------------------------------------	
		
		
		//-------------------------------------------------------------	
		#region properties

		public bool Left
		{
			get { return left_; }
			set { left_ = value; }
		}
		
		public bool Top
		{
			get { return top_; }
			set { top_ = value; }
		}

		public bool Right
		{
			get { return right_; }
			set { right_ = value; }
		}

		public bool Bottom
		{
			get { return bottom_; }
			set { bottom_ = value; }
		}

		public bool All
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
		    // Reading All returns only the left flag; use AllVisible to learn whether every side
		    // is shown.
		    return left_;
		  }
		}
	
		public bool AllVisible
		{
		  get
		  {
		    return left_ && top_ &&
		    right_ && bottom_;
		  }
		}
		#endregion 
		//-------------------------------------------------------------	
		
		
		#region ICloneable Members

		public object Clone()
		{
			// A memberwise copy is a full copy here, because all the fields are bool values.
			return this.MemberwiseClone();
		}
		#endregion
	}// class
}
