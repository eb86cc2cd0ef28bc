/*
 * Maps coordinates linearly between a drawing area (ControlView, in float device units) and a
 * value range (RealView, in doubles), and handles DateTime values as seconds since 1 January 2000.
 * Zooming and SetXRange change only the X part of RealView. Every conversion reads both rectangles
 * when it is called, so changes take effect on the next call. SaveRealView and RestoreRealView
 * keep one copied RealView so a zoom can be undone.
 */
using System;
using System.Linq;
using System.Drawing;

namespace lornerex.Libs.Utils
{	
	/// <summary>
	///  seskupuje 4 rozmerovou strukturu do realneho rozmezi
	/// </summary>
	public struct RectangleD
	{
		public double X;
		public double Y;
		public double Width;
		public double Height;

		public RectangleD(double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public double Left
		{
			get { return X; }
		}

		public double Top
		{
			get { return Y; }
		}

		public double Right
		{
			get { return X + Width; }
		}

		public double Bottom
		{
			get { return Y + Height; }
		}
	}
	
	// ------------------------------------------------------------------------
	#region zoom stuff

	/// <summary>
	///  Pomocnik pro ZoomView. Prevadi souradnice mezi ControlView,
	///  plochou na grafickem zarizeni, a realnymi hodnotami v RealView
	/// </summary>
	public class bbZoomView2D
	{	

		//--------------------------------------------------------------
		#region save/restore real view

		public void SaveRealView()
		{			
			// RealView is a struct, so this stores a copy that later changes to RealView do not
			// affect; only one view is kept, and each call overwrites it.
			_SavedRealView = RealView;
		}

		public void RestoreRealView()
		{
			RealView = _SavedRealView;
		}

		#endregion
		//--------------------------------------------------------------

		//--------------------------------------------------------------
		#region set/restore x range

		/// <summary>
		///  priblizi zobrazeni podle osy x o 10 procent
		/// </summary>
		public void ZoomXIn()
		{
			double diff = RealView.Width / 10;
			// Trims a tenth of the width from each side: with X 0 and Width 100, diff is 10 and
			// the new range is 10 to 90, so Width becomes 80.
			SetXRange(RealView.X + diff, RealView.Right - diff, 0);
		}

		/// <summary>
		///  vzdali zobrazeni podle osy x o 10 procent
		/// </summary>
		public void ZoomXOut()
		{
			double diff = RealView.Width / 10;
			// Zooming out from Width 80 adds 8 on each side and gives Width 96, so zooming in and
			// then out does not return exactly to the start.
			SetXRange(RealView.X - diff, RealView.Right + diff, 0);
		}

		public void SetXRange(double x_from, double x_to, double borderProc)
		{
			double xlen = (x_to - x_from);
			// The border is a percentage of the range added on both sides: from 0 to 100 with
			// borderProc 5 gives X -5 and Width 110.
			double borderlen = xlen * (borderProc/100);
			
			// RealView is a field, not a property, so its members can be assigned in place.
			RealView.X = (x_from - borderlen);
			RealView.Width = (xlen + 2 * borderlen);
		}


		public void SetXRange(DateTime time_from, DateTime time_to, double borderProc)
		{
			double from = TimeToDouble(time_from);
			double to = TimeToDouble(time_to);

			SetXRange(from, to, borderProc);
		}
		#endregion 
		//--------------------------------------------------------------

		//--------------------------------------------------------------
		#region translations DateTime <-> double 

		static DateTime ToRaceDateTime = new DateTime(2000, 01, 01);
		
		public static double TimeToDoubleStat(DateTime time)
		{
			// The static and instance versions use the same formula; a time before the reference
			// date gives a negative value.
			return (time.Subtract(ToRaceDateTime)).TotalSeconds;
		}

		public double TimeToDouble(DateTime time)
		{
			return (time.Subtract(ToRaceDateTime)).TotalSeconds;
		}

		/// <summary>
		///  prevede numerickou hodnotu (sekundy od 2000. 01. 01.) na cas
		/// </summary>
		public static DateTime DoubleToTimeStat(double value)
		{
			return ToRaceDateTime.AddSeconds(value);
		}

		/// <summary>
		///  prevede numerickou hodnotu (sekundy od 2000. 01. 01.) na cas
		/// </summary>
		public DateTime DoubleToTime(double value)
		{
			return ToRaceDateTime.AddSeconds(value);
		}
		#endregion 
		//--------------------------------------------------------------

		//--------------------------------------------------------------
		#region Control2Real

		private double ControlToUser_XKoef
		{
			// This is the number of control units per real unit; a zero RealView width makes the
			// factor infinite in double arithmetic.
			get { return ControlView.Width / RealView.Width; }
		}

		private double ControlToUser_YKoef
		{
			get { return ControlView.Height / RealView.Height; }
		}

		public float ControlXSize(double realXSize)
		{
			return (float)(ControlToUser_XKoef * realXSize);
		}

		/// <summary>
		/// The DateTime is measured from the reference date, so this sizes its absolute offset, not
		/// a duration.
		/// </summary>
		public float ControlXSize(DateTime timeXSize)
		{
			return ControlXSize(TimeToDouble(timeXSize));
		}

		public float ControlXSize(TimeSpan timeXSize)
		{
			return ControlXSize(timeXSize.TotalSeconds);
		}

		public float ControlYSize(double realYSize)
		{
			return (float)(ControlToUser_YKoef * realYSize);
		}

		public float ControlYSize(DateTime timeYSize)
		{
			return ControlYSize(TimeToDouble(timeYSize));
		}

		public float ControlX(double realX)
		{
			double org = RealView.Left;
			double orgc = ControlView.Left;

			// With ControlView X 10 and Width 200 and RealView X 0 and Width 100, the factor is 2,
			// so real 25 maps to 2 * 25 + 10 = 60.
			return (float)(ControlToUser_XKoef * (realX - org) + orgc);
		}

		public float ControlY(double realY)
		{
			double org = RealView.Top;
			double orgc = ControlView.Top;

			// Y grows in the same direction in both views; no axis flip is applied.
			return (float)(ControlToUser_YKoef * (realY - org) + orgc);
		}

		public float ControlXTime(DateTime timeX)
		{
			double x = TimeToDouble(timeX);
			return ControlX(x);
		}

		public float ControlXTime(DateTime timeX, bool localTime)
		{
			// Converts to local time before mapping; RealXTime with localTime converts back to
			// universal time after mapping.
			if(localTime)
				timeX = timeX.ToLocalTime();

			double x = TimeToDouble(timeX);
			return ControlX(x);
		}

		public float ControlY(DateTime timeY)
		{
			double y = TimeToDouble(timeY);
			return ControlY(y);
		}

		public float ControlXWidth(DateTime start, DateTime end)
		{
			return ControlXTime(end) - ControlXTime(start);
		}

		/// <summary>
		///  transformuje souradnici X do relni hodnoty
		/// </summary>
		public double RealX(float controlX)
		{
			double org    = RealView.Left;
			double orgc   = ControlView.Left;
			
			// This is the inverse of ControlX: with the same views, control 60 gives (60 - 10) / 2
			// + 0 = 25.
			return ((controlX-orgc) / ControlToUser_XKoef) + org;
		}

		/// <summary>
		///  transformuje souradnici X do relni hodnoty	
		/// </summary>
		public DateTime RealXTime(float controlX, bool localTime)
		{			
			DateTime dt = DoubleToTime(RealX(controlX));

			if(localTime)
				dt = dt.ToUniversalTime();

			return dt;
		}

		/// <summary>
		///  transformuje souradnici Y do relni hodnoty
		/// </summary>
		public double RealY(float controlY)
		{
			double org = RealView.Top;
			double orgc = ControlView.Top;

			return ((controlY - orgc)/ControlToUser_YKoef) + org;
		}

		/// <summary>
		///  transformuje souradnici Y do relni hodnoty
		/// </summary>
		public DateTime TimeY(float controlY)
		{
			return DoubleToTime(RealY(controlY));
		}

		public RectangleF ControlView = new RectangleF(0, 0, 100, 100);
		public RectangleD RealView    = new RectangleD(0, 0, 100, 100);
		private RectangleD _SavedRealView = new RectangleD(0, 0, 100, 100);
		#endregion 
		//--------------------------------------------------------------
	}// bbZoomView2D
	#endregion 
	// ------------------------------------------------------------------------
}
