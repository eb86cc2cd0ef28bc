/*
 * Builds the norm-group, norm and message lists and captions that the report class prints, reading
 * them from norm results, message collections and stored report parameters. PermitGroup decides
 * whether a report has a fixed work group or lets the user choose one. The XGroupResult overloads
 * store that choice, and the GetGroupDescription overloads read it back through ConvertGroupName,
 * which maps between stored codes and display names. The remaining helpers filter AetrMessages by
 * a time window, printability and message type, and then either return them (flat or as a tree) or
 * append them as separate collections to a list of message trees.
 */
namespace lornerex.Welmerio.Reports;

using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class rXXX : bbReport  
{
	#region	Function Prototypes

	/// <summary>
	/// Returns every group change whose Cas falls in the closed range casod..casdo, merged across
	/// all driver norm groups and sorted with the items' default comparison. Because list is shared
	/// across groups, only the first in-range item found overall gets its preceding item (PrevItem)
	/// added, so the list also shows the state in force when the range starts.
	/// </summary>
	public static List<AetrNormySkupinaZmena> GetConfigList(Aetr aetr, DateTime casod, DateTime casdo)
	{
		var list = new List<AetrNormySkupinaZmena>();

		foreach (AetrNormySkupina group in aetr.NormyRidice.Groups)
		{
			foreach (AetrNormySkupinaZmena item in group.NormyMerged.Items)
			{
				// Both ends are inclusive: an item at exactly casod or casdo is kept.
				if (item.Cas < casod || item.Cas > casdo)
					continue;
				if (list.Count == 0 && group.NormyMerged.PrevItem(item.Cas, false) is not null)
					list.Add(group.NormyMerged.PrevItem(item.Cas, false));

				list.Add(item);
			}
		}

		// Items from different groups are appended group by group, so this sort is what puts them
		// in time order.
		list.Sort();
		return list;
	}

	/// <summary>
	/// Returns the fixed group code for a report, or an empty string when the report lets the user
	/// pick the group. Callers test for string.Empty to decide whether to show the group dialog and
	/// whether to list groups from results. Any report ID not named below falls through to the
	/// fixed work group, the same as the first list.
	/// </summary>
	public static string PermitGroup(string reportid)
	{
		switch ( reportid )
		{
			case Rep.ReportDopravaRadMINUT.DopravaRadMinut:
			case Rep.ReportDopravaRadIMIN.DopravaRadIMin:
			case Rep.ReportManual.ManualovaPrace:
			case Rep.ReportManual.ManualovPrace3:
			case Rep.ReportManual.ManualovaPraceUCAS:
			case Rep.ReportKontExcel.SGTUNPrerusePrace:
			case Rep.ReportPruzkum.OpDobaPoSkonciPratelPrerus:
			case Rep.ReportPruzkum.OpDobaPratelPoSmeny:
			case Rep.ReportVypocetRady.VypocetRady:
			case Rep.ReportVypocetRady.VypocetRadv2:
			case Rep.ReportPraceDen.PraceDny:
			case Rep.ReportPraceOpIMIN.PraceOpIMin:
			case Rep.ReportDopravaRad.DopravaRad:
			case Rep.ReportShrnuti.NormyZbozi:
			case Rep.ReportShrnuti.ShrnutiOpSeznam:
				return TextTL.PermitGroupResPrace;

			case Rep.ReportMessages.ListMessages:
			case Rep.ReportPruzkum.PruzkumDopravaRadKontrola:
			case Rep.ReportPruzkum.PruzkumDopravaRadKontrolaPouzeTrasa:
			case Rep.ReportPruzkum.PruzkumVadyRadKontrola:
			case Rep.ReportDopravaRadMIN.DopravaRadMin:
			case Rep.ReportPraceOpMIN.PraceOpMin:
			case Rep.ReportAktivity.AktivitaPoNormach:
			case Rep.ReportShrnuti.SeznamOperaci:
			case Rep.ReportKontExcel.SGTUNVypocetMzdy:
				return string.Empty;
		}

		return TextTL.PermitGroupResPrace;
	}

	/// <summary>
	/// True for reports whose norm list starts with the "all norms" entry (see GetNormsList); any
	/// other ID, null included, gives false.
	/// </summary>
	static bool CheckNormGroup( string reportid)
	{
		switch (reportid) 
		{
			case Rep.ReportMessages.ListMessages:
			case Rep.ReportDopravaRadMINUT.DopravaRadMinut:
			case Rep.ReportDopravaRadMIN.DopravaRadMin:
			case Rep.ReportDopravaRadIMIN.DopravaRadIMin:
			case Rep.ReportDopravaRadHOD.DopravaRadHod:
			case Rep.ReportDopravaRadDEN.DopravaRadDen:
			case Rep.ReportAetrUCAS.AetrUCAS:
			case Rep.ReportPruzkum.OpDobaPoSkonciPratelPrace:
			case Rep.ReportManual.ManualovaPrace:
			case Rep.ReportManual.ManualovPrace3:
			case Rep.ReportManual.ManualovaPraceUCAS:
			case Rep.ReportPruzkum.OpDobaPoSkonciPratelPrerus:
			case Rep.ReportPruzkum.OpDobaPratelPoSmeny:
			case Rep.ReportVypocetRady.VypocetRady:
			case Rep.ReportVypocetRady.VypocetRadv2:
			case Rep.ReportPraceHod.PraceHodiny:
			case Rep.ReportPraceDen.PraceDny:
			case Rep.ReportPraceOpMINUT.PraceOpMinut:
			case Rep.ReportPraceOpMIN.PraceOpMin:
			case Rep.ReportPraceOpIMIN.PraceOpIMin:
			case Rep.ReportDopravaRad.DopravaRad:
			case Rep.ReportAktivity.AktivitaPoNormach:
			case Rep.ReportShrnuti.NormyZbozi:
			case Rep.ReportShrnuti.SeznamOperaci:
			case Rep.ReportShrnuti.ShrnutiOpSumaryP:
			case Rep.ReportShrnuti.ShrnutiOpSeznam:
			case Rep.ReportShrnuti.ShrnutiOpSumaryD:
				return true;
		}
		return false;
	}
	/// <summary>
	/// Returns TextTL.NormGroupAll for the listed reports and an empty string for every other
	/// report.
	/// </summary>
	static string CheckNormGroup( milaBexReport rep)	
	{
		switch (rep.ReportID)
		{
			case Rep.ReportDopravaRadIMIN.DopravaRadIMin:
			case Rep.ReportManual.ManualovaPrace:
			case Rep.ReportManual.ManualovaPraceUCAS:
			case Rep.ReportPruzkum.OpDobaPoSkonciPratelPrerus:
			case Rep.ReportPruzkum.OpDobaPratelPoSmeny:
			case Rep.ReportPraceOpIMIN.PraceOpIMin:
			case Rep.ReportPraceDen.PraceDny:
			case Rep.ReportDopravaRad.DopravaRad:
			case Rep.ReportShrnuti.NormyZbozi:
			case Rep.ReportPraceOpMINUT.PraceOpMinut:
			case Rep.ReportDopravaRadHOD.DopravaRadHod:
			case Rep.ReportDopravaRadDEN.DopravaRadDen:
			case Rep.ReportAetrUCAS.AetrUCAS:
			case Rep.ReportPruzkum.OpDobaPoSkonciPratelPrace:
			case Rep.ReportShrnuti.ShrnutiOpSeznam:
			case Rep.ReportShrnuti.ShrnutiOpSumaryD:
				return TextTL.NormGroupAll;
		}

		return string.Empty;
	}
	/// <summary>
	/// Lists the message class names shown for a report. The switch first narrows by ID length and
	/// then by the fifth character, and only after that compares the full ID. An ID whose length or
	/// fifth character matches none of the cases returns an empty list, as a null ID does.
	/// </summary>
	static List<string> CheckMessagesClass(string reportid)
	{
		var result = new List<string>();
		if (reportid != null)
		{
			switch (reportid.Length)
			{
				case 5:
					if (reportid == Rep.ReportVyluceneCasy.VyluceneCasy)
					{
						result.Add("Sys");
					}
					break;
				case 6:
					// The IDs checked here must be 6 characters long; index 4 separates the
					// OpMnozstvi IDs ('O') from the Prohlize IDs ('R').
					switch (reportid[4])
					{
						case 'O':
							if (reportid == Rep.ReportOpMnozstvi.OpnormyManualnimnoz)
							{
								result.Add("PrerWarning");
							}
							else if (reportid == Rep.ReportOpMnozstvi.OpnormyManualnimnoz3)
							{
								result.Add("PrerWarningGraph");
							}
							break;
						case 'R':
							if (reportid == Rep.ReportProhlize.ProglizeniSouhrn)
							{
								result.Add("NormalText");
							}
							else if (reportid == Rep.ReportProhlize.ListWarnings)
							{
								result.Add("Graphic");
							}
							break;
					}
					break;
				case 7:
					switch (reportid[4])
					{
						case 'O':
							// The 7-character variants add both classes that their 6-character
							// counterparts add one at a time.
							if (reportid == Rep.ReportOpMnozstvi.OpnormyManualnimnozE)
							{
								result.Add("PrerWarning");
								result.Add("PrerWarningGraph");
							}
							break;
						case 'R':
							if (reportid == Rep.ReportProhlize.ProglizeniSouhrnE)
							{
								result.Add("NormalText");
								result.Add("Graphic");
							}
							break;
					}
					break;
				case 8:
					if (reportid == Rep.ReportProhlize.ListWarnings61)
					{
						// A new message object is created here only so its
						// ZakonClanekOdstavecPoruseni text can be read.
						result.Add(new n_561_msg_DobaRizeniProdlouzenaNad9Hodin().ZakonClanekOdstavecPoruseni);
					}
					break;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds the group caption for a driver check. For a report with a fixed group it returns that
	/// group's display name. Otherwise, when the driver has no stored choice, it joins the distinct
	/// group descriptions of the results in first-seen order (groups A, B, A give "A" + Separator +
	/// "B"); when a choice is stored, it returns that choice converted. Any exception inside the
	/// block yields TextTL.GroupError.
	/// </summary>
	public static string GetGroupDescription(milaBexReport rep, AetrResults results, bbKONTROLARIDICI selectdriver)
	{
		var groups = new List<string>();
		var text = new StringBuilder();

		try
		{
			if (PermitGroup(rep.ReportID) == string.Empty)
			{
				foreach (AetrResult res in results)
				{
					if (!groups.Contains(res.Norma.Group.Description))
						groups.Add(res.Norma.Group.Description);
				}

				// The key here is TextTL.GroupParam alone, without the report ID prefix that the
				// other overloads use.
				if (selectdriver.Params.GetString(TextTL.GroupParam) == string.Empty)
				{
					foreach (string group in groups)
					{
						if (text.Length > 0)
							text.Append(TextTL.Separator + group);
						else
							text.Append(group);
					}
					return text.ToString();
				}

				return ConvertGroupName(selectdriver.Params.GetString(TextTL.GroupParam));
			}

			// PermitGroup returns a code such as PermitGroupResPrace, and ConvertGroupName turns
			// it into the localized name.
			return ConvertGroupName(PermitGroup(rep.ReportID));
		}
		catch
		{
			return TextTL.GroupError;
		}
	}

	/// <summary>
	/// Same as the driver overload, but the stored choice is read from REPParams under the key
	/// reportid + GroupParam.
	/// </summary>
	public static string GetGroupDescription(milaBexReport rep, AetrResults results, bbDBAppInfo info)
	{
		var groups = new List<string>();
		var text = new StringBuilder();

		try
		{
			if (PermitGroup(rep.ReportID) == string.Empty)
			{
				foreach (AetrResult res in results)
				{
					if (!groups.Contains(res.Norma.Group.Description))
						groups.Add(res.Norma.Group.Description);
				}

				if (REPParams.GetParam(rep.ReportID + TextTL.GroupParam) == string.Empty)
				{
					foreach (string group in groups)
					{
						if (text.Length > 0)
							text.Append(TextTL.Separator + group);
						else
							text.Append(group);
					}
					return text.ToString();
				}

				return ConvertGroupName(REPParams.GetParam(rep.ReportID + TextTL.GroupParam));
			}

			return ConvertGroupName(PermitGroup(rep.ReportID));
		}
		catch
		{
			return TextTL.GroupError;
		}
	}

	/// <summary>
	/// Returns the converted stored group for this report in the check's parameters. With nothing
	/// stored, it returns both group names joined by Separator, with no PermitGroup lookup.
	/// </summary>
	public static string GetGroupDescription(milaBexReport rep, bbKONTROLA kontrola)
	{
		if (kontrola.Params.GetString(rep.ReportID + TextTL.GroupParam) != string.Empty)
			return ConvertGroupName(kontrola.Params.GetString(rep.ReportID + TextTL.GroupParam));

		return (string)REPLNG.GroupPrace + TextTL.Separator + (string)REPLNG.GrouPracDoba;
	}

	public static string GetGroupDescription(milaBexReport rep, bbDBAppInfo info)
	{
		if (REPParams.GetParam(rep.ReportID + TextTL.GroupParam) != string.Empty)
			return ConvertGroupName(REPParams.GetParam(rep.ReportID + TextTL.GroupParam));

		return (string)REPLNG.GroupPrace + TextTL.Separator + (string)REPLNG.GrouPracDoba;
	}

	/// <summary>
	/// Joins the user-error text (with its suffix) and the user-info text with Separator. Both
	/// flags true gives "err+suffix" + Separator + "info"; both false give an empty string.
	/// </summary>
	public static string GetUserDescription(bool usererr, bool userinfo)
	{
		var text = new StringBuilder();

		if (usererr)
			text.Append((string)REPLNG.str_3821_1985 + TextTL.UserErrSuffix);

		if (userinfo)
		{
			if (text.Length > 0)
				text.Append(TextTL.Separator + (string)REPLNG.str_userinfo);
			else
				text.Append((string)REPLNG.str_userinfo);
		}

		return text.ToString();
	}

	/// <summary>
	/// Shows the group picker only for reports where PermitGroup is empty; for fixed-group reports
	/// it does nothing. Choosing "all groups" stores an empty string, which GetGroupDescription
	/// reads as "list the groups found in the results". Cancelling leaves the stored value
	/// unchanged.
	/// </summary>
	public static void XGroupResult(string reportid, bbKONTROLARIDICI selectdriver)
	{
		if (PermitGroup(reportid) == string.Empty)
		{
			using (var dlg = new frmReportCombo(TextTL.GroupParam, new string[] { (string)REPLNG.GroupsAll, (string)REPLNG.GroupPrace, (string)REPLNG.GrouPracDoba }))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					if (dlg.ITEM == (string)REPLNG.GroupsAll)
					{
						selectdriver.Params.SetString(TextTL.GroupParam, string.Empty);
						return;
					}
					// The chosen text goes through ConvertGroupName, so a text equal to a known
					// group name is stored as its code, and any other text is stored as shown.
					selectdriver.Params.SetString(TextTL.GroupParam, ConvertGroupName(dlg.ITEM));
				}
			}
		}
	}

	/// <summary>
	/// Stores the choice under reportid + GroupParam in the check's parameters, the key that
	/// GetGroupDescription(rep, kontrola) reads.
	/// </summary>
	public static void XGroupResult(string reportid, bbKONTROLA kontrola)
	{
		if (PermitGroup(reportid) == string.Empty)
		{
			using (var dlg = new frmReportCombo(TextTL.GroupParam, new string[] { (string)REPLNG.GroupsAll, (string)REPLNG.GroupPrace, (string)REPLNG.GrouPracDoba }))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					if (dlg.ITEM == (string)REPLNG.GroupsAll)
					{
						kontrola.Params.SetString(reportid + TextTL.GroupParam, string.Empty);
						return;
					}
					kontrola.Params.SetString(reportid + TextTL.GroupParam, ConvertGroupName(dlg.ITEM));
				}
			}
		}
	}

	/// <summary>
	/// Stores the choice in REPParams under reportid + GroupParam, the key that the bbDBAppInfo
	/// overloads of GetGroupDescription read.
	/// </summary>
	public static void XGroupResult(string reportid, bbDBAppInfo info)
	{
		if (PermitGroup(reportid) == string.Empty)
		{
			using (var dlg = new frmReportCombo(TextTL.GroupParam, new string[] { (string)REPLNG.GroupsAll, (string)REPLNG.GroupPrace, (string)REPLNG.GrouPracDoba }))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					if (dlg.ITEM == (string)REPLNG.GroupsAll)
					{
						REPParams.SetParam(reportid + TextTL.GroupParam, string.Empty);
						return;
					}
					REPParams.SetParam(reportid + TextTL.GroupParam, ConvertGroupName(dlg.ITEM));
				}
			}
		}
	}

	/// <summary>
	/// Maps in both directions: TextTL group names become internal codes, and internal codes become
	/// localized display names. The tests run in order and the first match wins; text that matches
	/// none is returned unchanged.
	/// </summary>
	public static string ConvertGroupName(string original)
	{
		if (original == TextTL.GroupNamePrace)
			return TextTL.PermitGroupResPrace;
		if (original == TextTL.GroupNameDoba)
			return TextTL.PermitGroupResDoba;
		if (original == TextTL.PermitGroupResPrace)
			return (string)REPLNG.GroupPrace;
		if (original == TextTL.PermitGroupResDoba)
			return (string)REPLNG.GrouPracDoba;

		return original;
	}

	/// <summary>
	/// Builds the norm choices in this order: an optional "all" entry, the current result's norm,
	/// then every result's norm, with no removal of duplicates.
	/// </summary>
	public static List<string> GetNormsList(string reportid, AetrResult actualresult, AetrResults results)
	{
		var list = new List<string>();

		if (CheckNormGroup(reportid))
			list.Add((string)REPLNG.normall);

		if (actualresult is not null)
			list.Add(actualresult.Norma.Description);

		foreach (AetrResult res in results)
			list.Add(res.Norma.Description);

		return list;
	}

	public static List<string> GetNormsList(string reportid, AetrResults results)
	{
		var list = new List<string>();

		if (CheckNormGroup(reportid))
			list.Add((string)REPLNG.normall);

		foreach (AetrResult res in results)
			list.Add(res.Norma.Description);

		return list;
	}

	/// <summary>
	/// Joins the norm descriptions with Separator; empty results give an empty string.
	/// </summary>
	public static string GetNormsDescription(AetrResults results)
	{
		var text = new StringBuilder();

		foreach (AetrResult res in results)
		{
			if (text.Length == 0)
				text.Append(res.Norma.Description);
			else
				text.Append(TextTL.Separator + res.Norma.Description);
		}

		return text.ToString();
	}

    // The message kinds here stand in AetrMessageType under other names: Normal is Error and
    // InfoWarning is Info. Sum and AllSum (and the presentation classes above) have no member
    // there, so they are compared by name.
    public static AetrMessages AddResultMess(AetrMessages mess , DateTime casod, DateTime casdo, bool wrn, bool infowrn, bool nogroup, bool unk)
	{
		// ret is replaced in both branches below; only the instance from MakeTree or all itself is
		// returned.
		AetrMessages ret = new AetrMessages();
        AetrMessages all = new AetrMessages();
        
		foreach (var sub in mess)
		{
            // The window is open at casod and closed at casdo. With casod 08:00 and casdo 16:00, a
            // message ending at 08:00 is skipped and one ending at 16:00 is kept. Non-printable
            // messages are always dropped.
            if ((sub.CAS_DO > casod && sub.CAS_DO <= casdo) && (sub.Printable))
            {
                if (unk)
                {
                    // When unk is set, messages carrying the n_61 "not entered" ID are left out.
                    if (sub.ID == MessageClassInfo.n_61_msg_NEZADANA.ID)
                    {
                        continue;
                    }
                }


                //zobrazuje warningy prací v rámci zadaných časů
                if (wrn && sub.Type == AetrMessage.AetrMessageType.Warning)
                {
                    all.Add(sub);
                }
                else if ((infowrn) && sub.Type == AetrMessage.AetrMessageType.Info)
                {
                    all.Add(sub);
                }
                else if (sub.Type == AetrMessage.AetrMessageType.Error || sub.Type.ToString() == "Sum")
                {
                    all.Add(sub);
                }
            }
		}

		// By default the filtered messages are arranged with MakeTree; nogroup returns them flat.
		if (!nogroup)
		{
			ret = all.MakeTree();

		}
		else
		{
			ret = all;
		}

		return ret;

	}

	/// <summary>
	/// Looks for a sum message whose times and UserText match the Group of the given item.
	/// </summary>
	static bool SumCheckExists(AetrMessage item, AetrMessages sums)
	{
		foreach (AetrMessage i in sums)
		{
			if (i.CAS_OD == item.Group.CAS_OD && i.CAS_DO == item.Group.CAS_DO && i.UserText == item.Group.Text)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Same match as SumCheckExists but returns the first matching sum, or null when none matches.
	/// </summary>
	static AetrMessage SumGetMessage(AetrMessage item , AetrMessages sums)
	{
		foreach (AetrMessage i in sums)
		{
			if (i.CAS_OD == item.Group.CAS_OD && i.CAS_DO == item.Group.CAS_DO && i.UserText == item.Group.Text)
				return i;
		}
        return null;
    }
	/// <summary>
	/// Returns the first detail message of the parent that has the same start and end time as item,
	/// or null.
	/// </summary>
	static AetrMessage ChildCheckExists(AetrMessage item, AetrMessage school)
	{
        foreach (AetrMessage i in school.DetailMessages)
        {
            if (i.CAS_OD == item.CAS_OD && i.CAS_DO == item.CAS_DO)
                return i;
        }
        return null;
    }

    /// <summary>
    /// Returns the first Error in messgs with the same times and ClanekOdstavec as item, or null.
    /// </summary>
    static AetrMessage school(AetrMessage item, AetrMessages messgs)
	{
		foreach (AetrMessage c in messgs)
		{
			if (item.CAS_OD == c.CAS_OD && item.CAS_DO == c.CAS_DO && item.ClanekOdstavec == c.ClanekOdstavec && c.Type == AetrMessage.AetrMessageType.Error)
				return c;
		}
        return null;
    }

	/// <summary>
	/// Collects printable Error messages in the (cod, cdo] window and appends them as one
	/// collection, but only when at least one is found.
	/// </summary>
	private static void	AddGroupMess(List<AetrMessages> messstree, AetrMessages mess, DateTime cod, DateTime cdo)
	{
		AetrMessages sum = new AetrMessages();
		foreach (AetrMessage sub in mess)
		{
			if (sub.CAS_DO > cod && sub.CAS_DO <= cdo && sub.Printable && sub.Type == AetrMessage.AetrMessageType.Error)
			{
				sum.Add(sub);
			}
		}
        if (sum.Count > 0)
        {
			messstree.Add(sum);
		}
    }



	/// <summary>
	/// With warning set, collects every printable message in the window except Info, Sum and
	/// AllSum. Otherwise it defers to AddGroupMess for errors only. ret is appended in both cases,
	/// so with warning off the list also gains an empty collection after any error collection.
	/// </summary>
	private static void AddWarningMess(List<AetrMessages> opmesstrees, AetrMessages mess, DateTime cod, DateTime cdo, bool warning)
	{
		AetrMessages ret = new AetrMessages();

		if (warning)
		{
			foreach (AetrMessage sub in mess)
			{
				if (sub.CAS_DO > cod && sub.CAS_DO <= cdo && sub.Printable )
				{
					if (sub.Type != AetrMessage.AetrMessageType.Info && sub.Type.ToString() != "Sum" && sub.Type.ToString() != "AllSum")
					{
						ret.Add(sub);
					}
				}
			}
		}
		else
		{
			AddGroupMess(opmesstrees, mess, cod, cdo);
		}
		opmesstrees.Add(ret);
	}

	/// <summary>
	/// Adds to an existing collection, rather than a new one, every printable Error, AllSum and
	/// Info message whose end falls in the window.
	/// </summary>
	private static void AddGroupMess(AetrMessages messtree, AetrMessages mess, DateTime cod, DateTime cdo)
	{
        foreach (AetrMessage sub in mess)
        {
            if (sub.CAS_DO > cod && sub.CAS_DO <= cdo && sub.Printable)
            {
				if (sub.Type == AetrMessage.AetrMessageType.Error || sub.Type.ToString() == "AllSum" || sub.Type == AetrMessage.AetrMessageType.Info)
				{
					messtree.Add(sub);
				}
            }
        }
	}

	/// <summary>
	/// Puts Sum messages first and then AllSum messages into one collection, each kind only when
	/// its flag is set. The collection is appended only when it is not empty.
	/// </summary>
	private static void AddSumMess(List<AetrMessages> messstree, AetrMessages mess, DateTime cod, DateTime cdo, bool sum, bool allsum)
	{
		AetrMessages amess = new AetrMessages();
    	if (sum)
        {
			foreach (AetrMessage sub in mess)
			{
				if (sub.Type.ToString() == "Sum" && sub.Printable && sub.CAS_DO > cod && sub.CAS_DO <= cdo )
				{
					amess.Add(sub);
				}
			}
		}
        if (allsum)
        {
			foreach (AetrMessage sub in mess)
			{
				if (sub.Type.ToString() == "AllSum" && sub.Printable && sub.CAS_DO > cod && sub.CAS_DO <= cdo)
				{
					amess.Add(sub);
				}
			}
		}
		if (amess.Count > 0)
		{
			messstree.Add(amess);
		}
	}
	#endregion
}
