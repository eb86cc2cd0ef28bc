/*
 * Builds an interactive, single-language report for an ADR check from a control record, its driver
 * record and the user, co-driver, car and trailer loaded for them. MakeReport loads these once
 * through the database, seeds user text on first use, then calls UpdateReport, which refreshes
 * changed or confirmed related records and lays out header, content, goods, state and footer
 * blocks. Clicks arrive in ActiveItemClicked, which writes choices, texts and a serialized goods
 * list back into the driver's or control's Params and then rebuilds the whole report. The loaded
 * IDs and lock flags in the fields carry state between those calls.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using System.Drawing;
using System.Linq;

namespace lornerex.Welmerio.Reports

{
    public class r1070ADR : milaBexReport

    {
        private bbKONTROLA kontrola;
        private bbDBAppInfo info;
        private bbKONTROLAVOZIDLA car;
        private bbKONTROLAVOZIDLA trailer;
        private bbKONTROLARIDICI ridic;
        private bbKONTROLARIDICI spolujezdec;
        private bbKONTROLAUZIVATEL uzivatel;
        /// <summary>
        /// Passed by ref to the user helpers; while true, UpdateReport calls UpdateUser with it.
        /// </summary>
        private bool lockuser = false;
        /// <summary>
        /// locksp, lockkm and locktr are set by the confirm branches in ActiveItemClicked and make
        /// UpdateReport refresh the co-driver, car or trailer; spid, kmid and trid are compared
        /// there with the driver record's current IDs.
        /// </summary>
        private bool locksp = false;
        private long spid;
        private bool lockkm = false;
        private long kmid;
        private bool locktr = false;
        private long trid;
        private bool activeitem = false;
        /// <summary>
        /// Sixteen consecutive numbers, 12 through 27, from which SetState builds five keys each,
        /// 80 keys in all.
        /// </summary>
        private static readonly int[] ddx = Enumerable.Range(12, 16).ToArray();
        /// <summary>
        /// Values cycled by items whose LockID is RCBTN; the order matters, since each click moves
        /// to the next entry.
        /// </summary>
        private static readonly string[] cbo = new string[] {
            $"{REPLNG.str1070adr_10}",
            $"{REPLNG.str1070adr_11}",
            $"{REPLNG.str1070adr_12}",
            $"{REPLNG.str1070adr_13}"
        };
        /// <summary>
        /// Rebuilt from the driver's serialized RIDITEMS value on every UpdateReport, so any change
        /// must be written back there to last past the next rebuild.
        /// </summary>
        private System.Collections.Generic.List<ADRItem> items = new System.Collections.Generic.List<ADRItem>();

        public r1070ADR()
        {
        }

        public r1070ADR(bbLng lng)
        {
            SetTemplateAndLanguage();
        }

        /// <summary>
        /// Loads the layout from an embedded resource and localizes it; MakeReport calls it again
        /// so each build starts from a newly loaded template.
        /// </summary>
        void SetTemplateAndLanguage()
        {
            this.Template = bbReportItemDocument.LoadFromResource(csXX.R1070ADRREPORT);
            this.Template.Localize(typeof(r1070ADR), null);
        }

        /// <summary>
        /// Also forms the driver-param key that marks first initialization in MakeReport, so a
        /// subclass that overrides this keeps its own marker.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return $"{REPLNG.RID_1070ADR}";
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.str1070adr;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return $"{REPLNG.str1070adr_0}";
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpPCR();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { $"{REPLNG.str1070}" };
            }
        }

        /// <summary>
        /// Only the single language code compared here enables the report.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == $"{REPLNG.LangCS_CZ}";
        }

        public override Image ReportIcon
        {
            get
            {
                return Properties.Resources.iADR;
            }
        }

        /// <summary>
        /// Tells the caller which values MakeReport reads from the params: Info, Kontrola and
        /// KontrolaRidici.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici
                };
            }
        }

        /// <summary>
        /// Must run before UpdateReport or ActiveItemClicked, since it fills the fields both of
        /// them use.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.info = reportparams.Info;
            this.kontrola = reportparams.Kontrola;
            this.ridic = reportparams.KontrolaRidici;
            // The commander is disposed after the four loads; spid, kmid and trid are passed by
            // ref to the loaders and later compared by UpdateReport with the driver record's IDs.
            using (bbDBCommander commander = this.info.Database.CreateCommander())
            {
                this.uzivatel = r9XX.LoadUser(commander, this.kontrola);
                this.spolujezdec = r9XX.LoadCoDriver(commander, this.ridic, ref this.spid);
                this.car = r9XX.LoadCar(commander, this.ridic, ref this.kmid);
                this.trailer = r9XX.LoadTrailer(commander, this.ridic, ref this.trid);
            }
            // An empty marker means this report has not yet been run for this driver;
            // FirstInitText seeds the user texts once and the marker is stored so later runs skip
            // it.
            if (this.ridic.Params.GetString($"{this.ReportID}{REPLNG.RIDINIT}") == string.Empty)
            {
                r9XX.FirstInitText(this.info, this.kontrola, this.uzivatel, new string[] { $"{REPLNG.onlineurl}", $"{REPLNG.RIDUSERMAIL}" }, ref this.lockuser);
                this.ridic.Params.SetString($"{this.ReportID}{REPLNG.RIDINIT}", $"{REPLNG.sSZ}");
            }
            this.SetTemplateAndLanguage();
            this.UpdateReport();
        }

        /// <summary>
        /// Clears the pages and rebuilds everything, so it is the single refresh path after any
        /// click.
        /// </summary>
        public void UpdateReport()
        {
            this.Pages.ClearDocument();
            if (this.lockuser == true)
            {
                r9XX.UpdateUser(this.info, ref this.uzivatel, ref this.lockuser);
            }
            // Reloads when the driver record now points at a different co-driver than the one
            // loaded; the next check also refreshes after a confirm click set locksp, provided a
            // co-driver is loaded. Car and trailer follow the same two-step pattern.
            if (this.spid != this.ridic.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(this.info, this.ridic, ref this.spolujezdec, ref this.spid, ref this.locksp);
            }
            if (this.locksp == true && this.spolujezdec != null)
            {
                r9XX.UpdateCoDriver(this.info, this.ridic, ref this.spolujezdec, ref this.spid, ref this.locksp);
            }
            if (this.kmid != this.ridic.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(this.info, this.ridic, ref this.car, ref this.kmid, ref this.lockkm);
            }
            if (this.lockkm == true && this.car != null)
            {
                r9XX.UpdateCar(this.info, this.ridic, ref this.car, ref this.kmid, ref this.lockkm);
            }
            if (this.trid != this.ridic.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(this.info, this.ridic, ref this.trailer, ref this.trid, ref this.locktr);
            }
            if (this.locktr == true && this.trailer != null)
            {
                r9XX.UpdateTrailer(this.info, this.ridic, ref this.trailer, ref this.trid, ref this.locktr);
            }

            // An empty stored value yields an empty list instead of being parsed.
            this.items = this.ridic.Params.GetString($"{REPLNG.RIDITEMS}") != string.Empty ? bbReports.GetADRItems(this.ridic.Params.GetString($"{REPLNG.RIDITEMS}")) : new System.Collections.Generic.List<ADRItem>();

            // Blocks are added in fixed order: header, content (with item separators added by
            // SetItems), state, footer; each group of SetValue calls follows the block it fills.
            this.AddBlock($"{REPLNG.RB_HEADER}");

            this.SetValue($"{REPLNG.RIDUSERMAIL}", $"{REPLNG.A}", this.uzivatel.Params.GetString($"{REPLNG.RIDUSERMAIL}"));

            this.SetValue($"{REPLNG.RKONTROLAPLACE}", $"{REPLNG.A}", this.kontrola.CJ);

            this.AddBlock($"{REPLNG.RB_CONTENT}");

            SetValues();

            bbReports.SetHeadVeh(this, this.car);
            bbReports.SetHeadTTVehicle(this, this.trailer);
            bbReports.SetHeadFirm(this, this.kontrola);
            bbReports.SetHeadDriver(this, this.ridic);
            bbReports.SetHeadVehTransp(this, this.spolujezdec);
            // These three driver texts are set here rather than in SetState; two buttons in
            // ActiveItemClicked fill RIDKRUH and RIDHOLE with the joined FRM_ fields.
            rXXX.SetValue(this, this.ridic, new string[] {
                $"{REPLNG.RIDFIRMAADDR}",
                $"{REPLNG.RIDKRUH}",
                $"{REPLNG.RIDHOLE}"
            });

            SetItems();

            this.AddBlock($"{REPLNG.RB_STATE}");

            SetState();

            r9XX.UserSet(this, this.uzivatel);

            this.AddBlock($"{REPLNG.RB_FOTTER}");
        }

        private void SetValues()
        {
            this.SetValue($"{REPLNG.FIRMAADDR}", $"{REPLNG.A}", this.kontrola.MISTO_KONTROLY);
            System.DateTime tako = this.kontrola.Params.GetDateTime($"{REPLNG.KONTRKTAKTOVANATIME}");
            // MinValue means no time is stored on the control: date and time then come from
            // kontrola.CAS in local time and the flag is false; once RIDACONF stores a time, that
            // value is shown and the flag is true.
            if (tako == System.DateTime.MinValue)
            {
                this.SetValue($"{REPLNG.KONTRTIODDNES}", $"{REPLNG.A}", this.kontrola.CAS.ToLocalTime().ToString($"{REPLNG.dd_MM_yyyy}"));
                this.SetValue($"{REPLNG.KONTRKTAKTOVANATIME}", $"{REPLNG.A}", this.kontrola.CAS.ToLocalTime().ToString($"{REPLNG.HH_mm}"));
                this.SetValue($"{REPLNG.KONTRTIODREALTIME}", $"{REPLNG.L}", false);
            }
            else
            {
                this.SetValue($"{REPLNG.KONTRTIODDNES}", $"{REPLNG.A}", tako.ToString($"{REPLNG.dd_MM_yyyy}"));
                this.SetValue($"{REPLNG.KONTRKTAKTOVANATIME}", $"{REPLNG.A}", tako.ToString($"{REPLNG.HH_mm}"));
                this.SetValue($"{REPLNG.KONTRTIODREALTIME}", $"{REPLNG.L}", true);
            }

            // Both option flags follow one rule: true only when the control has a nonzero
            // ID_FIRMY.
            bool over = this.kontrola.ID_FIRMY != 0;
            this.SetValue($"{REPLNG.KONTRUZIVATELMOZNOSTIOVERENICHECHTONLINE}", $"{REPLNG.L}", over);
            this.SetValue($"{REPLNG.KONTRUZIVATELMOZNOSTIOVERENI}", $"{REPLNG.L}", over);
        }

        private void SetItems()
        {
            // With no goods, one empty row is shown with its L flag true and the edit, delete and
            // separator flags false.
            if (this.items.Count == 0)
            {
                this.SetValue($"{REPLNG.RIDITEM}", $"{REPLNG.A}", string.Empty);
                this.SetValue($"{REPLNG.RIDITEM}", $"{REPLNG.L}", true);
                this.SetValue($"{REPLNG.RIDITEMDELI}", $"{REPLNG.L}", false);
                this.SetValue($"{REPLNG.RIDITEMIMPORT}", $"{REPLNG.L}", false);
                this.SetValue($"{REPLNG.RIDITEMSEP}", $"{REPLNG.L}", false);
            }
            else
            {
                // For three items the loop adds two RB_ITEMSEP blocks (before items 1 and 2),
                // gives the edit and delete buttons the values 0, 1 and 2, and sets RIDITEMSEP
                // true only for item 2, the last.
                for (int cnt = 0; cnt < this.items.Count; cnt++)
                {
                    if (cnt > 0)
                    {
                        this.AddBlock($"{REPLNG.RB_ITEMSEP}");
                    }
                    this.SetValue($"{REPLNG.RIDITEM}", $"{REPLNG.A}", GetItemName(this.items[cnt]));
                    this.SetValue($"{REPLNG.RIDITEM}", $"{REPLNG.L}", false);
                    this.SetValue($"{REPLNG.RIDITEMDELI}", $"{REPLNG.AL}", cnt.ToString());
                    this.SetValue($"{REPLNG.RIDITEMIMPORT}", $"{REPLNG.AL}", cnt.ToString());
                    this.SetValue($"{REPLNG.RIDITEMSEP}", $"{REPLNG.L}", cnt + 1 == this.items.Count);
                }
            }
        }

        /// <summary>
        /// Joins UN number, packing, amount and unit with the REPLNG separators; amount and unit
        /// are split by a plain space.
        /// </summary>
        private static string GetItemName(ADRItem c)
        {
            return $"{REPLNG.UN}" + c.UN + $"{REPLNG.COMMA}" + c.obalsk + $"{REPLNG.TYPE}" + c.amount + " " + c.unit;
        }

        /// <summary>
        /// Returns the parsed index only if it lies within the current list, otherwise -1: with
        /// three items "2" gives 2, while "3", "-1" or non-numeric text give -1.
        /// </summary>
        private int ItemIndex(string lockId)
        {
            int idx;
            return int.TryParse(lockId, out idx) && idx >= 0 && idx < this.items.Count ? idx : -1;
        }

        private void SetState()
        {
            // Sixteen fixed keys; the loop below adds 80 more, 96 in all, each filled from the
            // driver's Params by rXXX.SetValue.
            System.Collections.Generic.List<string> all = new System.Collections.Generic.List<string>() {
                $"{REPLNG.RC1}",
                $"{REPLNG.RC2}",
                $"{REPLNG.RIDUJ}",
                $"{REPLNG.RC3}",
                $"{REPLNG.RC4}",
                $"{REPLNG.RC5}",
                $"{REPLNG.RC6}",
                $"{REPLNG.RCTEXT}",
                $"{REPLNG.RD1}",
                $"{REPLNG.RD2}",
                $"{REPLNG.RD3}",
                $"{REPLNG.RD4}",
                $"{REPLNG.RD5}",
                $"{REPLNG.RD6}",
                $"{REPLNG.RDTEXT}",
                $"{REPLNG.RIDRZ}"
            };

            // For the number 12 this adds RIDC plus 12 joined with each suffix in turn: sOZ, sSZ,
            // sPZ, sNA and sNOVA.
            foreach (int cnt in ddx)
            {
                all.AddRange(new string[] {
                    $"{REPLNG.RIDC}" + cnt + $"{REPLNG.sOZ}",
                    $"{REPLNG.RIDC}" + cnt + $"{REPLNG.sSZ}",
                    $"{REPLNG.RIDC}" + cnt + $"{REPLNG.sPZ}",
                    $"{REPLNG.RIDC}" + cnt + $"{REPLNG.sNA}",
                    $"{REPLNG.RIDC}" + cnt + $"{REPLNG.sNOVA}"
                });
            }

            rXXX.SetValue(this, this.ridic, all.ToArray());
            // Note and conclusion go through SetValueNoEmpty instead of SetValue.
            rXXX.SetValueNoEmpty(this, this.ridic, new string[] {
                $"{REPLNG.RIDPOZNAMKA}",
                $"{REPLNG.RIDZAVER}"
            });
        }

        /// <summary>
        /// Tests the clicked item's Name, and for some cases its LockID, with separate if
        /// statements rather than else-if, so every matching branch runs; the report is then
        /// rebuilt unless a help branch set activeitem.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            string lock2 = item.Name;

            if (lock2 == REPLNG.RBUTSHOWPREVIEW)

            {
                this.DoReportEvent($"{milaBexReportEvent.evtShowPreview}", null);
            }

            if (lock2 == REPLNG.RBUTPRINT)
            {
                this.DoReportEvent($"{milaBexReportEvent.evtPrint}", null);
            }

            if (lock2 == REPLNG.RIDALLGOODNAME)
            {
                this.DoReportEvent($"{milaBexReportEvent.evtRidicCheckOK}", null);
                // Each confirm click raises its event and sets the matching lock, so the rebuild
                // at the end refreshes the co-driver, car or trailer.
                this.locksp = true;
            }

            if (lock2 == REPLNG.RIDK)
            {
                this.DoReportEvent($"{milaBexReportEvent.evtKmCheckOK}", null);
                this.lockkm = true;
            }

            if (lock2 == REPLNG.RIDPR)
            {
                this.DoReportEvent($"{milaBexReportEvent.evtTrCheckOK}", null);
                this.locktr = true;
            }

            if (lock2 == REPLNG.FIRMAADDR)
            {
                this.DoReportEvent($"{milaBexReportEvent.evtPersCheckOK}", null);
            }

            if (lock2 == REPLNG.RKONTROLAPLACE)
            {
                this.DoReportEvent($"{milaBexReportEvent.evtPersCheckOKNEW}", null);
            }

            if (lock2 == REPLNG.RIDACONF)
            {
                // Stores the current local time, which SetValues then shows with its flag true;
                // the KONTRTIODREALTIME branch below clears it again.
                this.kontrola.Params.SetDateTime($"{REPLNG.KONTRKTAKTOVANATIME}", System.DateTime.Now);
            }

            if (item.LockID == $"{REPLNG.KONTRKTAKTOVANATIME}")
            {
                r9XX.XDate(this.kontrola, item.LockID, REPLNG.D0_KONTRKTAKT);
            }

            if (lock2 == REPLNG.KONTRTIODREALTIME)
            {
                r9XX.XDateClear(this.kontrola, $"{REPLNG.KONTRKTAKTOVANATIME}");
            }

            if (lock2 == $"{REPLNG.RIDUSERMAIL}")
            {
                rXXX.XTextDB(this.info, this.uzivatel, lock2, ref this.lockuser);
            }

            if (lock2 == $"{REPLNG.RIDUSERMAILEDIT}")
            {
                rXXX.XTextDB(this.info, this.uzivatel, $"{REPLNG.onlineurl}", ref this.lockuser);
            }

            if (lock2 == $"{REPLNG.RIDUSERMAILDEL}")
            {
                r9XX.ItemDeleteDB(this.info, this.uzivatel, $"{REPLNG.onlineurl}", ref this.lockuser);
            }

            // Built on every click, it joins FRM_NAZEV, FRM_ULICE, FRM_MESTO and FRM_PSC with
            // commas and is used only by the two branches below.
            string kon = $"{this.kontrola.FRM_NAZEV}" + ", " + $"{this.kontrola.FRM_ULICE}" + ", " + $"{this.kontrola.FRM_MESTO}" + ", " + $"{this.kontrola.FRM_PSC}";

            if (lock2 == $"{REPLNG.KONTRUZIVATELMOZNOSTIOVERENICHECHTONLINE}")
            {
                this.ridic.Params.SetString($"{REPLNG.RIDKRUH}", kon);
            }

            if (lock2 == $"{REPLNG.KONTRUZIVATELMOZNOSTIOVERENI}")
            {
                this.ridic.Params.SetString($"{REPLNG.RIDHOLE}", kon);
            }

            // Free-text fields edited on the driver record; RIDC keys qualify only if they end
            // with sNOVA and are exactly seven characters long.
            if (lock2 == $"{REPLNG.RIDFIRMAADDR}" || lock2 == $"{REPLNG.RIDKRUH}" || lock2 == $"{REPLNG.RIDHOLE}" || lock2 == $"{REPLNG.RIDUJ}" || lock2 == $"{REPLNG.RCTEXT}" || lock2 == $"{REPLNG.RDTEXT}" || lock2 == $"{REPLNG.RIDRZ}" || lock2 == $"{REPLNG.RIDPOZNAMKA}" || lock2 == $"{REPLNG.RIDZAVER}" || lock2.StartsWith($"{REPLNG.RIDC}") && lock2.EndsWith($"{REPLNG.sNOVA}") && lock2.Length == 7)
            {
                rXXX.XText(this.ridic, lock2);
            }

            // A confirmed dialog appends a new item and writes the whole list back serialized,
            // because UpdateReport rebuilds items from that string.
            if (lock2 == $"{REPLNG.RIDITEM}" || lock2 == $"{REPLNG.RIDITEMSEP}")
            {
                using (frmADRItem frmitem = new frmADRItem())
                {
                    if (frmitem.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.items.Add(new ADRItem(frmitem.UNNumber, frmitem.Pack, frmitem.Many, frmitem.Unit));
                        this.ridic.Params.SetString($"{REPLNG.RIDITEMS}", bbReports.GetADRStringItems(this.items));
                    }
                }
            }

            if (lock2 == $"{REPLNG.RIDITEMDELI}")
            {
                // Edit and delete buttons carry the position of their item in the list as their
                // value, so goods sharing a UN number are still told apart.
                int pos = this.ItemIndex(item.LockID);
                if (pos >= 0)
                {
                    using (frmADRItem frmitem = new frmADRItem(this.items[pos]))
                    {
                        if (frmitem.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            this.items[pos] = new ADRItem(frmitem.UNNumber, frmitem.Pack, frmitem.Many, frmitem.Unit);
                            this.ridic.Params.SetString($"{REPLNG.RIDITEMS}", bbReports.GetADRStringItems(this.items));
                        }
                    }
                }
            }
            if (lock2 == $"{REPLNG.RIDITEMIMPORT}")
            {
                int pos = this.ItemIndex(item.LockID);
                if (pos >= 0)
                {
                    // After removal the rebuild renumbers the buttons, so every later item moves
                    // down one position.
                    this.items.RemoveAt(pos);
                    this.ridic.Params.SetString($"{REPLNG.RIDITEMS}", bbReports.GetADRStringItems(this.items));
                }
            }

            // RC1 and RC2 exclude each other: choosing one clears the other; RD1 to RD3 below work
            // the same way across three.
            if (lock2 == $"{REPLNG.RC1}")
            {
                r9XX.XCheckOtherClear(this.ridic, lock2, new string[] { $"{REPLNG.RC2}" });
            }

            if (lock2 == $"{REPLNG.RC2}")
            {
                r9XX.XCheckOtherClear(this.ridic, lock2, new string[] { $"{REPLNG.RC1}" });
            }

            if (lock2 == $"{REPLNG.RC3}" || lock2 == $"{REPLNG.RC4}" || lock2 == $"{REPLNG.RC5}" || lock2 == $"{REPLNG.RC6}")
            {
                rXXX.XCheck(this.ridic, lock2);
            }

            // Dropping the last character of the name gives the base of a three-way choice; of
            // base+sOZ, base+sSZ and base+sPZ, the Where filter removes the clicked one and the
            // other two are cleared.
            if (item.LockID == $"{REPLNG.RCN}" || item.LockID == $"{REPLNG.RCS}" || item.LockID == $"{REPLNG.RCV}")
            {
                var me = lock2.Substring(0, lock2.Length - 1);
                r9XX.XCheckOtherClear(this.ridic, lock2, new string[] { me + $"{REPLNG.sOZ}", me + $"{REPLNG.sSZ}", me + $"{REPLNG.sPZ}" }.Where((c) => c != lock2).ToArray());
            }

            if (item.LockID == $"{REPLNG.RCBTN}")
            {
                // Moves to the next cbo value: an unknown or empty value gives IndexOf -1 and so
                // the first entry; from the fourth entry, (3 + 1) % 4 wraps back to the first.
                int pos = System.Array.IndexOf(cbo, this.ridic.Params.GetString(lock2));
                this.ridic.Params.SetString(lock2, cbo[(pos + 1) % cbo.Length]);
            }

            if (lock2 == $"{REPLNG.RD1}")
            {
                r9XX.XCheckOtherClear(this.ridic, lock2, new string[] { $"{REPLNG.RD2}", $"{REPLNG.RD3}" });
            }

            if (lock2 == $"{REPLNG.RD2}")
            {
                r9XX.XCheckOtherClear(this.ridic, lock2, new string[] { $"{REPLNG.RD1}", $"{REPLNG.RD3}" });
            }

            if (lock2 == $"{REPLNG.RD3}")
            {
                r9XX.XCheckOtherClear(this.ridic, lock2, new string[] { $"{REPLNG.RD1}", $"{REPLNG.RD2}" });
            }

            if (lock2 == $"{REPLNG.RD4}" || lock2 == $"{REPLNG.RD5}" || lock2 == $"{REPLNG.RD6}")
            {
                rXXX.XCheck(this.ridic, lock2);
            }

            if (lock2 == $"{REPLNG.RIDAHELP}")
            {
                rXXX.XHelp($"{REPLNG.R_adr_videoI}", ref this.activeitem);
            }

            if (lock2 == $"{REPLNG.RIDVIDEOX}")
            {
                rXXX.XHelp($"{REPLNG.R_adr_videoH}", ref this.activeitem);
            }

            // XHelp receives activeitem by ref; when it is true the rebuild is skipped once and
            // the flag reset for the next click.
            if (!this.activeitem)
            {
                this.UpdateReport();
            }
            else
            {
                this.activeitem = false;
            }
        }
    }

}
