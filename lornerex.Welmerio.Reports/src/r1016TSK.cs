/*
 * Builds an interactive report from a check record (pKontrola), its vehicle entry (pVozidlo), the
 * checking user, a driver and a trailer. MakeReport loads these once, seeds per-group flags on
 * first opening and calls UpdateReport. UpdateReport writes back any pending changes and then
 * redraws the whole document from the vehicle's string parameters. Clicks reach ActiveItemClicked,
 * which raises report events, toggles parameters or edits the error list, then calls UpdateReport
 * again. Error codes are kept as one separated string, and the text before each code's first dot
 * names a group from 0 to 10.
 */
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using static lornerex.Welmerio.Forms.TG_MESSAGE;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// State lives in the fields between clicks: the p-prefixed records come from MakeReport, while
    /// cardposted, userParsChanged, driverpost and trailerpost mark work that the next UpdateReport
    /// must do before it redraws.
    /// </summary>
    public class r1016TSK : milaBexReport
    {
		bbDBAppInfo pAinfo = null;
		bbKONTROLA pKontrola = null;
		bbKONTROLARIDICI pRidic = null;
        bbKONTROLAVOZIDLA pVozidlo = null;
        /// <summary>
        /// Trailer record as returned by r9XX.LoadTrailer, held apart from pVozidlo, the entry
        /// being reported on.
        /// </summary>
        bbKONTROLAVOZIDLA pPhantom = null;
		bbKONTROLAUZIVATEL pUser = null;
			
		bbVOZIDLO CarObj = new bbVOZIDLO();
		bbFIRMA FirmCarrier = new bbFIRMA();
		
		bool cardposted = false;
		bool userParsChanged = false;
		/// <summary>
		/// Driver ID that pRidic was last loaded for; UpdateReport compares it with
		/// pVozidlo.ID_KRIDIC to notice a change (curkprives does the same for the trailer).
		/// </summary>
		long curidic = 0;
		bool driverpost = false;
		long curkprives = 0;
		bool trailerpost = false;
		/// <summary>
		/// Recomputed on every UpdateReport: true while the ReportID + pStatic parameter is empty,
		/// and then codes are listed together with their relevance.
		/// </summary>
		bool statickeTSK = false;
		/// <summary>
		/// Toggled by clicking pICNORZ; while true the ICNORZ text is shown and the end block with
		/// the coral page tint is left out.
		/// </summary>
		bool normaly = false;
		bool kik = false;

        /// <summary>
        /// Distinct PageParent values of the current error codes, refilled on each UpdateReport and
        /// used to tint those pages.
        /// </summary>
        private List<string> list = new List<string>();

        private bbDataIVVozidlo DataIVVozidlo = new bbDataIVVozidlo();


        /// <summary>
        /// Template stays unset here; MakeReport loads it before anything is drawn.
        /// </summary>
        public r1016TSK()
        { 
		}
		
		/// <summary>
		/// The language argument is not read; Load fetches the template from this assembly's
		/// resources and localizes it.
		/// </summary>
		public r1016TSK(bbLng lng)
		{
			Load();
		}
		
		private void Load()
        {
            this.Template = bbReportItemDocument.LoadFromResource(base.GetType().Assembly);
			this.Template.Localize(this.GetType());
		}

		public override string ReportID { get { return bmVOZIDLO.cInsertNovehoVozidlaKeTSK; } }
		public override string ReportName { get { return REPLNG.r953STK; } }
		public override string ReportDescription { get { return REPLNG.r953smernice + bmTSK.DESCSUFFIX; } }
		
			public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
	public override string[] WorkGroups { get { return new string[] { bmTSK.PFEXEC }; } }
     /// <summary>
     /// Only bmLNG.csCZ is enabled; every other code returns false.
     /// </summary>
     protected override bool LanguageEnabledCode(string language)
			        {
			            switch (language)
			            {
			                case bmLNG.csCZ:
			                    return true;
			                default:
			                    return false;
			            }
			        }
			public override System.Drawing.Image ReportIcon { get { return Library.Report16; } }
		
			/// <summary>
			/// MakeReport reads exactly these three: Info, Kontrola and KontrolaVozidla.
			/// </summary>
			public override milaBexReportParams.ReportParamType[] RequiredParams
			{
				get {
					return new milaBexReportParams.ReportParamType[] {
				        milaBexReportParams.ReportParamType.AppInfo, 
				        milaBexReportParams.ReportParamType.Kontrola, 
				        milaBexReportParams.ReportParamType.KontrolaVozidla
					};
				}
			}
		
		/// <summary>
		/// One commander serves all four loads and is disposed before drawing. The driver and
		/// trailer loaders take curidic and curkprives by ref, the IDs that UpdateReport later
		/// compares against.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
        {
            pAinfo = reportparams.Info;
			pKontrola = reportparams.Kontrola;
			pVozidlo = reportparams.KontrolaVozidla;
			using(var cmd = pAinfo.Database.CreateCommander())
			{
				pUser = r9XX.LoadUser(cmd, pKontrola);
				pUser.ParamsLoad(cmd);
				pRidic = r9XX.LoadDriver(cmd, pVozidlo, ref curidic);
				pPhantom = r9XX.LoadTrailer(cmd, pVozidlo, ref curkprives);
				CarObj = bbVOZIDLO.LoadByID(cmd, pVozidlo.ID_VOZIDLA);
			}
			
			// An empty ReportID + pKLast marks the first opening for this vehicle entry; setting
			// it to ANO makes the default texts and SetChecks run once per entry.
			if (pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pKLast) == string.Empty)
			{
				r9XX.FirstInitText(pAinfo, pKontrola, pUser, new string[] { bmVOZIDLO.cKLast, ReportID + bmVOZIDLO.pKSel }, ref userParsChanged);
				pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pKLast, bmTXT.ANO);

				SetChecks();
			}

			// Reloaded on every MakeReport, replacing what the constructor loaded.
			this.Template = bbReportItemDocument.LoadFromResource(base.GetType().Assembly);
			this.Template.Localize(this.GetType());
				
			UpdateReport();
		}
		
		/// <summary>
		/// Two phases: flush the writes flagged by clicks, then clear the document and rebuild
		/// every block from stored parameters. Because ActiveItemClicked ends with this call, each
		/// click causes a full redraw.
		/// </summary>
		public void UpdateReport()
		{
			if (cardposted)
			{
				r9XX.UpdateVOZIDLO(pAinfo, pVozidlo, ref CarObj, ref cardposted);
			}
			
			if (userParsChanged)
			{
				r9XX.UpdateUser(pAinfo, ref pUser, ref userParsChanged);
			}
		
			// The ID test catches a driver changed elsewhere, the driverpost test below catches
			// the event raised by a click; both may run in one pass.
			if (curidic != pVozidlo.ID_KRIDIC)
			{
				r9XX.UpdateDriver(pAinfo, pVozidlo, ref pRidic, ref curidic, ref driverpost);
			}

			if (driverpost && pRidic != null)
			{
				r9XX.UpdateDriver(pAinfo, pVozidlo, ref pRidic, ref curidic, ref driverpost);
			}
			
			if (curkprives != pVozidlo.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(pAinfo, pVozidlo, ref pPhantom, ref curkprives, ref trailerpost);
			}
			
			if (trailerpost && pPhantom != null)
			{
				r9XX.UpdateTrailer(pAinfo, pVozidlo, ref pPhantom, ref curkprives, ref trailerpost);
			}
				

#region Fill data into report
			// list has to be emptied here, or pages whose errors were removed since the last pass
			// would stay tinted.
			Pages.ClearDocument();
			list.Clear();

			if (pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pStatic) != string.Empty)
			{
				statickeTSK = false;
			}
			else
			{
				statickeTSK = true;
			}
			AddBlock(bmTSK.cCENTER);
			if (normaly) { SetValue(bmTSK.pICNORZ, bmTSK.pPCL, bmTSK.txtICNORZ); }
            rXXX.SetValue(this, pVozidlo, ReportID + bmVOZIDLO.pPenRwg);
            if (pKontrola.MISTO_KONTROLY != string.Empty) { SetValue(bmTSK.pMKONTR, bmTSK.pPCL, pKontrola.MISTO_KONTROLY); }
            SetValue(bmTSK.pDATA, bmTSK.pPCL, pKontrola.CAS.ToLocalTime().ToShortDateString());
            SetValue(bmTSK.pCAS, bmTSK.pPCL, pKontrola.CAS.ToLocalTime().ToShortTimeString());
            SetValue(bmTSK.pSPZ, bmTSK.pPCL, bbSTAT.STR_STAT(pVozidlo.STATEVID) + bmTXT.MEZERA + pVozidlo.SPZ);
            r9XX.SetValueTable(this, bmTSK.pVZ, CarObj.VYRCISVIN, CarObj.ZNACKA, CarObj.TYP);
			// All kind boxes are blanked first so an earlier choice does not stay ticked; a DRUH
			// found in this list then ticks its own box, and any DRUH not in the list ticks
			// pKINDOT.
			var cKinds = new List<string> { bmVOZIDLO.cKind, bmVOZIDLO.cBus, bmVOZIDLO.cBusMHD, bmVOZIDLO.cCar, bmVOZIDLO.cSTrailer, bmVOZIDLO.cTrailer };
            foreach (var item in cKinds)
            {
                SetValue(item, bmTSK.pPCL, string.Empty);
            }
            if (cKinds.Contains(pVozidlo.DRUH))
			{
                if (pVozidlo.DRUH != string.Empty)
                {
                    SetValue(pVozidlo.DRUH, bmTSK.pPCL, bmTXT.ANO);
                    SetValue(bmTSK.pKINDOT, bmTSK.pPCL, string.Empty);
                }
			}
			else
			{
                SetValue(bmTSK.pKINDOT, bmTSK.pPCL, bmTXT.ANO);
			}
            r9XX.SetValueDoubleKmActive(this, pVozidlo, bmVOZIDLO.pKmCelk + bmTXT.ODD_CARKY_TRAILING);
			StringBuilder sbFIRMA = new StringBuilder();
			// ID_FIRMY of 0 means the check has no firm, so fixed text replaces the address.
			if (pKontrola.ID_FIRMY == 0)
			{
				sbFIRMA.Append(bmTSK.txtUSUMKAFIENA);
			}
			else
			{
				sbFIRMA.Append(Fmt.TextOddCarkou(new[] { pKontrola.FRM_NAZEV, pKontrola.FRM_STAT_STR, pKontrola.FRM_PSC, pKontrola.FRM_MESTO, pKontrola.FRM_ULICE }));
			}
			// The vehicle's own firm is appended after THEOWNER only when it is set and differs
			// from the check's firm; a second commander is opened just for this load.
			if (CarObj.ID_FIRMY != 0 && CarObj.ID_FIRMY != pKontrola.ID_FIRMY)
			{
                using (var cmd = pAinfo.Database.CreateCommander())
				{
					var fCustomer = bbFIRMA.LoadByID(cmd, CarObj.ID_FIRMY);
					sbFIRMA.Append(bmTSK.THEOWNER + Fmt.TextOddCarkou(new[] { fCustomer.NAZEV, fCustomer.STR_STAT, fCustomer.PSC, fCustomer.MESTO, fCustomer.ULICE }));
				}
			}
			SetValue(bmTSK.pFIRMA, bmTSK.pPCL, sbFIRMA.ToString());
			// With FRM_EUROLICENCE empty the value comes from r9XX.SetValue over pKontrola;
			// otherwise that string is written as a table value.
			if (pKontrola.FRM_EUROLICENCE == string.Empty)
            {
                r9XX.SetValue(this, pKontrola, bmTSK.pFEL);
            }
            else
            {
                r9XX.SetValueTable(this, bmTSK.pFEL, pKontrola.FRM_EUROLICENCE);
            }
			if (pRidic != null)
            {
                SetValue(bmTSK.pRIDIC, bmTSK.pPCL, pRidic.STR_RIDIC);
			}
			
			// NEW is true while the user has no saved pKSel selection.
			if (pUser.Params.GetString(ReportID + bmVOZIDLO.pKSel) == string.Empty)
			{
                SetValue(bmTSK.pKSELNEW, bmTSK.NEW, true);
			}
			else
			{
                SetValue(bmTSK.pKSELNEW, bmTSK.NEW, false);
			}
			// Example: stored codes 3.1, 3.4 and 7.2 give judge = {"3", "7"}, so cK3, cK7,
			// pErrPage3 and pErrPage7 become ANO and every other cK is cleared, while pErrPage of
			// groups without codes keeps its value. A prefix such as "03" never equals
			// i.ToString() and marks no group.
			var pList = r9XX.STR_LIST(pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pErrors), bmVOZIDLO.pSEP);
			var judge = new List<string>();
			foreach (var item in pList)
			{
				var v = item.Split('.');
				if (!judge.Contains(v[0])) { judge.Add(v[0]); }
			}
			for (int i = 0; i < 11; i++)
			{
				if (judge.Contains(i.ToString()))
				{
					pVozidlo.Params.SetString(ReportID + bmVOZIDLO.cK + i.ToString(), bmTXT.ANO);
					pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pErrPage + i.ToString(), bmTXT.ANO);
				}
				else
				{
					pVozidlo.Params.SetString(ReportID + bmVOZIDLO.cK + i.ToString(), string.Empty); }
			}
			// Must follow the loop so the report shows the flags just written.
			UpdateCheck();
			
			StringBuilder sbKODY = new StringBuilder();
			var listrel = new List<string>();
			// Relevance of codes whose page is fieldRWG is not collected, so those codes never
			// affect the status boxes or the info label below. pERRORS is set only when at least
			// one code exists.
			foreach (var item in pList)
			{
				var objchk = STK.GetCaption(ReportID, item);
				if (!listrel.Contains(objchk.Relevance) && objchk.PageParent != bmTSK.fieldRWG) { listrel.Add(objchk.Relevance); }
                if (!list.Contains(objchk.PageParent)) { list.Add(objchk.PageParent); }
				if (statickeTSK)
				{
                    SetValue(bmTSK.pERRORS, bmTSK.pPCL, bmTSK.pERN);
					sbKODY = r9XX.STR_LISTAPP(sbKODY, objchk.Kod + bmTXT.POST_TYPE + objchk.Relevance + bmTXT.POST_BRACK, bmTXT.MEZERA);
				}
				else
				{
                    SetValue(bmTSK.pERRORS, bmTSK.pPCL, bmTSK.pERYY);
					sbKODY = r9XX.STR_LISTAPP(sbKODY, objchk.Kod, bmTXT.MEZERA);
				}
			}
			// Without highlighting the three boxes show stored values. With it they are tinted and
			// derived: done and not bad ticks only LSTATUS, done and bad ticks PPOTWIT and leaves
			// PPOT as set above, not done clears all three.
			if (!TskSettings.HighlightStatus())
			{
                r9XX.SetValue(this, pVozidlo, bmTSK.pLSTATUS);
                r9XX.SetValue(this, pVozidlo, bmTSK.pPPOTWIT);
                r9XX.SetValue(this, pVozidlo, bmTSK.pPPOT);
            }
			else
			{
                SetValue(bmTSK.pLSTATUS, bmTSK.OBLAST, Color.DarkOrange);
                SetValue(bmTSK.pPPOTWIT, bmTSK.OBLAST, Color.DarkOrange);
                SetValue(bmTSK.pPPOT, bmTSK.OBLAST, Color.DarkOrange);
				if (STK.GetTSKDone(ReportID, pVozidlo))
				{
					if (!STK.GetTSKBad(ReportID, pVozidlo))
					{
                        SetValue(bmTSK.pLSTATUS, bmTSK.pPCL, bmTXT.ANO);
                        SetValue(bmTSK.pPPOTWIT, bmTSK.pPCL, string.Empty);
                        SetValue(bmTSK.pPPOT, bmTSK.pPCL, string.Empty);
					}
					else
					{
                        SetValue(bmTSK.pLSTATUS, bmTSK.pPCL, string.Empty);
                        SetValue(bmTSK.pPPOTWIT, bmTSK.pPCL, bmTXT.ANO);
					}
				}
				else
				{
                    SetValue(bmTSK.pLSTATUS, bmTSK.pPCL, string.Empty);
                    SetValue(bmTSK.pPPOTWIT, bmTSK.pPCL, string.Empty);
                    SetValue(bmTSK.pPPOT, bmTSK.pPCL, string.Empty);
				}
				// Relevance then overrides: rEL01 ticks PPOTWIT, rEL03 or rEL04 ticks both, and
				// without rEL03 or rEL04 PPOT always ends empty.
				if ( listrel.Contains(bmTSK.rEL01) ) { SetValue(bmTSK.pPPOTWIT, bmTSK.pPCL, bmTXT.ANO); }
				if ( listrel.Contains(bmTSK.rEL03) || listrel.Contains(bmTSK.rEL04) )
				{
                    SetValue(bmTSK.pPPOTWIT, bmTSK.pPCL, bmTXT.ANO);
                    SetValue(bmTSK.pPPOT, bmTSK.pPCL, bmTXT.ANO);
				}
				else
				{ SetValue(bmTSK.pPPOT, bmTSK.pPCL, string.Empty); }
			}
			
			string nInfoLAB = string.Empty;
			if (TskSettings.ShowRelevanceInfo())
			{
				// rEL04 takes precedence over rEL03 when both occur.
				if( listrel.Contains(bmTSK.rEL04) ) { nInfoLAB = bmTSK.labInfo4; }
				else if( listrel.Contains(bmTSK.rEL03) ) { nInfoLAB = bmTSK.labInfo3; }
				else { nInfoLAB = string.Empty; }
			}
			// Codes and label are prepended only to the displayed value; the stored pInfo
			// parameter is read, not changed, so repeated redraws do not pile the codes up.
			if (sbKODY.Length > 0)
			{ SetValue(ReportID + bmVOZIDLO.pInfo, bmTSK.pPCL, sbKODY + nInfoLAB + bmTXT.LINE + pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pInfo)); }
			else { r9XX.SetValue(this, pVozidlo, ReportID + bmVOZIDLO.pInfo); }
			
			// The bPriZ block and its number appear only when pPriZ is exactly ANO; any other
			// value shows NE.
			if (pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pPriZ) == bmTXT.ANO)
			{
                SetValue(ReportID + bmVOZIDLO.pPriZ, bmTSK.pPCL, bmTSK.txtANO);
                AddBlock(bmTSK.bPriZ);
                r9XX.SetValueDouble(this, pVozidlo, ReportID + bmTSK.bPriZ);
				// The unit is added only to a non-empty value, so a blank number shows no stray
				// unit.
				if (GetValue(ReportID + bmTSK.bPriZ, bmTSK.pPCL) != string.Empty)
				{ SetValue(ReportID + bmTSK.bPriZ, bmTSK.pPCL, GetValue(ReportID + bmTSK.bPriZ, bmTSK.pPCL) + bmTSK.xUNIT); }
			}
			else
			{ SetValue(ReportID + bmVOZIDLO.pPriZ, bmTSK.pPCL, bmTXT.NE); }

			AddBlock(bmTSK.bKIK);
            r9XX.UserSet(this, pUser);
			if (pRidic != null) { SetValue(bmTSK.xRIJME, bmTSK.pPCL, pRidic.STR_RIDIC); }
			else { SetValue(bmTSK.xRIJME, bmTSK.pPCL, string.Empty); }
			// pSignCF and pPhoto are drawn as alternatives of one parameter: empty pSignCF offers
			// the signature box, any value shows the photo box and the pNOBIOM text.
			if (pVozidlo.Params.GetString(bmVOZIDLO.pSignCF) == string.Empty)
            {
                SetValue(bmVOZIDLO.pSignCF, bmTSK.NEW, true);
                SetValue(bmVOZIDLO.pPhoto, bmTSK.NEW, false);
            }
            else
			{
                SetValue(bmVOZIDLO.pSignCF, bmTSK.NEW, false);
                SetValue(bmTSK.pNOBIOM, bmTSK.pPCL, bmTSK.txtVHFN);
                SetValue(bmVOZIDLO.pPhoto, bmTSK.NEW, true);
			}

			// Coral marks each page holding an error, except pInfo.
			if(!normaly)
			{
				AddBlock(bmTSK.bEND);
                foreach (var item in list)
                {
                    if (item != bmTSK.pInfo)
                    {
                        SetValue(bmTSK.pERRa + item, bmTSK.xbg, System.Drawing.Color.Coral);
                    }
                }
			}
#endregion			
		}
		
		/// <summary>
		/// Runs only on first opening. With no saved pKSel on the user, pK0 to pK10 become ANO;
		/// otherwise pErrPage0 to pErrPage10 do. The bound 11 matches groups 0 to 10 used in
		/// UpdateReport.
		/// </summary>
		private void SetChecks()
		{
			string pList = pUser.Params.GetString(ReportID + bmVOZIDLO.pKSel);
			for (int i = 0; i < 11; i++)
			{
				if (pList == string.Empty)
				{ pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pK + i.ToString(), bmTXT.ANO); }
				else
				{ pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pErrPage + i.ToString(), bmTXT.ANO); }
			}
		}

        /// <summary>
        /// Copies pErrPage and cK of groups 0 to 10 from the vehicle's parameters into the report.
        /// </summary>
        public void UpdateCheck()
		{
			for (int i = 0; i < 11; i++)
			{
                r9XX.SetValue(this, pVozidlo, ReportID + bmVOZIDLO.pErrPage + i.ToString());
                r9XX.SetValue(this, pVozidlo, ReportID + bmVOZIDLO.cK + i.ToString());
            }
		}
		
		/// <summary>
		/// Toggles the group flag nname. Turning it off first offers the group's codes for removal
		/// in an OK/Cancel prompt; Cancel leaves flags and codes unchanged, OK keeps only other
		/// groups' codes and sets pK + nGroup. Example: codes 4.1, 4.1 and 5.2 with nGroup "4" list
		/// 4.1 once and keep 5.2. Turning it on just clears pK + nGroup.
		/// </summary>
		private void grpCheck(string nname, string nGroup)
		{
			if (pVozidlo.Params.GetString(nname) == bmTXT.ANO)
			{
				var pWarn = r9XX.STR_LIST(pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pErrors), bmVOZIDLO.pSEP);
				var pWarn1 = new List<string>();
				var pWarn2 = new List<string>();
				foreach (var item in pWarn)
				{
					if (item.Split('.')[0] == nGroup)
					{
						if (!pWarn1.Contains(item)) { pWarn1.Add(item); }
					}
					else { pWarn2.Add(item); }
				}
				if (pWarn1.Count > 0)
				{
					if (TG_MESSAGE.Show(REPLNG.strwarning, bmVOZIDLO.pWarnErr + r9XX.STR_LIST(pWarn1, bmVOZIDLO.pSEP), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE_RESULT.BUTTON2)
					{
						return;
					}
					pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pErrors, r9XX.STR_LIST(pWarn2, bmVOZIDLO.pSEP));
				}
				pVozidlo.Params.SetString(nname, string.Empty);
				pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pK + nGroup, bmTXT.ANO);
			}
			else
			{
				pVozidlo.Params.SetString(nname, bmTXT.ANO);
				pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pK + nGroup, string.Empty);
			}
		}
		
		/// <summary>
		/// Toggles one item flag. When ANO it is cleared and the group's pErrPage set. Otherwise
		/// the group's codes are offered for removal as in grpCheck, and only after OK, or when the
		/// group has none, is the flag set and pErrPage cleared. Duplicates are listed once, while
		/// other groups' codes are kept with duplicates.
		/// </summary>
		public void XCheckNo(string name, string number)
		{
			if ( pVozidlo.Params.GetString(name) == bmTXT.ANO )
			{
				pVozidlo.Params.SetString(name, string.Empty);
				pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pErrPage + number, bmTXT.ANO);
			}
			else
			{
				var pWarn = r9XX.STR_LIST(pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pErrors), bmVOZIDLO.pSEP);
				if (pWarn.Count > 0)
				{
					var pWarn1 = new List<string>();
					var pWarn2 = new List<string>();
					foreach (var item in pWarn)
					{
						// The text before the first dot of each code is compared with number.
						if (item.Split('.')[0] == number)
						{
							if (!pWarn1.Contains(item)) { pWarn1.Add(item); }
						}
						else { pWarn2.Add(item); }
					}
					if (pWarn1.Count > 0)
					{
						if (TG_MESSAGE.Show(REPLNG.strwarning, bmVOZIDLO.pWarnErr + r9XX.STR_LIST(pWarn1, bmVOZIDLO.pSEP), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE_RESULT.BUTTON2)
						{
							return;
						}
						pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pErrors, r9XX.STR_LIST(pWarn2, bmVOZIDLO.pSEP));
					}
				}
				pVozidlo.Params.SetString(name, bmTXT.ANO);
				pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pErrPage + number, string.Empty);
			}
		}
		
		/// <summary>
		/// Compares only each code's first character: "10.2".Remove(1) is "1", so it matches number
		/// "1". It shows the prompt, ignores the button pressed and leaves the stored codes as they
		/// were.
		/// </summary>
		private void message(string number)
		{
			var pWarn = r9XX.STR_LIST(pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pErrors), bmVOZIDLO.pSEP);
			var pWarn1 = new List<string>();
			var pWarn2 = new List<string>();
			foreach (var item in pWarn)
			{
				if (item.Remove(1) == number)
				{
					if (!pWarn1.Contains(item)) { pWarn1.Add(item); }
				}
				else { pWarn2.Add(item); }
			}
			if (pWarn1.Count > 0)
			{
				TG_MESSAGE.Show(REPLNG.strwarning, bmVOZIDLO.pWarnErr + r9XX.STR_LIST(pWarn1, bmVOZIDLO.pSEP), REPLNG.strbutok, REPLNG.strbutstorno, null);
				return;
			}
		}
		
		/// <summary>
		/// The tests are separate ifs, not else-if, so a name matching several keys runs every
		/// matching action; each click ends with a full UpdateReport.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// driverpost and cardposted make the next UpdateReport write back the driver or
			// vehicle changed by the raised event.
			if (item.Name == bmTSK.pRIDIC)
			{ DoReportEvent(bmTSK.eRidiclistener, null);
				driverpost = true;
			}
            if (item.Name == bmTSK.pSPZ)
			{ DoReportEvent(bmTSK.eTF, null);
				cardposted = true;
			}
			if (item.Name == bmTSK.pFIRMA || item.Name == bmTSK.pFEL) { DoReportEvent(bmTSK.eFirma, null); }
			if (item.Name == bmTSK.pMKONTR) { DoReportEvent(bmTSK.eMKontroly, null); }
			if (item.Name == bmTSK.pVZ)
			{ DoReportEvent(bmTSK.eTF, null);
				cardposted = true;
			}
			// normaly lives only in this object and is not written to any parameter.
			if (item.Name == bmTSK.pICNORZ) { normaly = !normaly; }

			// Item boxes go to XCheckNo and group boxes pK03 to pK10 to grpCheck, each paired with
			// the group key whose codes it may remove.
			if (item.Name == ReportID + bmVOZIDLO.pKmCelk) { XCheckNo(item.Name, bmTSK.rNO); }
			if (item.Name == ReportID + bmVOZIDLO.pBrzdy) { XCheckNo(item.Name, bmTSK.spBR); }
			if (item.Name == ReportID + bmVOZIDLO.pPryz) { XCheckNo(item.Name, bmTSK.hex); }
			if (item.Name == ReportID + bmVOZIDLO.pSvetla) { XCheckNo(item.Name, bmTSK.jNO); }
			if (item.Name == ReportID + bmVOZIDLO.pZvuk) { XCheckNo(item.Name, bmTSK.ntfNO); }
			if (item.Name == ReportID + bmVOZIDLO.pEm) { XCheckNo(item.Name, bmTSK.segal); }
			if (item.Name == ReportID + bmVOZIDLO.pRidic) { XCheckNo(item.Name, bmTSK.pf07); }
			if (item.Name == ReportID + bmVOZIDLO.pTachog) { XCheckNo(item.Name, bmTSK.code54); }
			if (item.Name == ReportID + bmVOZIDLO.pKart) { XCheckNo(item.Name, bmTSK.simNO); }
			if (item.Name == ReportID + bmVOZIDLO.pFirma) { XCheckNo(item.Name, bmTSK.obchod); }
			if (item.Name == ReportID + bmVOZIDLO.pStatus) { XCheckNo(item.Name, bmTSK.fieldRWG); }

			if (item.Name == ReportID + bmVOZIDLO.pK03) { grpCheck(item.Name, bmTSK.rNO); }
			if (item.Name == ReportID + bmVOZIDLO.pK04) { grpCheck(item.Name, bmTSK.spBR); }
			if (item.Name == ReportID + bmVOZIDLO.pK05) { grpCheck(item.Name, bmTSK.hex); }
			if (item.Name == ReportID + bmVOZIDLO.pK06) { grpCheck(item.Name, bmTSK.jNO); }
			if (item.Name == ReportID + bmVOZIDLO.pK07) { grpCheck(item.Name, bmTSK.ntfNO); }
			if (item.Name == ReportID + bmVOZIDLO.pK08) { grpCheck(item.Name, bmTSK.segal); }
			if (item.Name == ReportID + bmVOZIDLO.pK09) { grpCheck(item.Name, bmTSK.pf07); }
			if (item.Name == ReportID + bmVOZIDLO.pK0A) { grpCheck(item.Name, bmTSK.code54); }
			if (item.Name == ReportID + bmVOZIDLO.pK0B) { grpCheck(item.Name, bmTSK.simNO); }
			if (item.Name == ReportID + bmVOZIDLO.pK0F) { grpCheck(item.Name, bmTSK.obchod); }
			if (item.Name == ReportID + bmVOZIDLO.pK10) { grpCheck(item.Name, bmTSK.fieldRWG); }

			if (item.Name == ReportID + bmVOZIDLO.pPenRwg) { rXXX.XText(pVozidlo, item.Name); }
			if (item.Name == bmTSK.pERRORS) { rXXX.XCheck(pVozidlo, ReportID + bmVOZIDLO.pStatic); }
			if (item.Name == bmVOZIDLO.pLegLED) { rXXX.XSet(new []{bmTSK.labpPreplist}, ref kik); }
			if (item.Name == bmVOZIDLO.pKmCelk + bmTXT.ODD_CARKY_TRAILING) { r9XX.XNumeric(pVozidlo, item.Name); }

			// Matched by LockID, not Name. On OK the list handed to the dialog is joined and
			// stored again; any other result leaves the stored codes untouched.
			if (item.LockID == bmTSK.pListErr) {
				var strErrors = r9XX.STR_LIST(pVozidlo.Params.GetString(ReportID + bmVOZIDLO.pErrors), bmVOZIDLO.pSEP);
				using (var frm = new frmReportTree(GetValue(item.Name, bmTSK.pPCL), strErrors, ReportID))
				{
					if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						pVozidlo.Params.SetString(ReportID + bmVOZIDLO.pErrors, r9XX.STR_LIST(strErrors, bmVOZIDLO.pSEP));
					}
				}
			}

			if (item.Name == bmTSK.pLSTATUS) { rXXX.XCheck(pVozidlo, item.Name); }
			if (item.Name == bmTSK.pPPOTWIT) { rXXX.XCheck(pVozidlo, item.Name); }
			if (item.Name == bmTSK.pPPOT) { rXXX.XCheck(pVozidlo, item.Name); }
			if (item.Name == bmTSK.pPRIZNAK) { rXXX.XCheck(pVozidlo, item.Name); }
			if (item.Name == bmTSK.pFOTO) { rXXX.XCheck(pVozidlo, item.Name); }
			if (item.Name == ReportID + bmVOZIDLO.pInfo) { rXXX.XText(pVozidlo, item.Name); }

			// Both report their change through userParsChanged, so the next UpdateReport saves the
			// user.
			if (item.Name == bmTSK.bOPRAV) { rXXX.XTextDB(pAinfo, pUser, bmVOZIDLO.cKLast, ref userParsChanged); }
			if (item.Name == bmVOZIDLO.pDelete) { r9XX.ItemDeleteDB(pAinfo, pUser, bmVOZIDLO.cKLast, ref userParsChanged); }
			if (item.Name == bmVOZIDLO.pSignCF) { rXXX.XCheck(pVozidlo, item.Name); }
			// The photo box toggles pSignCF, not pPhoto, because both boxes are drawn from that
			// one parameter.
			if (item.Name == bmVOZIDLO.pPhoto) { rXXX.XCheck(pVozidlo, bmVOZIDLO.pSignCF); }
			if (item.Name == ReportID + bmVOZIDLO.pPriZ) { rXXX.XCheck(pVozidlo, item.Name); }
			if (item.Name == ReportID + bmTSK.bPriZ) { r9XX.XNumeric(pVozidlo, item.Name); }

			// Help items share kik by ref with XSet above.
			if (item.Name == bmTSK.hRIDIC) { rXXX.XHelp(bmTSK.helpidic, ref kik); }
			if (item.Name == bmTSK.hFIRMA) { rXXX.XHelp(bmTSK.helpfirma, ref kik); }
			if (item.Name == bmTSK.hSignCF) { rXXX.XHelp(bmTSK.helpSignCF, ref kik); }
			if (item.Name == bmTSK.labInfo) { rXXX.XHelp(bmTSK.helplins, ref kik); }
			if (item.LockID == bmTSK.helpTSK) { rXXX.XHelp(bmTSK.helpbro, ref kik); }

			UpdateReport();
		}
	}
	
}
