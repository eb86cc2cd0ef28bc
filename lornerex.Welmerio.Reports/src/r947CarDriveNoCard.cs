/*
 * Builds a vehicle-check report of periods when the vehicle was driven with no driver card,
 * grouped into gaps between driver-slot card sessions. MakeReport loads the user, the trailer and
 * the data blocks through one database commander, runs the first-init text step, loads the
 * template and calls UpdateReport; item clicks call UpdateReport again to rebuild the document.
 * UpdateReport collects card sessions and norm intervals from the vehicle readouts. It then walks
 * the no-card intervals in the order of RizeniBezKarty.Items, opening a gap with FindCardGap and
 * closing the previous one with CloseSegment. The minute and distance totals are fields that
 * UpdateReport resets and CloseSegment adds to.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lornerex.Welmerio.Reports
{
  public partial class r947CarDriveNoCard : milaBexReport
  {
    /// <summary>
    /// Replaced by the DataCar parameter in MakeReport, so this empty instance only serves until
    /// then.
    /// </summary>
    private Data.bbDataIVVozidlo vbDataCar = new();

    private lornerex.Welmerio.Bussiness.bbDBAppInfo vbInfo;
    private Objects.bbKONTROLA vbKontrola;
    private Objects.bbKONTROLAVOZIDLA vbKontrolaVozidla;
    private Objects.bbKONTROLAUZIVATEL vbKontrolaUzivatel;
    private Objects.bbKONTROLAVOZIDLA vbKontrolaVlek;

    /// <summary>
    /// Set through ref by the user-text helpers; when true, the next UpdateReport reloads the user
    /// record through r9XX.UpdateUser.
    /// </summary>
    private bool RLoaded = false;

    /// <summary>
    /// Set by rXXX.XSet when the edit item is clicked; ActiveItemClicked then skips one rebuild and
    /// clears it.
    /// </summary>
    private bool EditMode = false;

    /// <summary>
    /// Filled through ref by r9XX.LoadTrailer in MakeReport.
    /// </summary>
    private long NeoverenyUsek = 0;

    /// <summary>
    /// Chosen from the stored UTC parameter on each UpdateReport and passed to every date
    /// formatting call.
    /// </summary>
    private bool UtcMode;

    /// <summary>
    /// Data blocks of the two types c_DB_TYPE1 and c_DB_TYPE2 for this vehicle over the control
    /// period, loaded in MakeReport.
    /// </summary>
    private Objects.bbDATABLOCK[] vbDataBlocks;

    /// <summary>
    /// Total minutes over all closed gaps; reset at the start of UpdateReport and increased only in
    /// CloseSegment.
    /// </summary>
    private double SumMinut;

    /// <summary>
    /// Total distance over gaps whose distance was known; a gap whose km is -1 adds nothing.
    /// </summary>
    private long SumKm;

    private AetrIII.Libs.AetrInterval vbIntervalMin = new AetrIII.Libs.AetrInterval(DateTime.MinValue, DateTime.MinValue);

    private AetrIII.Libs.AetrInterval vbIntervalMax = new AetrIII.Libs.AetrInterval(DateTime.MaxValue, DateTime.MaxValue);

    private Digitach.bbDigitachKartaVeVozidle vbKarta = new Digitach.bbDigitachKartaVeVozidle();

    private StringBuilder vbText = new StringBuilder();

    public r947CarDriveNoCard()
    {
    }

    /// <summary>
    /// Loads the localized template; the parameterless constructor leaves Template unset until
    /// MakeReport calls InitializeComponent.
    /// </summary>
    public r947CarDriveNoCard(App.bbLng lng)
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.r947CarDriveNoCard);
      this.Template.Localize(base.GetType());
    }

    public override string ReportID
    {
      get { return c_report_id; }
    }

    public override string ReportName
    {
      get { return (string)REPLNG.r947CarDriveNoCard; }
    }

    public override string ReportDescription
    {
      get { return c_description; }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
      get { return new grpKontrolaVozidla(); }
    }

    public override string[] WorkGroups
    {
      get
      {
        string[] RString = { c_workgrp };
        return RString;
      }
    }

    public override System.Drawing.Image ReportIcon
    {
      get { return Properties.Resources.k347Active; }
    }

    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        milaBexReportParams.ReportParamType[] RType = { milaBexReportParams.ReportParamType.AppInfo,
                                                      milaBexReportParams.ReportParamType.Kontrola,
                                                      milaBexReportParams.ReportParamType.KontrolaVozidla,
                                                      milaBexReportParams.ReportParamType.DataVozidlo };
        return RType;
      }
    }

    /// <summary>
    /// vbKontrola and vbKontrolaVozidla must be set before the database block, because the loads
    /// read their IDs and period bounds.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {

      vbInfo = reportparams.Info;
      vbKontrola = reportparams.Kontrola;
      vbKontrolaVozidla = reportparams.KontrolaVozidla;
      vbDataCar = reportparams.DataCar;

      using (DBII.bbDBCommander RCommander = vbInfo.Database.CreateCommander())
      {
        vbKontrolaUzivatel = r9XX.LoadUser(RCommander, vbKontrola);
        vbKontrolaVlek = r9XX.LoadTrailer(RCommander, vbKontrolaVozidla, ref NeoverenyUsek);
        vbDataBlocks = Objects.bbDATABLOCK.LoadVozidlo(RCommander, vbKontrolaVozidla.CAS_OD, vbKontrolaVozidla.CAS_DO, vbKontrolaVozidla.ID_VOZIDLA, vbKontrola.ID_KONTROLA, new string[] { c_DB_TYPE1, c_DB_TYPE2 });
      }

      // A per-report flag in the vehicle-check parameters makes the first-init text run only once;
      // later MakeReport calls find the flag set and skip it.
      if (vbKontrolaVozidla.Params.GetString(ReportID + c_first_init) == string.Empty)
      {
        r9XX.FirstInitText(vbInfo, vbKontrola, vbKontrolaUzivatel, new string[] { Tag_strUserFullText }, ref RLoaded);
        vbKontrolaVozidla.Params.SetString(ReportID + c_first_init, c_true);
      }

      InitializeComponent();

      this.UpdateReport();
    }

    public void UpdateReport()
    {
      Pages.ClearDocument();

      SumMinut = 0;

      SumKm = 0;

      // Minimum length in minutes that a no-card interval must exceed to be listed; the same value
      // is shown in the header.
      long NaKartu = bbReport.GetDN_Time();

      if (RLoaded)
      {
        r9XX.UpdateUser(vbInfo, ref vbKontrolaUzivatel, ref RLoaded);
      }

      AddBlock(Tag_Kontrola);

      SetValue(Tag_CJkontroly, Tag_text, vbKontrola.CJ);
      r9XX.UserSet(this, vbKontrolaUzivatel);

      r9XX.SetValue(this, vbKontrolaUzivatel, c_XTAHO);

      SetValue(Tag_Forma, Tag_text, vbKontrola.FRM_NAZEV);

      if (vbKontrolaVozidla.Params.GetString(ReportID + c_UTC) == c_true)
      {
        UtcMode = true;
        SetValue(Tag_DATETIMELOC, Tag_text, (string)REPLNG.strUTCtime);
      }
      else
      {
        UtcMode = false;
        SetValue(Tag_DATETIMELOC, Tag_text, (string)REPLNG.strLOCALtime);
      }

      SetValue(Tag_SPZ, Tag_text, vbKontrolaVozidla.SPZ);
      SetValue(Tag_strCisCastiCelku, Tag_text, vbKontrolaVozidla.STATEVID_STR);

      Fmt.SetReportInterval(this, vbKontrolaVozidla.CAS_OD, vbKontrolaVozidla.CAS_DO, UtcMode);

      rXXX.FootService(this, vbInfo);

      SetValue(Tag_NaKartu, Tag_text, NaKartu.ToString());

      // With no readouts, only the header and a NoData block are produced, and the totals stay
      // zero.
      if (vbDataCar.VycteniVozidel.Count == 0)
      {
        AddBlock(Tag_NoData);
        return;
      }

      // karty holds driver-slot card sessions that overlap the control period, with duplicates
      // rejected by rXXX.FindItem; normy holds the intervals from rXXX.GetSpecificsCar.
      List<IWRecord> karty = new List<IWRecord>();
      List<NormInterval> normy = new List<NormInterval>();

      foreach (Digitach.bbDigitachImportII vycteni in vbDataCar.VycteniVozidel)
      {
        foreach (Digitach.bbDigitachKartaVeVozidle karta in vycteni.Ridici.KartyVeVozidle)
        {
          // The comparisons are strict, so a card inserted exactly at the period end or withdrawn
          // exactly at its start is left out.
          if (karta.IWRecord.CardSlotNumber.Value == Digitach.ValbevoCardSlotNumberValue.DriverSlot
            && karta.IWRecord.CardInsertionTime.Value < vbKontrolaVozidla.CAS_DO
            && karta.IWRecord.CardWithdrawalTime.Value > vbKontrolaVozidla.CAS_OD
            && rXXX.FindItem(karty, karta) is null)
          {
            karty.Add(new IWRecord(karta));
          }
        }

        // Built from the whole readout list each pass, so the value left after the last pass is
        // the one used.
        normy = rXXX.GetSpecificsCar(vbDataCar.VycteniVozidel);
      }

      // Starts as an empty interval (start MaxValue, end MinValue), so no interval can overlap it
      // and the first qualifying interval always opens a gap through the else branch.
      AetrIII.Libs.AetrInterval usek = new AetrIII.Libs.AetrInterval(DateTime.MaxValue, DateTime.MinValue);
      StringBuilder text = new StringBuilder();
      double minuty = 0;
      long km = 0;
      // Counts intervals added to an already open gap; it is not reset between gaps, and as a byte
      // it wraps after 255.
      byte pocet = 0;

      foreach (AetrIII.Libs.AetrInterval interval in vbDataCar.RizeniBezKarty.Items)
      {
        // Only intervals longer than NaKartu minutes that overlap the control period take part.
        if (interval.MinuteLength > NaKartu && interval.CAS_OD < vbKontrolaVozidla.CAS_DO && interval.CAS_DO > vbKontrolaVozidla.CAS_OD)
        {
          // An interval overlapping the current gap joins that gap's list; any other interval
          // closes the current gap and opens a new one around itself.
          if (interval.CAS_OD < usek.CAS_DO && interval.CAS_DO > usek.CAS_OD)
          {
            pocet++;
            bool pokracovani = text.Length > 0;
            AppendInterval(text, interval);
            // Puts a line break after every third counted interval so the list text wraps.
            if (pokracovani && pocet % 3 == 0)
            {
              text.AppendLine();
            }
            minuty += interval.MinuteLength;
          }
          else
          {
            // The previous gap is closed before FindCardGap replaces usek and km, so CloseSegment
            // still sees the old gap's bounds and distance.
            CloseSegment(usek, karty, text, ref minuty, ref km);

            usek = FindCardGap(interval, karty, ref km);

            // Each norm interval that intersects the new gap is written as a Norma block ahead of
            // the gap's withdrawal block.
            foreach (NormInterval norma in normy)
            {
              if (norma.Intersects(usek))
              {
                AddBlock(Tag_Norma);
                SetValue(Tag_NormaOd, Tag_text, rXXX.DateFinal(norma.CAS_OD, UtcMode).ToString());
                SetValue(Tag_NormaDo, Tag_text, rXXX.DateFinal(norma.CAS_DO, UtcMode).ToString());
              }
            }

            AppendInterval(text, interval);
            minuty += interval.MinuteLength;

            // The card session found at the gap start is the one whose withdrawal opened the gap;
            // when none is found, the block shows the control period start with empty driver and
            // odometer.
            IWRecord predchozi = rXXX.GetIWRecord(usek.CAS_OD, karty);

            AddBlock(Tag_VyjmutiKarty);

            if (predchozi is not null)
            {
              SetValue(Tag_Cas, Tag_text, rXXX.DateFinal(predchozi.CAS_DO, UtcMode).ToString());
              SetValue(Tag_Driver, Tag_text, predchozi.Driver);
              SetValue(Tag_Udalost, Tag_text, (string)REPLNG.strvyjmutikarty);
              SetValue(Tag_Km, Tag_text, predchozi.OdoEnd.ToString() + c_km);
            }
            else
            {
              SetValue(Tag_Cas, Tag_text, rXXX.DateFinal(vbKontrolaVozidla.CAS_OD, UtcMode).ToString());
              SetValue(Tag_Udalost, Tag_text, (string)REPLNG.strzackontrolobdobi);
              SetValue(Tag_Driver, Tag_text, c_empty_value);
              SetValue(Tag_Km, Tag_text, c_empty_value);
            }
          }
        }
      }

      // The loop leaves the last gap open, so it is closed here; if no interval qualified, text is
      // empty and nothing is added.
      if (text.Length > 0)
      {
        CloseSegment(usek, karty, text, ref minuty, ref km);
      }
    }

    /// <summary>
    /// Appends "start - end (length)" for one interval in UtcMode, preceded by c_separator unless
    /// the text is still empty.
    /// </summary>
    private void AppendInterval(StringBuilder text, AetrIII.Libs.AetrInterval interval)
    {
      if (text.Length > 0)
      {
        text.Append(c_separator);
      }

      text.Append(Fmt.ToShortDateTimeString(interval.CAS_OD, UtcMode) + Tag_minus + Fmt.ToShortDateTimeString(interval.CAS_DO, UtcMode) + c_length_open + Fmt.DateTimeToHMString(interval.MinuteLength) + c_length_close);
    }

    /// <summary>
    /// Writes the closing blocks of one gap: the interval list, then the minute sum and distance,
    /// then the card insertion that ended the gap. It resets text, minuty and km through ref so the
    /// next gap starts from zero.
    /// </summary>
    private void CloseSegment(AetrIII.Libs.AetrInterval usek, List<IWRecord> karty, StringBuilder text, ref double minuty, ref long km)
    {
      if (text.Length > 0)
      {
        AddBlock(Tag_Intervaly);
        SetValue(Tag_IntervalyText, Tag_text, text.ToString());
        text.Clear();

        AddBlock(Tag_Soucet);
        SetValue(Tag_SumMinut, Tag_text, Fmt.DateTimeToHHodMMinString(minuty));
        SumMinut += minuty;
        minuty = 0;

        // A km of -1 from FindCardGap marks a missing odometer reading, so the distance shows as
        // the empty value and is not added to SumKm.
        if (km >= 0)
        {
          SetValue(Tag_Km, Tag_text, km.ToString() + c_km);
          SumKm += km;
        }
        else
        {
          SetValue(Tag_Km, Tag_text, c_empty_value);
        }

        km = 0;
      }

      // Only a gap with positive length gets an insertion block; the initial empty usek skips this
      // on the first call.
      if (usek.CAS_DO > usek.CAS_OD)
      {
        AddBlock(Tag_VlozeniKarty);

        // When no card session is found at the gap end, the block shows the control period end
        // with empty driver and odometer.
        IWRecord dalsi = rXXX.GetIWRecord(usek.CAS_DO, karty);

        if (dalsi is not null)
        {
          SetValue(Tag_Cas, Tag_text, rXXX.DateFinal(dalsi.CAS_OD, UtcMode).ToString());
          SetValue(Tag_Driver, Tag_text, dalsi.Driver);
          SetValue(Tag_Udalost, Tag_text, (string)REPLNG.strvlozenikarty);
          SetValue(Tag_Km, Tag_text, dalsi.OdoStart.ToString() + c_km);
        }
        else
        {
          SetValue(Tag_Cas, Tag_text, rXXX.DateFinal(vbKontrolaVozidla.CAS_DO, UtcMode).ToString());
          SetValue(Tag_Udalost, Tag_text, (string)REPLNG.strkoneckontrolobdobi);
          SetValue(Tag_Driver, Tag_text, c_empty_value);
          SetValue(Tag_Km, Tag_text, c_empty_value);
        }
      }
    }

    /// <summary>
    /// Finds the card-free gap around an interval. Its end is the earliest start among cards that
    /// end after the interval, and its start is the latest end among cards that start before it; a
    /// bound with no such card stays MinValue or MaxValue. Example: card A 06:00–08:00 ending at
    /// odometer 1000 and card B 10:00–12:00 starting at 1050, with interval 08:30–09:00, give gap
    /// 08:00–10:00 and km 50.
    /// </summary>
    private AetrIII.Libs.AetrInterval FindCardGap(AetrIII.Libs.AetrInterval interval, List<IWRecord> karty, ref long km)
    {
      AetrIII.Libs.AetrInterval usek = new AetrIII.Libs.AetrInterval(DateTime.MinValue, DateTime.MaxValue);
      long odoVyjmuti = -1;
      long odoVlozeni = -1;

      foreach (IWRecord karta in karty)
      {
        if (karta.CAS_DO > interval.CAS_DO && karta.CAS_OD < usek.CAS_DO)
        {
          usek.CAS_DO = karta.CAS_OD;
          odoVlozeni = karta.OdoStart;
        }

        if (karta.CAS_OD < interval.CAS_OD && karta.CAS_DO > usek.CAS_OD)
        {
          usek.CAS_OD = karta.CAS_DO;
          odoVyjmuti = karta.OdoEnd;
        }
      }

      // Distance is computed only when both readings were found and are positive, so an odometer
      // of 0 also yields -1.
      if (odoVyjmuti > 0 && odoVlozeni > 0)
      {
        km = odoVlozeni - odoVyjmuti;
      }
      else
      {
        km = -1;
      }

      return usek;
    }

    public override System.Drawing.Image GetImage(string name)
    {
      if (name == Tag_Photo)
      {
        return Properties.Resources.vtlogo;
      }

      return null;
    }

    /// <summary>
    /// The item checks are independent ifs. Afterwards the report is rebuilt unless the edit item
    /// left EditMode set, in which case the rebuild is skipped once and the flag cleared.
    /// </summary>
    public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
    {
      if (item.Name == Tag_Forma)
      {
        this.DoReportEvent(b_Edit, null);
      }

      if (item.Name == c_XTAHO)
      {
        rXXX.XTextDB(vbInfo, vbKontrolaUzivatel, c_XTAHO, ref RLoaded);
      }

      if (item.Name == c_XFULLTEXT)
      {
        rXXX.XTextDB(vbInfo, vbKontrolaUzivatel, Tag_strUserFullText, ref RLoaded);
      }

      if (item.Name == c_dell_fulltext)
      {
        r9XX.ItemDeleteDB(vbInfo, vbKontrolaUzivatel, Tag_strUserFullText, ref RLoaded);
      }

      if (item.Name == Tag_DATETIMELOC)
      {
        r9XX.XComboUTC(vbKontrolaVozidla, ReportID);
      }

      if (item.Name == c_EDON)
      {
        rXXX.XSet(new string[] { c_edit }, ref EditMode);
      }

      if (!EditMode)
      {
        UpdateReport();
      }
      else
      {
        EditMode = false;
      }
    }

    /// <summary>
    /// Collects driver-slot cards overlapping the selected period with inclusive bounds. Insertion
    /// is rounded up to the next whole minute and withdrawal down to the minute, and the rounded
    /// times are written back into the card records. Example: insertion 08:14:30 becomes 08:15:00
    /// and withdrawal 10:02:45 becomes 10:02:00; an insertion at exactly 08:14:00 also becomes
    /// 08:15:00.
    /// </summary>
    private List<Digitach.bbDigitachKartaVeVozidle> PrepareKartyVozidla(Data.bbDataIVVozidlo datacar, Objects.bbKONTROLAVOZIDLA selectcar)
    {
      List<Digitach.bbDigitachKartaVeVozidle> result = new List<Digitach.bbDigitachKartaVeVozidle>();

      foreach (Digitach.bbDigitachImportII vycteni in datacar.VycteniVozidel)
      {
        foreach (Digitach.bbDigitachKartaVeVozidle karta in vycteni.Ridici.KartyVeVozidle)
        {
          if (karta.IWRecord.CardSlotNumber.Value == Digitach.ValbevoCardSlotNumberValue.DriverSlot
            && karta.IWRecord.CardInsertionTime.Value <= selectcar.CAS_DO
            && karta.IWRecord.CardWithdrawalTime.Value >= selectcar.CAS_OD)
          {
            DateTime vlozeni = TruncateToMinute(karta.IWRecord.CardInsertionTime.Value).AddMinutes(1);
            DateTime vyjmuti = TruncateToMinute(karta.IWRecord.CardWithdrawalTime.Value);

            // Duplicates are matched on the rounded times, and only cards kept in the list have
            // their times overwritten.
            if (FindItem(vlozeni, vyjmuti, result) is null)
            {
              karta.IWRecord.CardInsertionTime.Value = vlozeni;
              karta.IWRecord.CardWithdrawalTime.Value = vyjmuti;
              result.Add(karta);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Drops seconds and fractions; the new value has DateTimeKind.Unspecified whatever the input
    /// kind.
    /// </summary>
    private static DateTime TruncateToMinute(DateTime value)
    {
      return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0);
    }

    /// <summary>
    /// Linear search for the first card with exactly these insertion and withdrawal times; returns
    /// null when none matches.
    /// </summary>
    public Digitach.bbDigitachKartaVeVozidle FindItem(DateTime casod, DateTime casdo, List<Digitach.bbDigitachKartaVeVozidle> listik)
    {
      foreach (Digitach.bbDigitachKartaVeVozidle karta in listik)
      {
        if (casod == karta.IWRecord.CardInsertionTime.Value && casdo == karta.IWRecord.CardWithdrawalTime.Value)
        {
          return karta;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the first norm with this start time and code, or null.
    /// </summary>
    private NormInterval FindNorm(DateTime casod, string kod, List<NormInterval> normy)
    {
      foreach (NormInterval norma in normy)
      {
        if (casod == norma.CAS_OD && kod == norma.NormKod)
        {
          return norma;
        }
      }

      return null;
    }

    /// <summary>
    /// Gathers shift records from all readouts whose time lies in the selected period with
    /// inclusive bounds, keeping one per time and type text.
    /// </summary>
    public List<Digitach.bbDigitachSmena> PrepareSmeny(Data.bbDataIVVozidlo datacar, Objects.bbKONTROLAVOZIDLA selectcar)
    {
      List<Digitach.bbDigitachSmena> result = new List<Digitach.bbDigitachSmena>();

      foreach (Digitach.bbDigitachImportII vycteni in datacar.VycteniVozidel)
      {
        foreach (Digitach.bbDigitachSmena smena in vycteni.Smeny.Items)
        {
          if (smena.Cas >= selectcar.CAS_OD && smena.Cas <= selectcar.CAS_DO && FindSmena(smena.Cas, smena.Typ.Value.ToString(), result) is null)
          {
            result.Add(smena);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Matches on time and on the type value's string form; returns null when none matches.
    /// </summary>
    private Digitach.bbDigitachSmena FindSmena(DateTime cas, string typ, List<Digitach.bbDigitachSmena> smeny)
    {
      foreach (Digitach.bbDigitachSmena smena in smeny)
      {
        if (smena.Cas == cas && smena.Typ.Value.ToString() == typ)
        {
          return smena;
        }
      }

      return null;
    }
  }
}
