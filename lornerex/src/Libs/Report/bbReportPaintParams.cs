using System.Drawing;

namespace lornerex.Libs.Report
{
	/// <summary>	
	///	Informacni trida pro grafika, je pouzivana pri tisku, vykreslovani navrhang
	///	reports, klasicke GUI, a obrazovky ve statistice
	/// </summary>		
	public class bbReportPaintParams
	{
		/// <summary>
		/// Public fields with no checks; the flags are independent and may be combined.
		/// </summary>
		public bool PrintMode    		= false;
		public bool EditMode     		= false;
		public bool PreviewMode  		= false;
		public bool ActiveHighlights 	= false;
		public bool ExportMode   		= false;
		public bool PaintShadow  		= false;
		public bool FastDrawPage		= false;
		public Color Shadow    	 		= Color.Gray;
		public Color ShadowEnd   		= Color.Orange;
		/// <summary>
		/// Starts at 1, not 0.
		/// </summary>
		public int ActivePageNumber     = 1;
	}
}
