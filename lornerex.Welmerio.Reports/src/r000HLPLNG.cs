/*
 * Holds a set of public static lornerex.App.bbL objects that other code reads by field name. Each
 * field is built once by new, with its own bm call as the first argument and the result of bm.췧춚()
 * as the second, a call every field here shares. The class has no methods, so it only supplies
 * these shared instances.
 */
using System.Windows.Forms;
using a;
using System.Runtime.CompilerServices;

namespace lornerex.Welmerio.Reports
{
	public static class r000HLPLNG
	{
#region "Help definitions for trips"

		/// <summary>
		/// Field initializers run in textual order when the type is initialized, no later than the
		/// first access to any field. If any bm call throws there, the error surfaces as a
		/// TypeInitializationException and every field in the class becomes unusable.
		/// </summary>
		public static lornerex.App.bbL r100driver = new (bm.춆츅(), bm.췧춚());
		public static lornerex.App.bbL r100driverbirthday = new (bm.춆춌(), bm.췧춚());
		public static lornerex.App.bbL r100driverdate = new (bm.춆췥(), bm.췧춚());
		public static lornerex.App.bbL r100driverjobstart = new (bm.춆춺(), bm.췧춚());
		public static lornerex.App.bbL r100driverpas = new (bm.춆췖(), bm.췧춚());
		public static lornerex.App.bbL r100driverplace = new (bm.춆췰(), bm.췧춚());
		public static lornerex.App.bbL r100DVL = new (bm.춆췎(), bm.췧춚());
		public static lornerex.App.bbL r100firm = new (bm.춆춻(), bm.췧춚());
		public static lornerex.App.bbL r100firmaddress = new (bm.춆췊(), bm.췧춚());
		public static lornerex.App.bbL r100firmdate = new (bm.춆춳(), bm.췧춚());
		public static lornerex.App.bbL r100firmfax = new (bm.춆췇(), bm.췧춚());
		public static lornerex.App.bbL r100firmmail = new (bm.춆춴(), bm.췧춚());
		public static lornerex.App.bbL r100firmname = new (bm.춆췆(), bm.췧춚());
		public static lornerex.App.bbL r100firmphone = new (bm.춆췗(), bm.췧춚());
		public static lornerex.App.bbL r100firmplace = new (bm.춆췱(), bm.췧춚());
		public static lornerex.App.bbL r100from = new (bm.춆췏(), bm.췧춚());
		public static lornerex.App.bbL r100NMC = new (bm.춆축(), bm.췧춚());
		public static lornerex.App.bbL r100OUT = new (bm.춆췔(), bm.췧춚());
		public static lornerex.App.bbL r100PRA = new (bm.춆춽(), bm.췧춚());
		public static lornerex.App.bbL r100SLU = new (bm.춆췭(), bm.췧춚());
		public static lornerex.App.bbL r100to = new (bm.춆춶(), bm.췧춚());
		public static lornerex.App.bbL r100user = new (bm.춆춣(), bm.췧춚());
		/// <summary>
		/// This takes the same first argument as r9xxuserposition further down. Because each
		/// initializer calls new, the two fields still hold separate objects.
		/// </summary>
		public static lornerex.App.bbL r100userposition = new (bm.춆춤(), bm.췧춚());
		public static lornerex.App.bbL r100VLN = new (bm.춆춆(), bm.췧춚());
		/// <summary>
		/// None of these fields are readonly. Assigning one elsewhere replaces the object for every
		/// later reader, while code that already copied the old reference keeps using it.
		/// </summary>
		public static lornerex.App.bbL strduty = new (bm.춆춡(), bm.췧춚());
		public static lornerex.App.bbL strformatdat = new (bm.춆췽(), bm.췧춚());
		public static lornerex.App.bbL strpolozkavyplnena = new (bm.춆췡(), bm.췧춚());
		public static lornerex.App.bbL strstatecheck = new (bm.춆췄(), bm.췧춚());
		public static lornerex.App.bbL strworkday = new (bm.춆춷(), bm.췧춚());

		/// <summary>
		/// The blank-line groups follow the same construction pattern, and the grouping has no
		/// effect on behavior.
		/// </summary>
		public static lornerex.App.bbL r9xxlokalita = new (bm.춆췹(), bm.췧춚());
		public static lornerex.App.bbL r9xxtachograph = new (bm.춆춖(), bm.췧춚());
		public static lornerex.App.bbL r9xxtypsilnice = new (bm.춆췟(), bm.췧춚());
		public static lornerex.App.bbL r9xxuser = new (bm.춆췑(), bm.췧춚());
		public static lornerex.App.bbL r9xxstatecheck = new (bm.춆춎(), bm.췧춚());

		public static lornerex.App.bbL r9xxdriverpassport = new (bm.춆췌(), bm.췧춚());
		public static lornerex.App.bbL r925trafficofficecs = new (bm.춆춚(), bm.췧춚());
		public static lornerex.App.bbL r925trafficofficede = new (bm.춆츄(), bm.췧춚());
		public static lornerex.App.bbL r924bail = new (bm.춆췢(), bm.췧춚());
		public static lornerex.App.bbL r923sort = new (bm.춆췶(), bm.췧춚());
		public static lornerex.App.bbL r100fill = new (bm.춆춼(), bm.췧춚());
		public static lornerex.App.bbL r100nocity = new (bm.춆췸(), bm.췧춚());
		public static lornerex.App.bbL r100noright = new (bm.춆춥(), bm.췧춚());
		public static lornerex.App.bbL r100nosave = new (bm.춆췿(), bm.췧춚());
		public static lornerex.App.bbL r100noselect = new (bm.춆춟(), bm.췧춚());


		public static lornerex.App.bbL r9XXhelpcar = new (bm.춆췞(), bm.췧춚());
		public static lornerex.App.bbL r9xxuserposition = new (bm.춆춤(), bm.췧춚());
		public static lornerex.App.bbL t906sort = new (bm.춆췯(), bm.췧춚());
		public static lornerex.App.bbL carclass = new (bm.춆출(), bm.췧춚());
		public static lornerex.App.bbL r9757 = new (bm.춆췁(), bm.췧춚());
		public static lornerex.App.bbL r9757a = new (bm.춆춨(), bm.췧춚());
		/// <summary>
		/// This is the last initializer. Once it completes, every field in the class has been
		/// assigned.
		/// </summary>
		public static lornerex.App.bbL r968firmico = new (bm.춆츀(), bm.췧춚());

#endregion
	}
}
