using System;
using System.ComponentModel;

namespace lornerex.Libs.Report
{	
	/// <summary>	
	///	defines border widths around report items
	/// </summary>		
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class bbReportItemFrameWidths : ICloneable
	{
		//-------------------------------------------------------------	
		#region variables
		
		private float left_   = 0;
		/// <summary>
		/// Defaults to 0, meaning no width. Negative values are stored as given.
		/// </summary>
		private float top_    = 0;
		private float right_  = 0;
		private float bottom_ = 0;
		#endregion 
		//-------------------------------------------------------------	
		
		
		//-------------------------------------------------------------	
		#region properties

		/// <summary>
		/// sirka leveho okraje
		/// </summary>
		public float Left
		{
			get { return left_; }
			set { left_ = value; }
		}
		
		/// <summary>
		/// sirka horniho okraje
		/// </summary>
		public float Top
		{
			get { return top_; }
			set { top_ = value; }
		}

		/// <summary>
		/// shiroka desneho okraja
		/// </summary>
		public float Right
		{
			get { return right_; }
			set { right_ = value; }
		}

		/// <summary>
		/// shirka dolniho okraje
		/// </summary>
		public float Bottom
		{
			get { return bottom_; }
			set { bottom_ = value; }
		}

		/// <summary>
		/// nastavuje nebo vraci sirku vsech okraju zaroven
		/// </summary>
	    public float All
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
	        // Returns only Left; check AllSame before relying on it for all sides.
	        return left_;
	      }
	    }

		public bool AllSame
		{
			get
			{
				// Exact float comparison, so widths computed by different arithmetic may differ
				// even when they look equal.
				return left_ == top_   && top_ == right_
					&& right_ == bottom_;
			}
		}
		#endregion 
		//-------------------------------------------------------------	
		
		
		#region ICloneable Members

		public object Clone()
		{
			// Float fields make the memberwise copy fully independent.
			return this.MemberwiseClone();
		}
		#endregion
	}// class
}
