/*
 * Static helpers shared by report classes. They look up vehicle positions and norm intervals,
 * fetch manual violation messages from AetrManager, and fill footer blocks with the date and
 * version details. Most of the code opens modal dialogs that edit report parameters. The editing
 * helpers take an untyped object and choose a branch by comparing the simple name of its runtime
 * type with strings from a.bm. They then cast with `as` and write to the object's Params, to
 * REPParams or to a database row. Each of them catches every exception and shows a message instead
 * of rethrowing it.
 */
#region USING

using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System.Text;
using static lornerex.Welmerio.Forms.TG_MESSAGE;

#endregion

namespace lornerex.Welmerio.Reports
{
  public partial class rXXX : bbReport
  {
    /// <summary>
    /// Scans the list from the start and returns true at the first element whose Cas and Source
    /// both equal those of p; an empty list gives false, and each call costs time in proportion to
    /// the list's length.
    /// </summary>
    public static bool Exists(bbDigitachPolohaVozidla p, System.Collections.Generic.List<bbDigitachPolohaVozidla> list)
    {
      foreach (bbDigitachPolohaVozidla d in list)
      {
        // A match on Cas alone or on Source alone is not enough; both have to be equal.
        if (d.Cas == p.Cas && d.Source == p.Source) return true;
      }

      return false;
    }

    /// <summary>
    /// Returns the Note of the first interval whose range strictly contains day, so list order
    /// decides between overlapping intervals. Both bounds are exclusive: a day equal to CAS_OD or
    /// CAS_DO matches nothing, and the fallback string is returned.
    /// </summary>
    public static string GetTachoType(System.DateTime day, System.Collections.Generic.List<NormInterval> list)
    {
      foreach (NormInterval d in list)
      {
        if (day > d.CAS_OD && day < d.CAS_DO) return d.Note;
      }

      return a.bm.췎출();
    }

    /// <summary>
    /// Only shows a message when the report's group name equals the compared value; it neither
    /// stops nor changes the report.
    /// </summary>
    public static void TestExpiredGroup(milaBexReport rep)
    {
      if (rep.ReportGroup.GroupName == a.bm.춶춍())
      {
        TG_MESSAGE.Show(a.bm.췟췄(), a.bm.췟춷(), a.bm.췧췸());
      }
    }

    /// <summary>
    /// When fca is false the messages are loaded into fcb. Both paths return the same fcb instance,
    /// and this method never sets fca.
    /// </summary>
    public static lornerex.Welmerio.AetrIII.Core.AetrMessages GetUM()
    {
      if (!fca) return LoadUserMessages();
      return fcb;
    }

    /// <summary>
    /// Appends the manual violation messages whose ID is in a list of five codes to fcb and returns
    /// fcb; it does not clear fcb first.
    /// </summary>
    static lornerex.Welmerio.AetrIII.Core.AetrMessages LoadUserMessages()
    {
      // The order of these codes sets the order of the appended messages, whatever order
      // AetrManager lists them in.
      System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();
      code.Add(a.bm.췧춠());
      code.Add(a.bm.췟췹());
      code.Add(a.bm.췧춱());
      code.Add(a.bm.췧췻());
      code.Add(a.bm.췧췉());

      foreach (string str in code)
      {
        // The manual violation list is fetched again with the current time for every code, five
        // times per call; every message whose ID matches is appended, so repeated IDs give
        // repeated entries.
        foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage m in lornerex.Welmerio.AetrIII.AetrManager.SeznamManualnichPoruseni(System.DateTime.Now))
        {
          if (str == m.ID)
          {
            fcb.Add(m);
          }
        }
      }

      return fcb;
    }

    /// <summary>
    /// Compares runtime types exactly, so a subclass of t does not match; returns the first hit or
    /// null.
    /// </summary>
    public static lornerex.Welmerio.AetrIII.Core.AetrMessage GetUMsgByType(System.Type t)
    {
      foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage m in lornerex.Welmerio.AetrIII.AetrManager.SeznamManualnichPoruseni(System.DateTime.Now))
      {
        if (m.GetType() == t) return m;
      }

      return null;
    }

    /// <summary>
    /// Returns the first message whose ID equals id, or null when none matches.
    /// </summary>
    public static lornerex.Welmerio.AetrIII.Core.AetrMessage GetUMsg(string id)
    {
      foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage m in lornerex.Welmerio.AetrIII.AetrManager.SeznamManualnichPoruseni(System.DateTime.Now))
      {
        if (m.ID == id) return m;
      }

      return null;
    }

    /// <summary>
    /// Matches on ZakonClanekOdstavecPoruseni rather than ID; the first hit wins, else null.
    /// </summary>
    public static lornerex.Welmerio.AetrIII.Core.AetrMessage GetUMsgBySTR(string str)
    {
      foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage m in lornerex.Welmerio.AetrIII.AetrManager.SeznamManualnichPoruseni(System.DateTime.Now))
      {
        if (m.ZakonClanekOdstavecPoruseni == str) return m;
      }

      return null;
    }

    /// <summary>
    /// Builds one text per message in enumeration order and then adds one more fixed entry at the
    /// end, so the result has one item more than msgs; an empty msgs gives a single-item list.
    /// </summary>
    public static System.Collections.Generic.List<string> GetUserMsgListText(lornerex.Welmerio.AetrIII.Core.AetrMessages msgs)
    {
      System.Collections.Generic.List<string> r = new System.Collections.Generic.List<string>();

      foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage msg in msgs)
      {
        r.Add(msg.ZakonClanekOdstavecPoruseni);
      }

      r.Add(a.bm.췟춖());
      return r;
    }

    /// <summary>
    /// Collects the distinct Zakon values in the order they are first seen across all message lists
    /// and joins them with a separator. Example: Zakon values X, Y, X give "X" + separator + "Y";
    /// an empty input gives an empty string.
    /// </summary>
    public static string GetCaptionFromMsgs(System.Collections.Generic.List<lornerex.Welmerio.AetrIII.Core.AetrMessages> lm)
    {
      System.Collections.Generic.List<string> r = new System.Collections.Generic.List<string>();
      // This local named a hides the outer a, which is why the join below reaches a.bm through
      // global::.
      System.Text.StringBuilder a = new System.Text.StringBuilder();

      foreach (lornerex.Welmerio.AetrIII.Core.AetrMessages msgs in lm)
      {
        foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage msg in msgs)
        {
          // List.Contains is a linear search, so the work grows with the square of the number of
          // distinct values.
          if (!r.Contains(msg.Zakon))
          {
            r.Add(msg.Zakon);
          }
        }
      }

      foreach (string s in r)
      {
        // The separator goes only between values, never before the first one.
        if (a.Length == 0) a.Append(s); else a.Append(global::a.bm.췍() + s);
      }

      return a.ToString();
    }

    /// <summary>
    /// Adds the footer block and fills its date field with today's date as a long date string in
    /// the current culture.
    /// </summary>
    public static void FootService(lornerex.Libs.Report.bbReport rep)
    {
      rep.AddBlock(a.bm.춺춣());
      rep.SetValue(a.bm.춺춤(), a.bm.췥(), System.DateTime.Today.ToLongDateString());
    }

    /// <summary>
    /// Adds the same date as the one-argument overload plus the application version and the
    /// database version from info.
    /// </summary>
    public static void FootService(lornerex.Libs.Report.bbReport rep, bbDBAppInfo info)
    {
      rep.AddBlock(a.bm.춺춣());
      rep.SetValue(a.bm.춺춤(), a.bm.췥(), System.DateTime.Today.ToLongDateString());
      rep.SetValue(a.bm.췟췟(), a.bm.췥(), info.Version);
      rep.SetValue(a.bm.췟췑(), a.bm.췥(), info.Database.Version.DatabaseVersion.ToString());
    }


    /// <summary>
    /// After the standard footer, joins the activity names from bbReport.GetGETName, each formatted
    /// by Fmt.TypCinnosti, into one field; no names gives an empty value.
    /// </summary>
    public static void FootServicePD(lornerex.Libs.Report.bbReport rep, bbDBAppInfo info)
    {
      FootService(rep, info);

      // The local StringBuilder a hides the outer a, so a.bm has to be reached through global::.
      System.Text.StringBuilder a = new System.Text.StringBuilder();

      foreach (string s in bbReport.GetGETName())
      {
        if (a.Length == 0) a.Append(Fmt.TypCinnosti(s)); else a.Append(global::a.bm.췟춎() + Fmt.TypCinnosti(s));
      }

      rep.SetValue(global::a.bm.췟췌(), global::a.bm.췥(), a.ToString());
    }

    /// <summary>
    /// Same as the overload above, without the version fields.
    /// </summary>
    public static void FootServicePD(lornerex.Libs.Report.bbReport rep)
    {
      FootService(rep);

      System.Text.StringBuilder a = new System.Text.StringBuilder();

      foreach (string s in bbReport.GetGETName())
      {
        if (a.Length == 0) a.Append(Fmt.TypCinnosti(s)); else a.Append(global::a.bm.췟춎() + Fmt.TypCinnosti(s));
      }

      rep.SetValue(global::a.bm.췟췌(), global::a.bm.췥(), a.ToString());
    }

    /// <summary>
    /// Finds an odometer reading from the vehicle's imports and asks the user whether to use it; if
    /// they decline, or if there are no imports, the value is typed in by hand through
    /// XTextToDouble.
    /// </summary>
    public static void OdoService(bbKONTROLAVOZIDLA car, bbDataIVVozidlo datacar)
    {
      // The 1900 start date lets the first tachometer item of any real import pass the comparison
      // below.
      System.DateTime lasttimespan = new System.DateTime(1900, 1, 1);
      double lastodo = 0;

      if (datacar.VycteniVozidel.Count > 0)
      {
        foreach (bbDigitachImportII vycteni in datacar.VycteniVozidel)
        {
          foreach (bbDigitachTachometrItem item in vycteni.Tachometr.Items)
          {
            // lasttimespan keeps only the date, so any later item on the same day also passes. The
            // reading kept is that of the last such item in enumeration order. Example: 10:00
            // reads 100 and a following 08:00 item on the same day reads 90; 90 is kept.
            if (item.Cas > lasttimespan)
            {
              lastodo = item.StavTachometru;
              lasttimespan = item.Cas.Date;
            }
          }

          // Caps the date at the end of this import's data range, and the capped date is carried
          // into the comparisons of the next import.
          if (lasttimespan > vycteni.DataRange.CAS_DO) lasttimespan = vycteni.DataRange.CAS_DO;
        }

        // The prompt shows the found reading and its date; only the UI1 answer stores lastodo
        // directly.
        if (TG_MESSAGE.Show(a.bm.췟춚(), 
          a.bm.췟츄() + lastodo.ToString() + a.bm.췟췢() + lasttimespan.ToString() + a.bm.췟췶(), 
          a.bm.춫췌(), a.bm.춫춚()) == TG_MESSAGE_RESULT.UI1)
        {
          car.Params.SetDouble(a.bm.췥췬(), lastodo);
        }
        else
        {
          XTextToDouble(car, a.bm.췥췬());
        }
      }
      else
      {
        XTextToDouble(car, a.bm.췥췬());
      }
    }

    /// <summary>
    /// Shows the report configuration dialog for one table. Only Cancel sets noupdate to true; OK
    /// and any other result leave it as the caller passed it in. The using block disposes the form.
    /// </summary>
    public static void XSet(string tabname, ref bool noupdate)
    {
      using (frmReportConfig a = new frmReportConfig(tabname))
      {
        System.Windows.Forms.DialogResult dr = a.ShowDialog();

        if (dr == System.Windows.Forms.DialogResult.Cancel)
        {
          noupdate = true;
          a.Close();
        }

        if (dr == System.Windows.Forms.DialogResult.OK)
        {
          a.Close();
        }
      }
    }

    /// <summary>
    /// Same as the single-table overload, but the dialog is built from several table names.
    /// </summary>
    public static void XSet(string[] tabnames, ref bool noupdate)
    {
      using (frmReportConfig a = new frmReportConfig(tabnames))
      {
        System.Windows.Forms.DialogResult dr = a.ShowDialog();

        if (dr == System.Windows.Forms.DialogResult.Cancel)
        {
          noupdate = true;
          a.Close();
        }

        if (dr == System.Windows.Forms.DialogResult.OK)
        {
          a.Close();
        }
      }
    }

    /// <summary>
    /// Same pattern, with application info passed to the dialog together with several table names.
    /// </summary>
    public static void XSet(bbDBAppInfo info, string[] tabnames, ref bool noupdate)
    {
      using (frmReportConfig a = new frmReportConfig(info, tabnames))
      {
        System.Windows.Forms.DialogResult dr = a.ShowDialog();

        if (dr == System.Windows.Forms.DialogResult.Cancel)
        {
          noupdate = true;
          a.Close();
        }

        if (dr == System.Windows.Forms.DialogResult.OK)
        {
          a.Close();
        }
      }
    }

    /// <summary>
    /// Same pattern with application info and a single table name.
    /// </summary>
    public static void XSet(bbDBAppInfo info, string tabname, ref bool noupdate)
    {
      using (frmReportConfig a = new frmReportConfig(info, tabname))
      {
        System.Windows.Forms.DialogResult dr = a.ShowDialog();

        if (dr == System.Windows.Forms.DialogResult.Cancel)
        {
          noupdate = true;
          a.Close();
        }

        if (dr == System.Windows.Forms.DialogResult.OK)
        {
          a.Close();
        }
      }
    }

    /// <summary>
    /// Sets noupdate to true before the help dialog opens, whatever the user then chooses.
    /// </summary>
    public static void XHelp(string code, ref bool noupdate)
    {
      noupdate = true;
      using (frmReportHelp a = new frmReportHelp(code))
      {
        if (a.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          a.Close();
        }
      }
    }

    /// <summary>
    /// Same as the code overload, but it passes raw text and the onlytext flag to the help form;
    /// noupdate is again always set to true.
    /// </summary>
    public static void XHelp(string text, bool onlytext, ref bool noupdate)
    {
      noupdate = true;
      using (frmReportHelp a = new frmReportHelp(text, onlytext))
      {
        if (a.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          a.Close();
        }
      }
    }

    
    /// <summary>
    /// Opens a text editor for one named parameter and saves the text only on OK. The branch is
    /// chosen by the type's simple name, so a same-named type from another namespace would also
    /// match. A null o throws inside try and ends in the error message.
    /// </summary>
    public static void XText(object o, string item)
    {
      try
      {
        string typeName = o.GetType().Name;
        if (typeName == a.bm.췟춼())
        {
          using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLARIDICI).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              (o as bbKONTROLARIDICI).Params.SetString(item, form.TEXT);
            }
          }
        }
        else if (typeName == a.bm.췟췸())
        {
          using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLA).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              (o as bbKONTROLA).Params.SetString(item, form.TEXT);
            }
          }
        }
        else if (typeName == a.bm.췟춥())
        {
          using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLAVOZIDLA).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              (o as bbKONTROLAVOZIDLA).Params.SetString(item, form.TEXT);
            }
          }
        }
        else if (typeName == a.bm.췟췿())
        {
          // This branch reads and writes the shared REPParams instead of anything held by o.
          using (frmbbReportEditText form = new frmbbReportEditText(REPParams.GetParam(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              REPParams.SetParam(item, form.TEXT);
            }
          }
        }
        else
        {
          // For any type without a branch, the type name is shown and nothing is changed.
          TG_MESSAGE.Show(a.bm.춫춐(), a.bm.췟춟() + o.GetType().Name, a.bm.췧췸());
        }
      }
      catch
      {
        TG_MESSAGE.Show(a.bm.췟췞(), a.bm.췟췯(), a.bm.췧췸());
      }
    }

    /// <summary>
    /// Like XText, but the edited text goes to a database parameter row rather than the in-memory
    /// Params. change is set to true first, so it stays true even when the user cancels or an
    /// exception is caught. bbKONTROLA and REPParams have no branch here and end in the
    /// unknown-type message.
    /// </summary>
    public static void XTextDB(bbDBAppInfo info, object o, string item, ref bool change)
    {
      try
      {
        change = true;
        string typeName = o.GetType().Name;
        if (typeName == a.bm.췟춼())
        {
          using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLARIDICI).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              // The commander lives only for this one save and is disposed right after SetParam.
              using (lornerex.DBII.bbDBCommander dbcomm = info.Database.CreateCommander())
              {
                bbKONTROLARIDICI_PAR par = new bbKONTROLARIDICI_PAR();
                par.ID_KONTROLARIDICI = (o as bbKONTROLARIDICI).ID_KONTROLARIDICI;
                par.HOD_ZNAKY = form.TEXT;
                par.KOD = item;
                bbKONTROLARIDICI_PAR.SetParam(dbcomm, par);
              }
            }
          }
        }
        else if (typeName == a.bm.췟춥())
        {
          using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLAVOZIDLA).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              using (lornerex.DBII.bbDBCommander dbcomm = info.Database.CreateCommander())
              {
                bbKONTROLAVOZIDLA_PAR par = new bbKONTROLAVOZIDLA_PAR();
                par.ID_KONTROLAVOZIDLA = (o as bbKONTROLAVOZIDLA).ID_KONTROLAVOZIDLA;
                par.HOD_ZNAKY = form.TEXT;
                par.KOD = item;
                bbKONTROLAVOZIDLA_PAR.SetParam(dbcomm, par);
              }
            }
          }
        }
        else if (typeName == a.bm.췟출())
        {
          using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLAUZIVATEL).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              using (lornerex.DBII.bbDBCommander dbcomm = info.Database.CreateCommander())
              {
                bbKONTROLAUZIVATEL_PAR par = new bbKONTROLAUZIVATEL_PAR();
                par.ID_KONTROLAUZIVATEL = (o as bbKONTROLAUZIVATEL).ID_KONTROLAUZIVATEL;
                par.HOD_ZNAKY = form.TEXT;
                par.KOD = item;
                bbKONTROLAUZIVATEL_PAR.SetParam(dbcomm, par);
              }
            }
          }
        }
        else
        {
          TG_MESSAGE.Show(a.bm.춫춐(), a.bm.췟춟() + o.GetType().Name, a.bm.췧췸());
        }
      }
      catch
      {
        TG_MESSAGE.Show(a.bm.췟췞(), a.bm.췟췯(), a.bm.췧췸());
      }
    }

    /// <summary>
    /// Edits a parameter as a number: the text is parsed with Fmt.StringToDouble and stored only
    /// when it is zero or more. Example: typing -5 gives a = -5, so a message is shown and the
    /// stored value stays as it was.
    /// </summary>
    public static void XTextToDouble(object o, string item)
    {
      // This local double a hides the outer a, so the strings from a.bm are reached through
      // global::.
      double a = 0;
      try
      {
        string typeName = o.GetType().Name;
        if (typeName == global::a.bm.췟춼())
        {
          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), (o as bbKONTROLARIDICI).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              a = Fmt.StringToDouble(form.TEXT);
              if (a >= 0)
              {
                (o as bbKONTROLARIDICI).Params.SetDouble(item, a);
              }
              else
              {
                StringBuilder msg = new StringBuilder(global::a.bm.췟춨() + form.TEXT + global::a.bm.췟츀());

                msg.AppendLine(global::a.bm.췟췠());
                TG_MESSAGE.Show(global::a.bm.췟췞(), msg.ToString(), global::a.bm.췧췸());
              }
            }
          }
        }
        else if (typeName == global::a.bm.췟췸())
        {
          // This branch stores the typed text with SetString, without parsing it and without the
          // negative check.
          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), (o as bbKONTROLA).Params.GetDouble(item).ToString()))
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              (o as bbKONTROLA).Params.SetString(item, form.TEXT);
            }
        }
        else if (typeName == global::a.bm.췟춥())
        {
          string dodo;

          // A stored zero is shown as an empty box, so the user starts with no text rather than a
          // 0.
          if ((o as bbKONTROLAVOZIDLA).Params.GetDouble(item) == 0) { dodo = string.Empty; } else { dodo = (o as bbKONTROLAVOZIDLA).Params.GetDouble(item).ToString(); }

          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), dodo))
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

              // An empty entry, or the one fixed string, both store 0 without parsing.
              if (form.TEXT == string.Empty || form.TEXT == global::a.bm.췖췽())
              {
                (o as bbKONTROLAVOZIDLA).Params.SetDouble(item, 0);
              }
              else
              {
                a = Fmt.StringToDouble(form.TEXT);
                if (a >= 0)
                {
                  (o as bbKONTROLAVOZIDLA).Params.SetDouble(item, a);
                }
                else
                {
                  StringBuilder msg = new StringBuilder(global::a.bm.췟춨() + form.TEXT + global::a.bm.췟츀());
                  msg.AppendLine(global::a.bm.췟췠());
                  TG_MESSAGE.Show(global::a.bm.췟췞(), msg.ToString(), global::a.bm.췧췸());
                }
              }
            }
        }
        else if (typeName == global::a.bm.췟췿())
        {
          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), REPParams.GetParam(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              REPParams.SetParam(item, form.TEXT);
            }
          }
        }
        else
        {
          TG_MESSAGE.Show(global::a.bm.춫춐(), global::a.bm.췟춟() + o.GetType().Name, global::a.bm.췧췸());
        }
      }
      catch
      {
        TG_MESSAGE.Show(global::a.bm.췟췞(), global::a.bm.췟췯(), global::a.bm.췧췸());
      }
    }

    /// <summary>
    /// Numeric editing in which only the vehicle branch writes to the database and sets change. The
    /// other branches only update in-memory Params or REPParams, and change is left untouched.
    /// </summary>
    public static void XTextToDoubleDB(bbDBAppInfo info, object o, string item, ref bool change)
    {
      double a = 0;
      try
      {
        string typeName = o.GetType().Name;
        if (typeName == global::a.bm.췟춼())
        {
          // This branch and the next store the raw text without parsing it.
          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), (o as bbKONTROLARIDICI).Params.GetString(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              (o as bbKONTROLARIDICI).Params.SetString(item, form.TEXT);
            }
          }
        }
        else if (typeName == global::a.bm.췟췸())
        {
          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), (o as bbKONTROLA).Params.GetDouble(item).ToString()))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              (o as bbKONTROLA).Params.SetString(item, form.TEXT);
            }
          }
        }
        else if (typeName == global::a.bm.췟춥())
        {
          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), (o as bbKONTROLAVOZIDLA).Params.GetString(item).ToString()))
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              a = Fmt.StringToDouble(form.TEXT);
              // Only zero is rejected here; a negative value passes and is written. Example: "0"
              // shows the message, "-3" saves -3 and sets change.
              if (a != 0)
              {
                change = true;
                using (lornerex.DBII.bbDBCommander dbcomm = info.Database.CreateCommander())
                {
                  bbKONTROLAVOZIDLA_PAR par = new bbKONTROLAVOZIDLA_PAR();
                  par.ID_KONTROLAVOZIDLA = (o as bbKONTROLAVOZIDLA).ID_KONTROLAVOZIDLA;
                  par.HOD_CISLO = a;
                  par.KOD = item;
                  bbKONTROLAVOZIDLA_PAR.SetParam(dbcomm, par);
                }
              }
              else
              {
                StringBuilder msg = new StringBuilder(global::a.bm.췟춨() + form.TEXT + global::a.bm.췟츀());
                msg.AppendLine(global::a.bm.췟췠());
                TG_MESSAGE.Show(global::a.bm.췟췞(), msg.ToString(), global::a.bm.췧췸());
              }
            }
        }
        else if (typeName == global::a.bm.췟췿())
        {
          // Same as in XTextToDouble: the shared REPParams is edited and o is used only to choose
          // the branch.
          using (frmbbReportEditText form = new frmbbReportEditText(global::a.bm.췟췁(), REPParams.GetParam(item)))
          {
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              REPParams.SetParam(item, form.TEXT);
            }
          }
        }
        else
        {
          TG_MESSAGE.Show(global::a.bm.춫춐(), global::a.bm.췟춟() + o.GetType().Name, global::a.bm.췧췸());
        }
      }
      catch
      {
        TG_MESSAGE.Show(global::a.bm.췟췞(), global::a.bm.췟췯(), global::a.bm.췧췸());
      }
    }

    /// <summary>
    /// Opens the text editor seeded with data when the stored value is empty, and with the stored
    /// value otherwise; on OK the result replaces the parameter, on cancel nothing changes.
    /// </summary>
    public static void XTextPreFill(object o, string item, string data)
    {
      try
      {
        string typeName = o.GetType().Name;
        if (typeName == a.bm.췟춼())
        {
          // Only an exactly empty string counts as empty; whitespace-only text keeps the stored
          // value as the seed.
          if ((o as bbKONTROLARIDICI).Params.GetString(item) == string.Empty)
          {
            using (frmbbReportEditText form = new frmbbReportEditText(data))
            {
              if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                (o as bbKONTROLARIDICI).Params.SetString(item, form.TEXT);
              }
            }
          }
          else
          {
            using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLARIDICI).Params.GetString(item)))
            {
              if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                (o as bbKONTROLARIDICI).Params.SetString(item, form.TEXT);
              }
            }
          }
        }
        else if (typeName == a.bm.췟췸())
        {
          if ((o as bbKONTROLA).Params.GetString(item) == string.Empty)
          {
            using (frmbbReportEditText form = new frmbbReportEditText(data))
            {
              if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                (o as bbKONTROLA).Params.SetString(item, form.TEXT);
              }
            }
          }
          else
          {
            using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLA).Params.GetString(item)))
            {
              if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                (o as bbKONTROLA).Params.SetString(item, form.TEXT);
              }
            }
          }
        }
        else if (typeName == a.bm.췟춥())
        {
          if ((o as bbKONTROLAVOZIDLA).Params.GetString(item) == string.Empty)
          {
            using (frmbbReportEditText form = new frmbbReportEditText(data))
            {
              if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                (o as bbKONTROLAVOZIDLA).Params.SetString(item, form.TEXT);
              }
            }
          }
          else
          {
            using (frmbbReportEditText form = new frmbbReportEditText((o as bbKONTROLAVOZIDLA).Params.GetString(item)))
            {
              if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                (o as bbKONTROLAVOZIDLA).Params.SetString(item, form.TEXT);
              }
            }
          }
        }
        else
        {
          TG_MESSAGE.Show(a.bm.춫춐(), a.bm.췟춟() + o.GetType().Name, a.bm.췧췸());
        }
      }
      catch
      {
        TG_MESSAGE.Show(a.bm.췟췞(), a.bm.췟췯(), a.bm.췧췸());
      }
    }


    /// <summary>
    /// Toggles a flag parameter without a dialog. A value equal to the marker string becomes empty,
    /// and any other value, including other non-empty text, becomes the marker.
    /// </summary>
    public static void XCheck(object o, string item)
    {
      try
      {
        string typeName = o.GetType().Name;
        if (typeName == a.bm.췟췸())
        {
          if ((o as bbKONTROLA).Params.GetString(item) == a.bm.춐())
          {
            (o as bbKONTROLA).Params.SetString(item, string.Empty);
          }
          else
          {
            (o as bbKONTROLA).Params.SetString(item, a.bm.춐());
          }
        }
        else if (typeName == a.bm.췟춼())
        {
          if ((o as bbKONTROLARIDICI).Params.GetString(item) == a.bm.춐())
          {
            (o as bbKONTROLARIDICI).Params.SetString(item, string.Empty);
          }
          else
          {
            (o as bbKONTROLARIDICI).Params.SetString(item, a.bm.춐());
          }
        }
        else if (typeName == a.bm.췟춥())
        {
          if ((o as bbKONTROLAVOZIDLA).Params.GetString(item) == a.bm.춐())
          {
            (o as bbKONTROLAVOZIDLA).Params.SetString(item, string.Empty);
          }
          else
          {
            (o as bbKONTROLAVOZIDLA).Params.SetString(item, a.bm.춐());
          }
        }
        else if (typeName == a.bm.췟췿())
        {
          // The same toggle is applied to the shared REPParams, independent of o.
          if (REPParams.GetParam(item) == a.bm.춐())
          {
            REPParams.SetParam(item, string.Empty);
          }
          else
          {
            REPParams.SetParam(item, a.bm.춐());
          }
        }
        else
        {
          TG_MESSAGE.Show(a.bm.춫춐(), a.bm.췟춟() + o.GetType().Name, a.bm.췧췸());
        }
      }
      catch
      {
        TG_MESSAGE.Show(a.bm.췟췞(), a.bm.췟췯(), a.bm.췧췸());
      }
    }

    /// <summary>
    /// Opens the numeric dialog with the current value, the step increment and the item name, and
    /// on OK stores the form's TIMESPAN as a double. Only bbKONTROLARIDICI is handled; every other
    /// type gets the unknown-type message.
    /// </summary>
    public static void XNum(object o, string item, int increment)
    {
      try
      {
        if (o.GetType().Name == a.bm.췟춼())
        {
          using (frmReportNumeric nf = new frmReportNumeric((o as bbKONTROLARIDICI).Params.GetDouble(item), increment, item))
          {
            if (nf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              (o as bbKONTROLARIDICI).Params.SetDouble(item, nf.TIMESPAN);
            }
          }
        }
        else
        {
          TG_MESSAGE.Show(a.bm.춫춐(), a.bm.췟춟() + o.GetType().Name, a.bm.췧췸());
        }
      }
      catch
      {
        TG_MESSAGE.Show(a.bm.췟췞(), a.bm.췟췯(), a.bm.췧췸());
      }
    }
  }
}
