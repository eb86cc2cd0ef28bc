/*
 * Maps the WEBGROUP table, a named group with a description. It also defines a two-entry combo
 * list of order states whose captions come from bbZAKAZKY.GET_STR_STAV.
 */
using lornerex.Libs.DataModel;
using lornerex.DBII;
using System.Collections.Generic;

namespace lornerex.Welmerio.Objects
{
	[bbDBTable("WEBGROUP")]
	[bbDBExportFullMarked()]
	public class bbWEBGROUP : bbTABLE_BASE, IbbDBIIImportable
	{
		string NAMEVal = string.Empty;
		string POPISVal = string.Empty;

		private long ID_WEBGROUPVal = 0;
		[bbDBFieldIdentity()]
		public long ID_WEBGROUP
		{
			get { return this.ID_WEBGROUPVal; }
			set
			{
				ID_WEBGROUPVal = value;


			}
		}
	
		
		[bbDBFieldValue(35, bbDBStringType.STRING, true)]
		public string NAME
		{
			get { return NAMEVal; }
			set
			{
				NAMEVal = value;
				
			}
		
		}

		[bbDBFieldValue(255, bbDBStringType.STRING, true)]
		public string POPIS
		{
			get { return POPISVal; }
			set
			{
				POPISVal = value;

			}

		}
		/// <summary>
		/// Import duplicate test by NAME alone, so two groups that differ only in POPIS count as
		/// the same group.
		/// </summary>
		public object AllreadyExists(bbDBCommander cmd)
		{
			bbDBSelectParams prm = new bbDBSelectParams(false, false);
			prm.Condition.AndEquals(a.cz.뉺늵(), NAME);
			return cmd.SelectFirst<bbWEBGROUP>(prm);
		}
	}
	public class bbDM_ZakazkyStavy : bbDMComboValuesAttribute
	{
		/// <summary>
		/// Each caption is computed from the same key it is paired with, so the label and the
		/// stored key stay in step.
		/// </summary>
		public override void GetComboValues(List<bbDMComboValue> Values)
		{
			Values.Add(new bbDMComboValue(a.cz.닌늽(), bbZAKAZKY.GET_STR_STAV(a.cz.닌늽())));
			Values.Add(new bbDMComboValue(a.cz.닕(), bbZAKAZKY.GET_STR_STAV(a.cz.닕())));
		}
	}
}
