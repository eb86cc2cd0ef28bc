/*
 * PriorProcess looks for another running instance of the same executable. SetCultureInfo applies
 * one culture to both the UI culture and the formatting culture of the current thread, and shows
 * any failure in a message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.Threading;

namespace lornerex.Libs.Utils
{
	/// <summary>	
	/// Pomocne systemove funkce (procesy, culture info)
	/// </summary>		
	public class bbSystem
	{
		#region process handling

		/// <summary>
		///		pokusi se najit jiny bezici process stejne aplikace
		/// </summary>		
		public static Process PriorProcess()
		{
			try 
			{ 
				Process curr = Process.GetCurrentProcess(); 
				// get the process name
				foreach(Process item in Process.GetProcessesByName(curr.ProcessName)) 
				{ 
					// A match needs the same process name, a different Id and the same main module
					// path. Any exception, such as one from reading MainModule of a process that
					// cannot be inspected, ends the search with null.
					if(item.Id != curr.Id && item.MainModule.FileName == curr.MainModule.FileName) 
						return item; 
				} 
				return null; 
			} 
			catch 
			{ 
				return null; 
			}			
		}
		#endregion
		//-------------------------------------------------------------------------
		#region region thread culture

		/// <summary>	
		///		nastavi culture info aktualniho vlakna
		/// </summary>		
		public static void SetCultureInfo(string name)
		{
			try
			{
				// An unknown culture name throws here and reaches the outer catch, leaving both
				// cultures unchanged.
				CultureInfo ci = new CultureInfo(name);
				// Each assignment has its own try, so a failure to set the UI culture still lets
				// the formatting culture be set.
				try
				{
					Thread.CurrentThread.CurrentUICulture = ci;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "CurrentUICulture : " + name);
				}
					
				try
				{
					Thread.CurrentThread.CurrentCulture = ci;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "CurrentCulture : " + name);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "error set culture info : " + name);
			}
		}
		#endregion
		//-------------------------------------------------------------------------
	}
}
