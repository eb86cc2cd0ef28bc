/*
 * Lets a user edit single report parameters through modal dialogs, then stores the chosen value
 * either in the parameter collection the object holds or, in the DB variants, in a parameter
 * record written through a database commander and keyed by the object's id and the parameter code.
 * Each method switches on the exact runtime type name of the object passed in and opens a numeric,
 * date or combo form, prefilling it with the object's current value where one is read. It writes
 * back only when the dialog returns OK. An unknown type name shows an unknown-object message, and
 * an exception inside a method's try block is turned into a generic critical message instead of
 * reaching the caller. XLang builds its list of choices and hands it to the list overload of
 * XCombo, while XTimeZone builds its own list of labels and maps the picked label back to a zone
 * id through __Switch.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Basis of bbReports
    /// </summary>
    public partial class rXXX : bbReport
    {
        #region REPORT PARAM SETTING

        #region INT and double (SHORT SETUP)

        /// <summary>
        /// Show welmerio_mini numeric control as dialog for children of OBJEKT which are stored in DB
        /// CHANGE value of RID (ItemName) if userclicked OK 
        /// Visualsetting FIX implicit
        /// </summary>
        /// <param name="info"></param>
        /// <param name="change">Paramater will be changed if userclicked OK</param>
        public static void XNumDB(bbDBAppInfo info, Object o, string item, double increment, ref bool change)
        {
            // Any exception in this block, including a NullReferenceException from o.GetType()
            // when o is null or a failure inside SetParam, is caught below and only shown as the
            // critical message.
            try
            {
                // The flag is set before the switch, so it is true on every path that gets past
                // this line: OK, Cancel and unknown types alike.
                change = true;

                // The match uses GetType().Name, so only objects whose runtime class has exactly
                // one of these names are handled; a derived class with a different name falls to
                // the default branch.
                switch (o.GetType().Name)
                {
                    // The dialog opens with the value currently stored under item in the object's
                    // Params, and increment is the step passed to the numeric form.
                    case "bbKONTROLA":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLA)o).Params.GetDouble(item), increment, item))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                // The commander is disposed when the block ends, so each OK writes
                                // exactly one SetParam call through a fresh commander.
                                using (var trans = info.Database.CreateCommander())
                                {
                                    // A new parameter record is built from the object's id and the
                                    // item code, and the value the dialog returns in TIMESPAN goes
                                    // into HOD_CISLO. Only the database record is written; the
                                    // object's Params collection is not touched here.
                                    var op = new bbKONTROLA_PAR();
                                    op.ID_KONTROLA = ((bbKONTROLA)o).ID_KONTROLA;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLA_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;

                    // Same flow as the bbKONTROLA branch, with the id taken from ID_KONTROLARIDICI
                    // and written through bbKONTROLARIDICI_PAR.
                    case "bbKONTROLARIDICI":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLARIDICI)o).Params.GetDouble(item), increment, item))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                using (var trans = info.Database.CreateCommander())
                                {
                                    var op = new bbKONTROLARIDICI_PAR();
                                    op.ID_KONTROLARIDICI = ((bbKONTROLARIDICI)o).ID_KONTROLARIDICI;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLARIDICI_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;

                    // Same flow again, keyed by ID_KONTROLAVOZIDLA and written through
                    // bbKONTROLAVOZIDLA_PAR.
                    case "bbKONTROLAVOZIDLA":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLAVOZIDLA)o).Params.GetDouble(item), increment, item))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                using (var trans = info.Database.CreateCommander())
                                {
                                    var op = new bbKONTROLAVOZIDLA_PAR();
                                    op.ID_KONTROLAVOZIDLA = ((bbKONTROLAVOZIDLA)o).ID_KONTROLAVOZIDLA;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLAVOZIDLA_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;

                    // Same flow, keyed by ID_KONTROLAUZIVATEL. This is one of the types this
                    // method handles that XDate does not.
                    case "bbKONTROLAUZIVATEL":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLAUZIVATEL)o).Params.GetDouble(item), increment, item))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                using (var trans = info.Database.CreateCommander())
                                {
                                    var op = new bbKONTROLAUZIVATEL_PAR();
                                    op.ID_KONTROLAUZIVATEL = ((bbKONTROLAUZIVATEL)o).ID_KONTROLAUZIVATEL;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLAUZIVATEL_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;


                    // The runtime type name is appended to the message text so the user can see
                    // which class was not recognised.
                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                // The bare catch discards the exception, so the caller learns of a failure only
                // through this message; the change flag has already been set to true by then.
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }



        /// <summary>
        /// Show welmerio_mini numeric control as dialog for children of OBJEKT which are stored in DB
        /// CHANGE value of RID (ItemName) if userclicked OK 
        /// Visualsetting with custom CAPTION
        /// </summary>
        /// <param name="info"></param>
        /// <param name="change">Paramater will be changed if userclicked OK</param>
        public static void XNumDB(bbDBAppInfo info, Object o, string item, double increment, string caption, ref bool change)
        {
            try
            {
                // This overload matches the one above step for step. The only difference is that
                // caption is passed to frmReportNumeric as a fourth argument.
                change = true;

                // The same four type names are handled as in the overload without a caption, so a
                // type added to one overload has to be added to the other as well.
                switch (o.GetType().Name)
                {
                    case "bbKONTROLA":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLA)o).Params.GetDouble(item), increment, item, caption))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                using (var trans = info.Database.CreateCommander())
                                {
                                    var op = new bbKONTROLA_PAR();
                                    op.ID_KONTROLA = ((bbKONTROLA)o).ID_KONTROLA;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLA_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;

                    case "bbKONTROLARIDICI":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLARIDICI)o).Params.GetDouble(item), increment, item, caption))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                using (var trans = info.Database.CreateCommander())
                                {
                                    var op = new bbKONTROLARIDICI_PAR();
                                    op.ID_KONTROLARIDICI = ((bbKONTROLARIDICI)o).ID_KONTROLARIDICI;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLARIDICI_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;

                    case "bbKONTROLAVOZIDLA":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLAVOZIDLA)o).Params.GetDouble(item), increment, item, caption))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                using (var trans = info.Database.CreateCommander())
                                {
                                    var op = new bbKONTROLAVOZIDLA_PAR();
                                    op.ID_KONTROLAVOZIDLA = ((bbKONTROLAVOZIDLA)o).ID_KONTROLAVOZIDLA;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLAVOZIDLA_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;

                    case "bbKONTROLAUZIVATEL":
                        using (frmReportNumeric f = new frmReportNumeric(((bbKONTROLAUZIVATEL)o).Params.GetDouble(item), increment, item, caption))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                using (var trans = info.Database.CreateCommander())
                                {
                                    var op = new bbKONTROLAUZIVATEL_PAR();
                                    op.ID_KONTROLAUZIVATEL = ((bbKONTROLAUZIVATEL)o).ID_KONTROLAUZIVATEL;
                                    op.HOD_CISLO = f.TIMESPAN;
                                    op.KOD = item;
                                    bbKONTROLAUZIVATEL_PAR.SetParam(trans, op);
                                }
                            }
                        }
                        break;


                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }

        #endregion

        #region DateTime

        /// <summary>
        /// Edits a date parameter in memory only: the chosen date goes into the object's Params
        /// through SetDateTime, and nothing is written to the database. It handles three entity
        /// types plus the report itself, and it does not handle bbKONTROLAUZIVATEL.
        /// </summary>
        public static void XDate(Object o, string item)
        {
            try
            {
                switch (o.GetType().Name)
                {
                    case "bbKONTROLA":
                        // The form opens with the date currently stored under item, and f.date is
                        // read back only after OK.
                        using (frmReportDate f = new frmReportDate(((bbKONTROLA)o).Params.GetDateTime(item)))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLA)o).Params.SetDateTime(item, f.date);
                            }
                        }
                        break;
                    case "bbKONTROLARIDICI":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLARIDICI)o).Params.GetDateTime(item)))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLARIDICI)o).Params.SetDateTime(item, f.date);
                            }
                        }
                        break;
                    case "bbKONTROLAVOZIDLA":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLAVOZIDLA)o).Params.GetDateTime(item)))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLAVOZIDLA)o).Params.SetDateTime(item, f.date);
                            }
                        }
                        break;
                    // This branch matches only an object whose runtime type is named exactly
                    // bbReport. It does not cast o; it reads and writes the REPParams collection
                    // instead of any parameters held by o.
                    case "bbReport":
                        using (frmReportDate f = new frmReportDate(REPParams.GetDateTime(item)))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                REPParams.SetDateTime(item, f.date);
                            }
                        }
                        break;

                    // Types not listed here, bbKONTROLAUZIVATEL included, end here and show the
                    // unknown-object message.
                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                // Any exception from the form or from the parameter accessors is replaced by the
                // generic critical message.
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }

        /// <summary>
        /// Items are captioned.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="item"></param>
        /// <param name="type"></param>
        public static void XDate(Object o, string item, string type)
        {
            try
            {
                // This overload matches the XDate above except that type is passed to each
                // frmReportDate constructor as a second argument, so both methods must change
                // together.
                switch (o.GetType().Name)
                {
                    case "bbKONTROLA":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLA)o).Params.GetDateTime(item), type))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLA)o).Params.SetDateTime(item, f.date);
                            }
                        }
                        break;
                    case "bbKONTROLARIDICI":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLARIDICI)o).Params.GetDateTime(item), type))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLARIDICI)o).Params.SetDateTime(item, f.date);
                            }
                        }
                        break;
                    case "bbKONTROLAVOZIDLA":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLAVOZIDLA)o).Params.GetDateTime(item), type))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLAVOZIDLA)o).Params.SetDateTime(item, f.date);
                            }
                        }
                        break;
                    // As in the overload above, the report case reads and writes REPParams rather
                    // than anything held by o.
                    case "bbReport":
                        using (frmReportDate f = new frmReportDate(REPParams.GetDateTime(item), type))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                REPParams.SetDateTime(item, f.date);
                            }
                        }
                        break;

                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }

        /// <summary>
        /// Database counterpart of XDate. It prefills the dialog from the object's in-memory
        /// Params, but on OK it writes the date only as a parameter record through a commander. It
        /// handles bbKONTROLAVOZIDLA, bbKONTROLA and bbKONTROLAUZIVATEL; bbKONTROLARIDICI and
        /// bbReport fall to the default message.
        /// </summary>
        public static void XDateDB(bbDBAppInfo info, Object o, string name, ref bool objchange)
        {
            try
            {
                // Set on entry like the flag in XNumDB, so it is true even when the dialog is
                // cancelled or the type is unknown.
                objchange = true;

                switch (o.GetType().Name)
                {
                    case "bbKONTROLAVOZIDLA":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLAVOZIDLA)o).Params.GetDateTime(name)))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                // The record carries id, code and HOD_DATUM. It is filled in full
                                // before the commander is opened, so the commander is held only
                                // for the single SetParam call.
                                var param = new bbKONTROLAVOZIDLA_PAR();
                                param.ID_KONTROLAVOZIDLA = ((bbKONTROLAVOZIDLA)o).ID_KONTROLAVOZIDLA;
                                param.KOD = name;
                                param.HOD_DATUM = f.date;
                                using (var trans = info.Database.CreateCommander())
                                {
                                    bbKONTROLAVOZIDLA_PAR.SetParam(trans, param);
                                }
                            }
                        }
                        break;
                    case "bbKONTROLA":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLA)o).Params.GetDateTime(name)))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                var param = new bbKONTROLA_PAR();
                                param.ID_KONTROLA = ((bbKONTROLA)o).ID_KONTROLA;
                                param.KOD = name;
                                param.HOD_DATUM = f.date;
                                using (var trans = info.Database.CreateCommander())
                                {
                                    bbKONTROLA_PAR.SetParam(trans, param);
                                }
                            }
                        }
                        break;
                    // The same steps for bbKONTROLAUZIVATEL, keyed by ID_KONTROLAUZIVATEL.
                    case "bbKONTROLAUZIVATEL":
                        using (frmReportDate f = new frmReportDate(((bbKONTROLAUZIVATEL)o).Params.GetDateTime(name)))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                var param = new bbKONTROLAUZIVATEL_PAR();
                                param.ID_KONTROLAUZIVATEL = ((bbKONTROLAUZIVATEL)o).ID_KONTROLAUZIVATEL;
                                param.KOD = name;
                                param.HOD_DATUM = f.date;
                                using (var trans = info.Database.CreateCommander())
                                {
                                    bbKONTROLAUZIVATEL_PAR.SetParam(trans, param);
                                }
                            }
                        }
                        break;


                    // Types not listed, bbKONTROLARIDICI included, show the unknown-object message
                    // and write nothing, although objchange is already true.
                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }


        /// <summary>
        /// Clears a date parameter in memory by storing DateTime.MinValue under name, with no
        /// dialog and no database access. DateTime.MinValue is the value this code uses to mean "no
        /// date". It covers the same three entity types plus the report as XDate.
        /// </summary>
        public static void XDateClear(Object o, string name)
        {
            try
            {
                switch (o.GetType().Name)
                {
                    case "bbKONTROLA":
                        ((bbKONTROLA)o).Params.SetDateTime(name, DateTime.MinValue);
                        break;
                    case "bbKONTROLARIDICI":
                        ((bbKONTROLARIDICI)o).Params.SetDateTime(name, DateTime.MinValue);
                        break;
                    case "bbKONTROLAVOZIDLA":
                        ((bbKONTROLAVOZIDLA)o).Params.SetDateTime(name, DateTime.MinValue);
                        break;
                    // As in XDate, the report case writes to REPParams rather than to anything
                    // held by o.
                    case "bbReport":
                        REPParams.SetDateTime(name, DateTime.MinValue);
                        break;

                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }


        /// <summary>
        /// Database counterpart of XDateClear. It writes a parameter record with HOD_DATUM set to
        /// DateTime.MinValue for the given code, and it does so for bbKONTROLAVOZIDLA and
        /// bbKONTROLAUZIVATEL only; every other type gets the unknown-object message.
        /// </summary>
        public static void XDateDBClear(bbDBAppInfo info, Object o, string name, ref bool objchange)
        {
            try
            {
                // The flag is set before the switch, so it is true for the default branch as well.
                objchange = true;

                switch (o.GetType().Name)
                {
                    case "bbKONTROLAVOZIDLA":
                        // The record variables are named param and param2 because all switch
                        // sections share one scope in C#, so the same name cannot be declared in
                        // two cases.
                        var param = new bbKONTROLAVOZIDLA_PAR();
                        param.ID_KONTROLAVOZIDLA = ((bbKONTROLAVOZIDLA)o).ID_KONTROLAVOZIDLA;
                        param.KOD = name;
                        param.HOD_DATUM = DateTime.MinValue;
                        // A commander is opened per branch and disposed right after SetParam.
                        using (var trans = info.Database.CreateCommander())
                        {
                            bbKONTROLAVOZIDLA_PAR.SetParam(trans, param);
                        }

                        break;
                    case "bbKONTROLAUZIVATEL":
                        // Same steps as the branch above, keyed by ID_KONTROLAUZIVATEL.
                        var param2 = new bbKONTROLAUZIVATEL_PAR();
                        param2.ID_KONTROLAUZIVATEL = ((bbKONTROLAUZIVATEL)o).ID_KONTROLAUZIVATEL;
                        param2.KOD = name;
                        param2.HOD_DATUM = DateTime.MinValue;
                        using (var trans = info.Database.CreateCommander())
                        {
                            bbKONTROLAUZIVATEL_PAR.SetParam(trans, param2);
                        }

                        break;

                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }
        #endregion

        #region STRING / ENUMERABLE (COMBO)

        /// <summary>
        /// Show combo for list
        /// </summary>
        /// <param name="o"></param>
        /// <param name="universalname"></param>
        public static void XCombo(Object o, string universalname)
        {
            // universalname has two jobs here: it is passed to frmReportCombo to choose what the
            // combo offers, and it is the key under which the picked item is stored.
            try
            {
                switch (o.GetType().Name)
                {


                    // bbKONTROLAUZIVATEL has no case in this method, so it shows the
                    // unknown-object message.
                    case "bbKONTROLARIDICI":
                        using (frmReportCombo f = new frmReportCombo(universalname))
                        {
                            // Form.ShowDialog throws InvalidOperationException on a form that is
                            // already visible, so each branch hides the form before showing it
                            // modally.
                            f.Visible = false;
                            // On OK the form's ITEM is stored as a string parameter on the object;
                            // on Cancel nothing is written.
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLARIDICI)o).Params.SetString(universalname, f.ITEM);
                            }
                        }
                        break;
                    case "bbKONTROLAVOZIDLA":
                        using (frmReportCombo f = new frmReportCombo(universalname))
                        {
                            f.Visible = false;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLAVOZIDLA)o).Params.SetString(universalname, f.ITEM);
                            }
                        }
                        break;
                    case "bbKONTROLA":
                        using (frmReportCombo f = new frmReportCombo(universalname))
                        {
                            f.Visible = false;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLA)o).Params.SetString(universalname, f.ITEM);
                            }
                        }
                        break;
                    // The report branch writes through REPParams.SetParam instead of SetString,
                    // still under the universalname key.
                    case "bbReport":
                        using (frmReportCombo f = new frmReportCombo(universalname))
                        {
                            f.Visible = false;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                REPParams.SetParam(universalname, f.ITEM);
                            }
                        }
                        break;


                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }

        /// <summary>
        /// Show combo for list with received caption
        /// </summary>
        /// <param name="o"></param>
        /// <param name="item"></param>
        /// <param name="kod"></param>
        public static void XCombo(Object o, string item, string kod)
        {
            // Here the two jobs are split: kod selects the combo's content and item is the
            // parameter key the picked value is stored under.
            try
            {
                switch (o.GetType().Name)
                {


                    // The case order and the Visible=false guard follow the single-name overload
                    // exactly.
                    case "bbKONTROLARIDICI":
                        using (frmReportCombo f = new frmReportCombo(kod))
                        {
                            f.Visible = false;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLARIDICI)o).Params.SetString(item, f.ITEM);
                            }
                        }
                        break;
                    case "bbKONTROLAVOZIDLA":
                        using (frmReportCombo f = new frmReportCombo(kod))
                        {
                            f.Visible = false;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLAVOZIDLA)o).Params.SetString(item, f.ITEM);
                            }
                        }
                        break;
                    case "bbKONTROLA":
                        using (frmReportCombo f = new frmReportCombo(kod))
                        {
                            f.Visible = false;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLA)o).Params.SetString(item, f.ITEM);
                            }
                        }
                        break;
                    // As above, the report branch stores into REPParams under item.
                    case "bbReport":
                        using (frmReportCombo f = new frmReportCombo(kod))
                        {
                            f.Visible = false;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                REPParams.SetParam(item, f.ITEM);
                            }
                        }
                        break;


                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }

        /// <summary>
        /// Show combo for list with received caption for custom list items
        /// </summary>
        /// <param name="o"></param>
        /// <param name="item"></param>
        /// <param name="itms"></param>
        public static void XCombo(Object o, string item, List<string> itms)
        {
            // The combo is filled from the caller's own list. This overload has no bbReport case
            // and no default branch, so an unlisted type returns without any message and writes
            // nothing.
            try
            {
                switch (o.GetType().Name)
                {


                    case "bbKONTROLARIDICI":
                        // A copy of the list is passed as an array, so the form does not see later
                        // changes to itms. A null itms throws here and is caught below.
                        using (frmReportCombo f = new frmReportCombo(itms.ToArray()))
                        {
                            // Unlike the other combo overloads, the form's Visible property is not
                            // set before ShowDialog in this overload.
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLARIDICI)o).Params.SetString(item, f.ITEM);
                            }
                        }
                        break;
                    case "bbKONTROLAVOZIDLA":
                        using (frmReportCombo f = new frmReportCombo(itms.ToArray()))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLAVOZIDLA)o).Params.SetString(item, f.ITEM);
                            }
                        }
                        break;
                    case "bbKONTROLA":
                        using (frmReportCombo f = new frmReportCombo(itms.ToArray()))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLA)o).Params.SetString(item, f.ITEM);
                            }
                        }
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }


        /// <summary>
        /// Offers every application language except the current one and stores the choice under
        /// repid followed by REPLNG.strLangPostFix. For example, with languages a, b and c and
        /// actuallang b, the combo shows a and c. This method has no try block, so an exception
        /// thrown while reading LANGUAGES reaches the caller.
        /// </summary>
        public static void XLang(Object o, string repid, string actuallang)
        {
            // The languages are copied into a new list so that removing the current language
            // leaves bbApp.Lng.LANGUAGES untouched.
            List<string> itms = new List<string>();
            foreach (var item in lornerex.App.bbApp.Lng.LANGUAGES)
            {
                itms.Add(item);
            }
            // The loop runs over a ToList snapshot, because removing from itms while enumerating
            // itms itself would throw. Each matching entry in the snapshot removes one occurrence,
            // so duplicates of actuallang are all removed.
            foreach (var item in itms.ToList())
            {
                if (item == actuallang)
                {
                    itms.Remove(item);
                }
            }
            // The list overload of XCombo shows the dialog, so only bbKONTROLARIDICI,
            // bbKONTROLAVOZIDLA and bbKONTROLA get a value stored; any other type returns
            // silently.
            XCombo(o, repid + REPLNG.strLangPostFix, itms);
        }

        /// <summary>
        /// Lets the user pick a time zone from the caller's list and stores the zone's Id, not its
        /// label, under reportid followed by REPLNG.strTimeZonePostFix. Only bbKONTROLARIDICI is
        /// handled. The list is modified in place: UTC and the local zone are appended when
        /// missing, so the caller's list grows.
        /// </summary>
        public static void XTimeZone(Object o, string reportid, List<TimeZoneInfo> list)
        {
            List<string> items = new List<string>();
            // List.Contains relies on TimeZoneInfo.Equals, so a zone already present is not added
            // a second time.
            if (!list.Contains(TimeZoneInfo.Utc))
            {
                list.Add(TimeZoneInfo.Utc);
            }
            if (!list.Contains(TimeZoneInfo.Local))
            {
                list.Add(TimeZoneInfo.Local);
            }
            // The labels are built in the same order as list, so each label matches the entry at
            // the same position.
            foreach (var item in list)
            {
                // Local and UTC are shown as the fixed strings REPLNG.strLOCAL and REPLNG.strUTC,
                // and every other zone by its DisplayName. The local check comes first, so on a
                // machine whose local zone has the UTC id, that entry is labelled as local.
                if (item.Id == TimeZoneInfo.Local.Id)
                {
                    items.Add(REPLNG.strLOCAL);
                }
                else if (item.Id == TimeZoneInfo.Utc.Id)
                {
                    items.Add(REPLNG.strUTC);
                }
                else
                {
                    items.Add(item.DisplayName);
                }
            }
            // Only the dialog and the store are inside the try block. An exception while building
            // the list, such as a null list, reaches the caller.
            try
            {

                switch (o.GetType().Name)
                {
                    case "bbKONTROLARIDICI":
                        using (frmReportCombo f = new frmReportCombo(items.ToArray()))
                        {
                            // The picked label is turned back into a zone Id by __Switch before it
                            // is stored, so the parameter always holds an Id or the
                            // REPLNG.strError marker.
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                ((bbKONTROLARIDICI)o).Params.SetString(reportid + REPLNG.strTimeZonePostFix, __Switch(f.ITEM, list));
                            }
                        }
                        break;


                    default:
                        TG_MESSAGE.Show(REPLNG.msgUnknownObjRep, REPLNG.msgUnknownObjRepProblem + o.GetType().Name, STRS.OK);
                        break;
                }
            }
            catch
            {
                TG_MESSAGE.Show(REPLNG.msgCritical, REPLNG.msgCriticalRem, STRS.OK);
            }
        }

        /// <summary>
        /// Maps a combo label back to a time zone Id. The two fixed labels are checked first; after
        /// that the first zone whose DisplayName equals the label wins. For example, a label equal
        /// to some zone's DisplayName returns that zone's Id. A label that matches nothing returns
        /// REPLNG.strError, which the caller then stores like any other value.
        /// </summary>
        private static string __Switch(string c, List<TimeZoneInfo> lst)
        {
            if (c == REPLNG.strLOCAL)
            {
                return TimeZoneInfo.Local.Id;
            }
            else if (c == REPLNG.strUTC)
            {
                return TimeZoneInfo.Utc.Id;
            }
            else
            {
                // Zones are checked in list order, so when two zones share a DisplayName the
                // earlier one's Id is returned.
                foreach (var item in lst)
                {
                    if (item.DisplayName == c)
                    {
                        return item.Id;
                    }
                }
                return REPLNG.strError;
            }
        }

        #endregion

        #endregion
    }
}
