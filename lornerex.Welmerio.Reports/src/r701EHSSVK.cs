/*
 * Builds a statistics report for one stredisko over a time range from the bbKONTROLA records of
 * the users whose ID_STREDISKA matches it. The constructor loads and localizes the R701 template,
 * keeps its arguments in fields, and calls MakeReport. MakeReport checks the inputs, seeds a
 * default VK_TEXT parameter and hands over to UpdateReport. UpdateReport adds a head block and an
 * errors block, then walks the records and sorts each one into local counters by category and by
 * its FIR_ZEME value, with LP and KONTROLA_RIDICI as helpers. It then writes every counter and the
 * row, column and grand sums into named template items and fills the footer through FootService.
 * Clicking a footer item edits its text through XText, and any click rebuilds the report from the
 * stored fields.
 */
using System;

namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// Relies on the bbReport members Template, AddBlock, SelectBlock and SetValue; the four fields
  /// below hold the constructor arguments so that ActiveItemClicked can call UpdateReport again
  /// with the same inputs after the first build.
  /// </summary>
  public class r701EHSSVK : lornerex.Libs.Report.bbReport
  {
    #region - Declaration -

    /// <summary>
    /// Kept only so ActiveItemClicked can pass it back to UpdateReport; the build run by the
    /// constructor uses the argument directly.
    /// </summary>
    private lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
    /// <summary>
    /// Filters users by their ID_STREDISKA inside UpdateReport; MakeReport rejects a value of 0
    /// with a message before any data is read.
    /// </summary>
    private long idStredisko;
    /// <summary>
    /// The MinValue default here and the MaxValue default below are overwritten in the constructor
    /// before MakeReport runs, so a rebuild always sees the caller's range.
    /// </summary>
    private System.DateTime casOd = DateTime.MinValue;
    private DateTime casDo = DateTime.MaxValue;

    /// <summary>
    /// Create a new instance of the report and make it
    /// </summary>
    /// <param name="info"></param>
    /// <param name="cas_od"></param>
    /// <param name="cas_do"></param>
    /// <param name="id_stredisko"></param>
    public r701EHSSVK(lornerex.Welmerio.Bussiness.bbDBAppInfo info, DateTime cas_od, DateTime cas_do, long id_stredisko)
    {
      // The template is loaded and localized before anything else because MakeReport, called at
      // the end of this constructor, adds blocks and sets item values on it.
      this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Templates.R701());
      this.Template.Localize(this.GetType(), null);
      // The fields are assigned before MakeReport so they hold the inputs even when MakeReport
      // returns early; a later click then rebuilds with exactly these values.
      this.appInfo = info;
      this.casOd = cas_od;
      this.casDo = cas_do;
      this.idStredisko = id_stredisko;
      // Building happens inside the constructor, so a caller gets either a filled report or, when
      // a check fails, a report whose template has no blocks added.
      this.MakeReport(info, cas_od, cas_do, id_stredisko);
    }

    /// <summary>
    /// Checks its preconditions in order (info present, range not reversed, stredisko chosen), sets
    /// the VK_TEXT default when needed and then calls UpdateReport, which does all the data work.
    /// </summary>
    public void MakeReport(lornerex.Welmerio.Bussiness.bbDBAppInfo info, DateTime cas_od, DateTime cas_do, long id_stredisko)
    {
      // A null info returns without any message, because UpdateReport would dereference
      // info.Database; the report stays empty.
      if (info == null) return;
      // A reversed range, for example from the 10th to the 5th, also stops silently; equal from
      // and to values pass and go on to the query.
      if (cas_do < cas_od) return;

      //stredisko
      if (id_stredisko == 0)
      {
        // A zero stredisko id shows a modal message with localized caption and text and stops, so
        // no query is made and no block is added.
        lornerex.Welmerio.Forms.TG_MESSAGE.Show(REPLNG.ErrStredCaption, REPLNG.ErrStreText,
          bm.Dialog_5(), null);
        return;
      }

      // The default text is written only when the stored VK_TEXT value equals string.Empty; a
      // non-empty value chosen earlier is kept, and a null result does not equal string.Empty, so
      // it is left as it is too.
      if (REPParams.GetParam(global::lornerex.Welmerio.Reports.bm.VK_TEXT()) == string.Empty)
      {
        using (lornerex.DBII.bbDBCommander c = info.Database.CreateCommander())
        {
          REPParams.SetParam(global::lornerex.Welmerio.Reports.bm.VK_TEXT(), global::lornerex.Welmerio.Reports.bm.REPORT_VK_TEXT_DEFAULT());
        }
      }

      // Receives the same four arguments that were checked above.
      this.UpdateReport(info, cas_od, cas_do, id_stredisko);
    }

    /// <summary>
    /// One commander is opened here and shared by every Load call in this method; the using block
    /// disposes it on each way out, including the early return when no stredisko is found.
    /// </summary>
    public void UpdateReport(lornerex.Welmerio.Bussiness.bbDBAppInfo info, DateTime cas_od,
      DateTime cas_do, long id_stredisko)
    {
      using (lornerex.DBII.bbDBCommander c = info.Database.CreateCommander())
      {
        // The stredisko is loaded first; when LoadByID gives null the method returns before any
        // block is added, leaving the report blank.
        lornerex.Welmerio.Objects.bbSTREDISKO str = lornerex.Welmerio.Objects.bbSTREDISKO.LoadByID(c, id_stredisko);
        if (str == null) return;
        // Both blocks are added before any value is set; the head is selected next, and every
        // SetValue up to the switch to the errors block writes into the head.
        this.AddBlock(global::lornerex.Welmerio.Reports.bm.BLOCK_HEAD());
        this.AddBlock(global::lornerex.Welmerio.Reports.bm.BLOCK_ERRORS());

        this.SelectBlock(global::lornerex.Welmerio.Reports.bm.BLOCK_HEAD());
        // The head shows the stredisko's NAZEV field as loaded, with no further formatting.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ITEM_STREDISKO(), global::lornerex.Welmerio.Reports.bm.VALUE(), str.NAZEV);
        // ToLocalTime converts a Utc or Unspecified value to local time and leaves a Local value
        // as it is; ToShortDateString then formats only the date in the current culture, so the
        // time of day is not shown.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ITEM_CAS_OD(), global::lornerex.Welmerio.Reports.bm.VALUE(), cas_od.ToLocalTime().ToShortDateString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ITEM_CAS_DO(), global::lornerex.Welmerio.Reports.bm.VALUE(), cas_do.ToLocalTime().ToShortDateString());

        // Users are loaded by the current user's ID_WEBGROUP, not by stredisko; the stredisko
        // filter is applied per user inside the loop below.
        object[] users = lornerex.Welmerio.Objects.bbUZIVATEL.Load(c,
              (info.Uzivatel).ID_WEBGROUP, true);

        // Holds the count of bbKONTROLARIDICI rows for the TYP_2 record being processed;
        // KONTROLA_RIDICI sets it before each use.
        int len = 0;

        // Record counts for a three-by-three grid: category osob, zbozi or ovl, each split into
        // in, out or big according to FIR_ZEME; only TYP_1 records add to these.
        int kon_vlk_osob_big = 0;
        int kon_vlk_zbozi_big = 0;
        int kon_vlk_ovl_big = 0;
        int kon_vlk_osob_out = 0;
        int kon_vlk_zbozi_out = 0;
        int kon_vlk_ovl_out = 0;
        int kon_vlk_osob_in = 0;
        int kon_vlk_zbozi_in = 0;
        int kon_vlk_ovl_in = 0;

        // TYP_2 totals; each matching record adds len, its number of bbKONTROLARIDICI rows, not 1.
        int kon_sle_osob = 0;
        int kon_sle_zbozi = 0;
        int kon_sle_vl = 0;
        int kon_sle_ci = 0;

        // Sums of ZKONTROL_DNU for the same grid as the counts; kept as double so that fractional
        // day values add up without rounding.
        double kon_days_osob_big = 0;
        double kon_days_zbozi_big = 0;
        double kon_days_ovl_big = 0;
        double kon_days_osob_out = 0;
        double kon_days_zbozi_out = 0;
        double kon_days_ovl_out = 0;
        double kon_days_osob_in = 0;
        double kon_days_zbozi_in = 0;
        double kon_days_ovl_in = 0;

        // Day sums for the four TYP_2 groups; each matching record adds its ZKONTROL_DNU once,
        // whatever its len is.
        double kon_days_sle_osob = 0;
        double kon_days_sle_zbozi = 0;
        double kon_days_sle_vl = 0;
        double kon_days_sle_ci = 0;

        // Nine error slots for each of the nine grid groups; LP adds a record's ERR_1 to ERR_7
        // into slots 1 to 7 of the group it picks, and all nine slots of each group are written
        // out at the end.
        int kon_vlk_osob_big_err_1 = 0;
        int kon_vlk_osob_big_err_2 = 0;
        int kon_vlk_osob_big_err_3 = 0;
        int kon_vlk_osob_big_err_4 = 0;
        int kon_vlk_osob_big_err_5 = 0;
        int kon_vlk_osob_big_err_6 = 0;
        int kon_vlk_osob_big_err_7 = 0;
        int kon_vlk_osob_big_err_8 = 0;
        int kon_vlk_osob_big_err_9 = 0;

        int kon_vlk_zbozi_big_err_1 = 0;
        int kon_vlk_zbozi_big_err_2 = 0;
        int kon_vlk_zbozi_big_err_3 = 0;
        int kon_vlk_zbozi_big_err_4 = 0;
        int kon_vlk_zbozi_big_err_5 = 0;
        int kon_vlk_zbozi_big_err_6 = 0;
        int kon_vlk_zbozi_big_err_7 = 0;
        int kon_vlk_zbozi_big_err_8 = 0;
        int kon_vlk_zbozi_big_err_9 = 0;

        int kon_vlk_ovl_big_err_1 = 0;
        int kon_vlk_ovl_big_err_2 = 0;
        int kon_vlk_ovl_big_err_3 = 0;
        int kon_vlk_ovl_big_err_4 = 0;
        int kon_vlk_ovl_big_err_5 = 0;
        int kon_vlk_ovl_big_err_6 = 0;
        int kon_vlk_ovl_big_err_7 = 0;
        int kon_vlk_ovl_big_err_8 = 0;
        int kon_vlk_ovl_big_err_9 = 0;

        int kon_vlk_osob_out_err_1 = 0;
        int kon_vlk_osob_out_err_2 = 0;
        int kon_vlk_osob_out_err_3 = 0;
        int kon_vlk_osob_out_err_4 = 0;
        int kon_vlk_osob_out_err_5 = 0;
        int kon_vlk_osob_out_err_6 = 0;
        int kon_vlk_osob_out_err_7 = 0;
        int kon_vlk_osob_out_err_8 = 0;
        int kon_vlk_osob_out_err_9 = 0;

        int kon_vlk_zbozi_out_err_1 = 0;
        int kon_vlk_zbozi_out_err_2 = 0;
        int kon_vlk_zbozi_out_err_3 = 0;
        int kon_vlk_zbozi_out_err_4 = 0;
        int kon_vlk_zbozi_out_err_5 = 0;
        int kon_vlk_zbozi_out_err_6 = 0;
        int kon_vlk_zbozi_out_err_7 = 0;
        int kon_vlk_zbozi_out_err_8 = 0;
        int kon_vlk_zbozi_out_err_9 = 0;

        int kon_vlk_ovl_out_err_1 = 0;
        int kon_vlk_ovl_out_err_2 = 0;
        int kon_vlk_ovl_out_err_3 = 0;
        int kon_vlk_ovl_out_err_4 = 0;
        int kon_vlk_ovl_out_err_5 = 0;
        int kon_vlk_ovl_out_err_6 = 0;
        int kon_vlk_ovl_out_err_7 = 0;
        int kon_vlk_ovl_out_err_8 = 0;
        int kon_vlk_ovl_out_err_9 = 0;

        int kon_vlk_osob_in_err_1 = 0;
        int kon_vlk_osob_in_err_2 = 0;
        int kon_vlk_osob_in_err_3 = 0;
        int kon_vlk_osob_in_err_4 = 0;
        int kon_vlk_osob_in_err_5 = 0;
        int kon_vlk_osob_in_err_6 = 0;
        int kon_vlk_osob_in_err_7 = 0;
        int kon_vlk_osob_in_err_8 = 0;
        int kon_vlk_osob_in_err_9 = 0;

        int kon_vlk_zbozi_in_err_1 = 0;
        int kon_vlk_zbozi_in_err_2 = 0;
        int kon_vlk_zbozi_in_err_3 = 0;
        int kon_vlk_zbozi_in_err_4 = 0;
        int kon_vlk_zbozi_in_err_5 = 0;
        int kon_vlk_zbozi_in_err_6 = 0;
        int kon_vlk_zbozi_in_err_7 = 0;
        int kon_vlk_zbozi_in_err_8 = 0;
        int kon_vlk_zbozi_in_err_9 = 0;

        int kon_vlk_ovl_in_err_1 = 0;
        int kon_vlk_ovl_in_err_2 = 0;
        int kon_vlk_ovl_in_err_3 = 0;
        int kon_vlk_ovl_in_err_4 = 0;
        int kon_vlk_ovl_in_err_5 = 0;
        int kon_vlk_ovl_in_err_6 = 0;
        int kon_vlk_ovl_in_err_7 = 0;
        int kon_vlk_ovl_in_err_8 = 0;
        int kon_vlk_ovl_in_err_9 = 0;

        // kon_pen sums POCET_POKUT and kon_pen_sum_a sums POKUTA over TYP_1 records whose POKUTA
        // is above zero.
        int kon_pen = 0;
        double kon_pen_sum_a = 0;


        // Each element of the object array is cast to bbUZIVATEL by the foreach; an element of any
        // other type would throw InvalidCastException.
        foreach (lornerex.Welmerio.Objects.bbUZIVATEL usr in users)
        {
          // Users of other stredisko values are skipped without loading their records, so only
          // matching users cost a query.
          if (usr.ID_STREDISKA == id_stredisko)
          {
            // Loads the records of one user in the webgroup within cas_od to cas_do; the other
            // filter arguments are passed as an empty string and zeros.
            object[] kontroly = lornerex.Welmerio.Objects.bbKONTROLA.Load(c,
              info.Uzivatel.ID_WEBGROUP, cas_od, cas_do, string.Empty, 0, 0, 0, usr.ID_UZIVATEL, 0);

            foreach (lornerex.Welmerio.Objects.bbKONTROLA kon in kontroly)
            {
              // TYP_1 branch. The three category tests below are separate ifs; when FIR_1, FIR_2
              // and FIR_3 are distinct their conditions do not overlap, so a record lands in at
              // most one category, and a record whose FIR_OSOBY or FIR_ZBOZI matches none of the
              // three values lands in none.
              if (kon.TYP == global::lornerex.Welmerio.Reports.bm.TYP_1())
              {
                // Fines count only when POKUTA is above zero, and the count grows by POCET_POKUT
                // rather than by 1; a record with POKUTA 500 and POCET_POKUT 2 adds 2 to kon_pen
                // and 500 to kon_pen_sum_a.
                if (kon.POKUTA > 0)
                {
                  kon_pen = kon_pen + kon.POCET_POKUT;
                  kon_pen_sum_a = kon_pen_sum_a + kon.POKUTA;
                }
                //kon víc osob
                if ((kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_2()) ||
                    (kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_3()))
                {
                  // The same three-way split is used in every category: FIR_ZEME equal to ZEME_1
                  // goes to in, equal to bm.TYP_1() goes to out, and any other value goes to big.
                  if (kon.FIR_ZEME == global::lornerex.Welmerio.Reports.bm.ZEME_1())
                  {
                    kon_vlk_osob_in++;
                    kon_days_osob_in = kon_days_osob_in + kon.ZKONTROL_DNU;
                    // Each chosen group gets one more record, its ZKONTROL_DNU, and via LP its
                    // seven error fields, so count, days and errors of a group always come from
                    // the same records.
                    LP(kon, ref kon_vlk_osob_in_err_1, ref kon_vlk_osob_in_err_2, ref kon_vlk_osob_in_err_3, ref kon_vlk_osob_in_err_4,
                      ref kon_vlk_osob_in_err_5, ref kon_vlk_osob_in_err_6, ref kon_vlk_osob_in_err_7);
                  }
                  else if (kon.FIR_ZEME == global::lornerex.Welmerio.Reports.bm.TYP_1())
                  {
                    kon_vlk_osob_out++;
                    kon_days_osob_out = kon_days_osob_out + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_osob_out_err_1, ref kon_vlk_osob_out_err_2, ref kon_vlk_osob_out_err_3, ref kon_vlk_osob_out_err_4,
                      ref kon_vlk_osob_out_err_5, ref kon_vlk_osob_out_err_6, ref kon_vlk_osob_out_err_7);
                  }
                  else
                  {
                    // The final else catches every FIR_ZEME value that matched neither test, so
                    // each record in this category is counted exactly once across in, out and big.
                    kon_vlk_osob_big++;
                    kon_days_osob_big = kon_days_osob_big + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_osob_big_err_1, ref kon_vlk_osob_big_err_2, ref kon_vlk_osob_big_err_3, ref kon_vlk_osob_big_err_4,
                      ref kon_vlk_osob_big_err_5, ref kon_vlk_osob_big_err_6, ref kon_vlk_osob_big_err_7);
                  }
                }
                //kon víc zboží
                if (kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_2() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_1() ||
                    kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_3() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_1())
                {
                  // Same in/out/big split as for osob, applied to records where FIR_ZBOZI equals
                  // FIR_1 and FIR_OSOBY is FIR_2 or FIR_3.
                  if (kon.FIR_ZEME == global::lornerex.Welmerio.Reports.bm.ZEME_1())
                  {
                    kon_vlk_zbozi_in++;
                    kon_days_zbozi_in = kon_days_zbozi_in + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_zbozi_in_err_1, ref kon_vlk_zbozi_in_err_2,
                      ref kon_vlk_zbozi_in_err_3, ref kon_vlk_zbozi_in_err_4, ref kon_vlk_zbozi_in_err_5,
                      ref kon_vlk_zbozi_in_err_6, ref kon_vlk_zbozi_in_err_7);
                  }
                  else if (kon.FIR_ZEME == global::lornerex.Welmerio.Reports.bm.TYP_1())
                  {
                    kon_vlk_zbozi_out++;
                    kon_days_zbozi_out = kon_days_zbozi_out + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_zbozi_out_err_1, ref kon_vlk_zbozi_out_err_2,
                      ref kon_vlk_zbozi_out_err_3, ref kon_vlk_zbozi_out_err_4, ref kon_vlk_zbozi_out_err_5,
                      ref kon_vlk_zbozi_out_err_6, ref kon_vlk_zbozi_out_err_7);
                  }
                  else
                  {
                    kon_vlk_zbozi_big++;
                    kon_days_zbozi_big = kon_days_zbozi_big + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_zbozi_big_err_1, ref kon_vlk_zbozi_big_err_2,
                      ref kon_vlk_zbozi_big_err_3, ref kon_vlk_zbozi_big_err_4, ref kon_vlk_zbozi_big_err_5,
                      ref kon_vlk_zbozi_big_err_6, ref kon_vlk_zbozi_big_err_7);
                  }
                }

                //ovl - kon jak v
                if ((kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_2() || kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_3()) &&
                  (kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_2() || kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_3()) ||
                  (kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_1()))
                {
                  // The ovl category takes records where both FIR fields are FIR_2 or FIR_3, in
                  // any mix, or where both equal FIR_1.
                  if (kon.FIR_ZEME == global::lornerex.Welmerio.Reports.bm.ZEME_1())
                  {
                    kon_vlk_ovl_in++;
                    kon_days_ovl_in = kon_days_ovl_in + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_ovl_in_err_1, ref kon_vlk_ovl_in_err_2,
                      ref kon_vlk_ovl_in_err_3, ref kon_vlk_ovl_in_err_4, ref kon_vlk_ovl_in_err_5,
                      ref kon_vlk_ovl_in_err_6, ref kon_vlk_ovl_in_err_7);
                  }
                  else if (kon.FIR_ZEME == global::lornerex.Welmerio.Reports.bm.TYP_1())
                  {
                    kon_vlk_ovl_out++;
                    kon_days_ovl_out = kon_days_ovl_out + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_ovl_out_err_1, ref kon_vlk_ovl_out_err_2,
                      ref kon_vlk_ovl_out_err_3, ref kon_vlk_ovl_out_err_4, ref kon_vlk_ovl_out_err_5,
                      ref kon_vlk_ovl_out_err_6, ref kon_vlk_ovl_out_err_7);
                  }
                  else
                  {
                    // As in the other categories, a FIR_ZEME matching neither ZEME_1 nor
                    // bm.TYP_1() is counted here.
                    kon_vlk_ovl_big++;
                    kon_days_ovl_big = kon_days_ovl_big + kon.ZKONTROL_DNU;
                    LP(kon, ref kon_vlk_ovl_big_err_1, ref kon_vlk_ovl_big_err_2,
                      ref kon_vlk_ovl_big_err_3, ref kon_vlk_ovl_big_err_4, ref kon_vlk_ovl_big_err_5,
                      ref kon_vlk_ovl_big_err_6, ref kon_vlk_ovl_big_err_7);
                  }
                }

              }

              // A separate if rather than an else; with distinct TYP_1 and TYP_2 values only one
              // of the two branches runs for a record.
              if (kon.TYP == global::lornerex.Welmerio.Reports.bm.TYP_2())
              {
                // Sets len to the number of bbKONTROLARIDICI rows of this record before any test
                // below uses it; a record with 3 such rows in the osob category adds 3 to
                // kon_sle_osob and its ZKONTROL_DNU once to kon_days_sle_osob.
                KONTROLA_RIDICI(c, kon, ref len);

                //Slede víc osob
                if (kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_2() ||
                  kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_3())
                {
                  kon_sle_osob = kon_sle_osob + len;

                  kon_days_sle_osob = kon_days_sle_osob + kon.ZKONTROL_DNU;

                  // TYP_2 errors are added into the same _big error counters that TYP_1 records
                  // with an unmatched FIR_ZEME fill, so those error cells hold both types
                  // together.
                  LP(kon, ref kon_vlk_osob_big_err_1, ref kon_vlk_osob_big_err_2, ref kon_vlk_osob_big_err_3,
                    ref kon_vlk_osob_big_err_4, ref kon_vlk_osob_big_err_5, ref kon_vlk_osob_big_err_6,
                    ref kon_vlk_osob_big_err_7);
                }
                //Slede víc zboží
                if (kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_2() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_1() ||
                  kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_3() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_1())
                {
                  // Uses the same FIR_OSOBY and FIR_ZBOZI test as the zbozi category of TYP_1, but
                  // adds len to the total.
                  kon_sle_zbozi = kon_sle_zbozi + len;

                  kon_days_sle_zbozi = kon_days_sle_zbozi + kon.ZKONTROL_DNU;

                  LP(kon, ref kon_vlk_zbozi_big_err_1, ref kon_vlk_zbozi_big_err_2,
                      ref kon_vlk_zbozi_big_err_3, ref kon_vlk_zbozi_big_err_4, ref kon_vlk_zbozi_big_err_5,
                      ref kon_vlk_zbozi_big_err_6, ref kon_vlk_zbozi_big_err_7);
                }

                //Slede ovl - kon jak v
                if ((kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_2() || kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_3()) &&
                  (kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_2() || kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_3()) ||
                  (kon.FIR_OSOBY == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_ZBOZI == global::lornerex.Welmerio.Reports.bm.FIR_1()))
                {
                  // For the ovl category of TYP_2 only the error fields are added; there is no
                  // separate count or day sum for it.
                  LP(kon, ref kon_vlk_ovl_big_err_1, ref kon_vlk_ovl_big_err_2,
                      ref kon_vlk_ovl_big_err_3, ref kon_vlk_ovl_big_err_4, ref kon_vlk_ovl_big_err_5,
                      ref kon_vlk_ovl_big_err_6, ref kon_vlk_ovl_big_err_7);
                }

                //Slede vlastni
                if (kon.FIR_VLASTNI == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_CIZI == global::lornerex.Welmerio.Reports.bm.FIR_2() ||
                  kon.FIR_VLASTNI == global::lornerex.Welmerio.Reports.bm.FIR_1() && kon.FIR_CIZI == global::lornerex.Welmerio.Reports.bm.FIR_3())
                {
                  // The vlastni test reads FIR_VLASTNI and FIR_CIZI, not the osob and zbozi
                  // fields, so the same record can also add to an osob or zbozi total above.
                  kon_sle_vl = kon_sle_vl + len;
                  kon_days_sle_vl = kon_days_sle_vl + kon.ZKONTROL_DNU;
                }

                //Slede cizi
                if (kon.FIR_VLASTNI == global::lornerex.Welmerio.Reports.bm.FIR_2() && kon.FIR_CIZI == global::lornerex.Welmerio.Reports.bm.FIR_1() ||
                  kon.FIR_VLASTNI == global::lornerex.Welmerio.Reports.bm.FIR_3() && kon.FIR_CIZI == global::lornerex.Welmerio.Reports.bm.FIR_1())
                {
                  // Mirror of the vlastni test with the roles of FIR_VLASTNI and FIR_CIZI swapped.
                  kon_sle_ci = kon_sle_ci + len;
                  kon_days_sle_ci = kon_days_sle_ci + kon.ZKONTROL_DNU;
                }
              }
            }


          }
        }
        // The head block is still selected, so all count and day items go into it; the sum items
        // are computed here from the parts, so with big 2, out 1 and in 4 the KON_OSOB_SUM item
        // shows 7.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OSOB_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big + kon_vlk_osob_out + kon_vlk_osob_in).ToString());


        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_ZBOZI_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_zbozi_big + kon_vlk_zbozi_out + kon_vlk_zbozi_in).ToString());


        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OVL_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_ovl_big + kon_vlk_ovl_out + kon_vlk_ovl_in).ToString());


        // Column sums across the three categories for each FIR_ZEME class.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_BIG_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big + kon_vlk_zbozi_big + kon_vlk_ovl_big).ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_OUT_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_out + kon_vlk_zbozi_out + kon_vlk_ovl_out).ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_IN_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_in + kon_vlk_zbozi_in + kon_vlk_ovl_in).ToString());


        // The grand total adds all nine grid counts, so it equals both the sum of the row sums and
        // the sum of the column sums.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.KON_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big + kon_vlk_osob_out + kon_vlk_osob_in +
          kon_vlk_zbozi_big + kon_vlk_zbozi_out + kon_vlk_zbozi_in +
          kon_vlk_ovl_big + kon_vlk_ovl_out + kon_vlk_ovl_in).ToString());

        // TYP_2 totals, each made up of bbKONTROLARIDICI row counts rather than record counts.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_OSOB(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_sle_osob.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_ZBOZI(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_sle_zbozi.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_VL(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_sle_vl.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_CI(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_sle_ci.ToString());

        // Day values are doubles converted with the current culture, so 2.5 may appear as 2,5
        // where the comma is the decimal sign, and whole numbers appear without decimals.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_osob_big.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_osob_out.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_osob_in.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OSOB_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_days_osob_big + kon_days_osob_out + kon_days_osob_in).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_zbozi_big.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_zbozi_out.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_zbozi_in.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_ZBOZI_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_days_zbozi_big + kon_days_zbozi_out + kon_days_zbozi_in).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_ovl_big.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_ovl_out.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_ovl_in.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OVL_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_days_ovl_big + kon_days_ovl_out + kon_days_ovl_in).ToString());

        // Column and grand sums of days are added in double, the same way as the counts above.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_BIG_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_days_osob_big + kon_days_zbozi_big + kon_days_ovl_big).ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_OUT_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_days_osob_out + kon_days_zbozi_out + kon_days_ovl_out).ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_IN_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_days_osob_in + kon_days_zbozi_in + kon_days_ovl_in).ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.DNU_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_days_osob_big + kon_days_osob_out + kon_days_osob_in +
          kon_days_zbozi_big + kon_days_zbozi_out + kon_days_zbozi_in +
          kon_days_ovl_big + kon_days_ovl_out + kon_days_ovl_in).ToString());

        // TYP_2 day sums, each made up of one ZKONTROL_DNU per matching record.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_DNU_OSOB(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_sle_osob.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_DNU_ZBOZI(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_sle_zbozi.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_DNU_VL(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_sle_vl.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.SLE_DNU_CI(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_days_sle_ci.ToString());

        // Switches the target to the errors block; the fine and error items below and the footer
        // values go into it.
        this.SelectBlock(global::lornerex.Welmerio.Reports.bm.BLOCK_ERRORS());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.PEN_COUNT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_pen.ToString());
        // The fine amount is written with double formatting and the current culture, like the day
        // values.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.PEN_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_pen_sum_a.ToString());

        // Each ERRn row has nine cells, one per grid group, followed by their sum; the row for
        // error slot 1 starts here and the rows for slots 2 to 9 follow the same layout.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_1.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR1_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_1 + kon_vlk_osob_out_err_1 + kon_vlk_osob_in_err_1 +
          kon_vlk_zbozi_big_err_1 + kon_vlk_zbozi_out_err_1 + kon_vlk_zbozi_in_err_1 +
          kon_vlk_ovl_big_err_1 + kon_vlk_ovl_out_err_1 + kon_vlk_ovl_in_err_1).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_2.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR2_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_2 + kon_vlk_osob_out_err_2 + kon_vlk_osob_in_err_2 +
          kon_vlk_zbozi_big_err_2 + kon_vlk_zbozi_out_err_2 + kon_vlk_zbozi_in_err_2 +
          kon_vlk_ovl_big_err_2 + kon_vlk_ovl_out_err_2 + kon_vlk_ovl_in_err_2).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_3.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR3_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_3 + kon_vlk_osob_out_err_3 + kon_vlk_osob_in_err_3 +
          kon_vlk_zbozi_big_err_3 + kon_vlk_zbozi_out_err_3 + kon_vlk_zbozi_in_err_3 +
          kon_vlk_ovl_big_err_3 + kon_vlk_ovl_out_err_3 + kon_vlk_ovl_in_err_3).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_4.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR4_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_4 + kon_vlk_osob_out_err_4 + kon_vlk_osob_in_err_4 +
          kon_vlk_zbozi_big_err_4 + kon_vlk_zbozi_out_err_4 + kon_vlk_zbozi_in_err_4 +
          kon_vlk_ovl_big_err_4 + kon_vlk_ovl_out_err_4 + kon_vlk_ovl_in_err_4).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_5.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR5_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_5 + kon_vlk_osob_out_err_5 + kon_vlk_osob_in_err_5 +
          kon_vlk_zbozi_big_err_5 + kon_vlk_zbozi_out_err_5 + kon_vlk_zbozi_in_err_5 +
          kon_vlk_ovl_big_err_5 + kon_vlk_ovl_out_err_5 + kon_vlk_ovl_in_err_5).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_6.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR6_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_6 + kon_vlk_osob_out_err_6 + kon_vlk_osob_in_err_6 +
          kon_vlk_zbozi_big_err_6 + kon_vlk_zbozi_out_err_6 + kon_vlk_zbozi_in_err_6 +
          kon_vlk_ovl_big_err_6 + kon_vlk_ovl_out_err_6 + kon_vlk_ovl_in_err_6).ToString());

        // Slot 7 is the last one LP adds to; its cells still include the TYP_2 errors merged into
        // the _big groups.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_7.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR7_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_7 + kon_vlk_osob_out_err_7 + kon_vlk_osob_in_err_7 +
          kon_vlk_zbozi_big_err_7 + kon_vlk_zbozi_out_err_7 + kon_vlk_zbozi_in_err_7 +
          kon_vlk_ovl_big_err_7 + kon_vlk_ovl_out_err_7 + kon_vlk_ovl_in_err_7).ToString());

        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_8.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR8_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_8 + kon_vlk_osob_out_err_8 + kon_vlk_osob_in_err_8 +
          kon_vlk_zbozi_big_err_8 + kon_vlk_zbozi_out_err_8 + kon_vlk_zbozi_in_err_8 +
          kon_vlk_ovl_big_err_8 + kon_vlk_ovl_out_err_8 + kon_vlk_ovl_in_err_8).ToString());

        // The slot 9 row closes the errors block, keeping the same nine-cell and sum layout as the
        // earlier rows.
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_OSOB_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_big_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_OSOB_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_out_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_OSOB_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_osob_in_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_ZBOZI_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_big_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_ZBOZI_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_out_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_ZBOZI_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_zbozi_in_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_OVL_BIG(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_big_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_OVL_OUT(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_out_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_OVL_IN(), global::lornerex.Welmerio.Reports.bm.VALUE(), kon_vlk_ovl_in_err_9.ToString());
        this.SetValue(global::lornerex.Welmerio.Reports.bm.ERR9_SUM(), global::lornerex.Welmerio.Reports.bm.VALUE(), (kon_vlk_osob_big_err_9 + kon_vlk_osob_out_err_9 + kon_vlk_osob_in_err_9 +
          kon_vlk_zbozi_big_err_9 + kon_vlk_zbozi_out_err_9 + kon_vlk_zbozi_in_err_9 +
          kon_vlk_ovl_big_err_9 + kon_vlk_ovl_out_err_9 + kon_vlk_ovl_in_err_9).ToString());

        // Footer values are set last, while the errors block is still selected.
        this.FootService();
        // Returning inside the using block still disposes the shared commander.
        return;
      }
    }

    /// <summary>
    /// Copies the stored FOOT_TEXT_1 and FOOT_TEXT_2 parameters into report items of the same
    /// names; XText edits these parameters and the rebuild after a click shows the new text.
    /// </summary>
    private void FootService()
    {
      this.SetValue(global::lornerex.Welmerio.Reports.bm.FOOT_TEXT_1(), global::lornerex.Welmerio.Reports.bm.VALUE(), REPParams.GetParam(global::lornerex.Welmerio.Reports.bm.FOOT_TEXT_1()));
      this.SetValue(global::lornerex.Welmerio.Reports.bm.FOOT_TEXT_2(), global::lornerex.Welmerio.Reports.bm.VALUE(), REPParams.GetParam(global::lornerex.Welmerio.Reports.bm.FOOT_TEXT_2()));
    }

    /// <summary>
    /// Add to err 1,2,3,4,5,6,7 from the object Kontrola
    /// </summary>
    /// <param name="kon"></param>
    /// <param name="err_1"></param>
    /// <param name="err_2"></param>
    /// <param name="err_3"></param>
    /// <param name="err_4"></param>
    /// <param name="err_5"></param>
    /// <param name="err_6"></param>
    /// <param name="err_7"></param>
    private void LP(lornerex.Welmerio.Objects.bbKONTROLA kon, ref int err_1, ref int err_2, ref int err_3, ref int err_4,
      ref int err_5, ref int err_6, ref int err_7)
    {
      // Adds to the caller's counters without resetting them, so the totals grow across all
      // records; with err_1 at 3 and kon.ERR_1 at 2, err_1 becomes 5.
      err_1 = err_1 + kon.ERR_1;
      err_2 = err_2 + kon.ERR_2;
      err_3 = err_3 + kon.ERR_3;
      err_4 = err_4 + kon.ERR_4;
      err_5 = err_5 + kon.ERR_5;
      err_6 = err_6 + kon.ERR_6;
      err_7 = err_7 + kon.ERR_7;
    }

    /// <summary>
    /// Set len to the number of objects in the Kontrola_Ridici
    /// </summary>
    /// <param name="c"></param>
    /// <param name="kon"></param>
    /// <param name="len"></param>
    private void KONTROLA_RIDICI(lornerex.DBII.bbDBCommander c, lornerex.Welmerio.Objects.bbKONTROLA kon, ref int len)
    {
      // Reset first, so a count from the previous TYP_2 record never carries into this one.
      len = 0;

      // Loads the rows for this record through the commander shared by UpdateReport.
      object[] ridici = lornerex.Welmerio.Objects.bbKONTROLARIDICI.Load(c,
        kon.ID_KONTROLA);

      // Counts by enumerating the array; each element is cast to bbKONTROLARIDICI, and an empty
      // array leaves len at 0.
      foreach (lornerex.Welmerio.Objects.bbKONTROLARIDICI kr in ridici)
      {
        len = len + 1;
      }
    }
    #endregion

    #region - Editace Text -

    /// <summary>
    /// Opens the edit dialog prefilled with the current value of the named parameter; only an OK
    /// result stores the edited text, so Cancel keeps the old value, and the using block disposes
    /// the form either way.
    /// </summary>
    public void XText(string name)
    {
      using (lornerex.Libs.Report.frmbbReportEditText fe = new lornerex.Libs.Report.frmbbReportEditText(REPParams.GetParam(name)))
      {
        if (fe.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          REPParams.SetParam(name, fe.TEXT);
        }
      }
    }
    #endregion

    #region - ActiveItemClicked - GetImage -

    /// <summary>
    /// Any click rebuilds the report, whether or not the item was a footer item; it calls
    /// UpdateReport directly, so the checks in MakeReport do not run on this path.
    /// </summary>
    public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
    {

      // The two footer names are tested separately; each opens the editor for its own parameter,
      // and the rebuild below then shows the new text.
      if (item.Name == global::lornerex.Welmerio.Reports.bm.FOOT_TEXT_1())
      {
        this.XText(item.Name);
      }

      if (item.Name == global::lornerex.Welmerio.Reports.bm.FOOT_TEXT_2())
      {
        this.XText(item.Name);
      }

      // Uses the fields stored by the constructor, so the rebuild covers the same stredisko and
      // range as the first build.
      UpdateReport(appInfo, casOd, casDo, idStredisko);

    }

    /// <summary>
    /// Return the picture for the pictures in the report
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public override System.Drawing.Image GetImage(string name)
    {
      // Only the IMG_LOGO name has an image; any other name gets null.
      if (name == global::lornerex.Welmerio.Reports.bm.IMG_LOGO())
      {
        return global::lornerex.Welmerio.Reports.Images.Logo();
      }
      return null;
    }
    #endregion
  }
}
