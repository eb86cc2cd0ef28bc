/*
 * Defines the messages one rule set can raise, each a subclass of n_561_message that overrides ID,
 * ErrorClass, Text, Zavaznost, Type, Clanek and Odstavec. The first four classes are computed
 * messages. A detector builds each one with a CAS_OD to CAS_DO window and a measured value, which
 * is either minutes or a count of messages handed in. Their Text and Zavaznost are derived from
 * that stored value again on every read. The remaining classes carry AetrManualMessage, take no
 * data and return constant text, a constant severity and Type UserError, and a few also override
 * PLATNOST_DO with a fixed date. No state is shared between instances beyond what n_561_message
 * itself holds.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Schéma pro aplikaci Evropské rady 561/2006 platné do 8/2016
    /// </summary>
    public class n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin
        : n_561_message
    {
        /// <summary>
        /// Each class in this file that overrides ID calls a different parameterless method, so no
        /// two overriding classes read their ID from the same call.
        /// </summary>
        public override string ID
        {
            get
            {
                return a.cz.닒뉻();
            }
        }


        /// <summary>
        /// Driving time measured over the CAS_OD to CAS_DO window, treated as minutes because Text
        /// passes it to MinToHHMMStr. It stays 0 when the parameterless constructor is used.
        /// </summary>
        private double _rizeni = 0;

        #region abstract vlastnosti

        /// <summary>
        /// Puts this message in the DobaRizeniDvouTydenni category. Each of the other three
        /// computed classes below uses a different category.
        /// </summary>
        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass ErrorClass
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass.DobaRizeniDvouTydenni; }
        }

        #endregion

        #region zvláštní řízení pro chybu


        /// <summary>
        /// Reads and writes _rizeni directly, so Zavaznost (which reads the field) and
        /// PlanKorekceRizeni (which reads the property) always agree. Setting it after construction
        /// does not repeat the VypoctiProcenta call that the data constructor makes.
        /// </summary>
        public double Rizeni
        {
            get { return _rizeni; }
            set { _rizeni = value; }
        }

        /// <summary>
        /// Distance to the 5400-minute limit, which is 90 hours as in the class name. The result
        /// turns negative once the limit is passed: Rizeni 6000 gives 5400 - 6000 = -600, and
        /// Rizeni 5000 gives 400.
        /// </summary>
        public override double PlanKorekceRizeni
        {
            get
            {
                return 5400 - Rizeni;
            }
        }


        /// <summary>
        /// The requested end of the break is simply the end of the evaluated window (CAS_DO), not a
        /// time computed from Rizeni.
        /// </summary>
        public override DateTime PlanPozadavekKoncePrestavky
        {
            get
            {
                return CAS_DO;
            }
        }

        /// <summary>
        /// Leaves CAS_OD, CAS_DO and Rizeni at their defaults and skips VypoctiProcenta. With
        /// Rizeni at 0, Zavaznost reads Mirne and PlanKorekceRizeni reads 5400 until Rizeni is set.
        /// </summary>
        public n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin()
        {
        }

        /// <summary>
        /// The three assignments come before VypoctiProcenta, so the window and Rizeni are already
        /// populated when it runs. It receives the same 5400 limit that PlanKorekceRizeni subtracts
        /// from.
        /// </summary>
        public n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Rizeni = rizeni;
            VypoctiProcenta(5400, rizeni);
        }

        #endregion

        #region interface

        /// <summary>
        /// Fills the template with Rizeni formatted as HH:MM. Because it is rebuilt on each read, a
        /// later change to Rizeni shows up in the text.
        /// </summary>
        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin, AetrUtils.MinToHHMMStr(Rizeni));
            }
        }

        /// <summary>
        /// Bands the raw minutes, and each bound is exclusive: below 6000 gives Mirne, 6000 up to
        /// but not 6300 gives Zavazne, 6300 up to but not 6750 gives VelmiZavazne, and 6750 or more
        /// gives Nejzavaznejsi. Example: 6300 fails &lt; 6000 and &lt; 6300, then passes &lt; 6750,
        /// so it is VelmiZavazne. Any value under 6000, including values at or below 5400, falls in
        /// Mirne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (_rizeni < 6000)
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne;
                if (_rizeni < 6300)
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne;
                if (_rizeni < 6750)
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                else
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Nejzavaznejsi;
            }
        }

        /// <summary>
        /// All four computed classes in this file report Type Error, while every AetrManualMessage
        /// class below reports UserError.
        /// </summary>
        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.Error;
            }
        }

        #endregion

        /// <summary>
        /// The same parameterless call also supplies Clanek for
        /// n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu and several manual classes, and Odstavec
        /// for n_561_msg_NenalezenaNahradaOdpocinku.
        /// </summary>
        public override string Clanek
        {
            get { return a.cz.닒늓(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늩닄(); }
        }
    }

    #region Doba odpočinku

    /// <summary>
    /// Aggregating message. The constructor receives the individual findings inside CAS_OD to
    /// CAS_DO, records how many there were in Kolikrat and keeps the findings themselves in
    /// DetailMessages.
    /// </summary>
    public class n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x : n_561_message
    {
        public override string ID
        {
            get
            {
                return a.cz.닒닛();
            }
        }


        /// <summary>
        /// Holds a count, but as a double. Text truncates it with an int cast before printing.
        /// </summary>
        private double _kolikrat = 0;

        #region abstract vlastnosti

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass ErrorClass
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass.DobaOdpocinkuDenni; }
        }

        #endregion

        #region zvláštní řízení pro chybu


        public double Kolikrat
        {
            get { return _kolikrat; }
            set { _kolikrat = value; }
        }

        /// <summary>
        /// Leaves Kolikrat at 0, which Zavaznost maps to Mirne, and adds nothing to DetailMessages.
        /// </summary>
        public n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x()
        {
        }

        /// <summary>
        /// Kolikrat is msgs.Count, copied before AddRange, so it counts only the messages passed in
        /// and not anything DetailMessages already held. It is a snapshot: later changes to msgs or
        /// DetailMessages do not update it.
        /// </summary>
        public n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x(System.DateTime CAS_OD, System.DateTime CAS_DO, AetrMessages msgs)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            Kolikrat = msgs.Count;
            DetailMessages.AddRange(msgs);
        }

        #endregion

        #region interface

        /// <summary>
        /// The int cast truncates any fraction set through the property, so a Kolikrat of 4.9
        /// prints as 4.
        /// </summary>
        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x, ((int)Kolikrat).ToString());
            }
        }

        /// <summary>
        /// Bands by count with inclusive upper bounds: up to 4 gives Mirne, above 4 up to 5 gives
        /// Zavazne, and anything higher gives VelmiZavazne. Example: 5 messages fail &lt;= 4 and
        /// pass &lt;= 5, so the result is Zavazne. There is no Nejzavaznejsi band here.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (_kolikrat <= 4)
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne;
                else if (_kolikrat <= 5)
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne;
                else
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.Error;
            }
        }

        #endregion

        public override string Clanek
        {
            get { return a.cz.닒닁(); }
        }

        public override string Odstavec
        {
            get { return a.cz.닒늃(); }
        }
    }

    #endregion

    #region Doba řízení

    /// <summary>
    /// Same aggregation pattern as the rest-period class above, here in the DobaRizeniDenni
    /// category. Kolikrat is the number of messages handed in, and those messages become
    /// DetailMessages.
    /// </summary>
    public class n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu : n_561_message
    {
        public override string ID
        {
            get
            {
                return a.cz.닒늆();
            }
        }


        private double _kolikrat = 0;

        #region abstract vlastnosti

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass ErrorClass
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass.DobaRizeniDenni; }
        }

        #endregion

        #region zvláštní řízení pro chybu


        public double Kolikrat
        {
            get { return _kolikrat; }
            set { _kolikrat = value; }
        }

        public n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu()
        {
        }

        /// <summary>
        /// As in the previous class, Kolikrat is msgs.Count captured before AddRange and is not
        /// kept in step with DetailMessages afterwards.
        /// </summary>
        public n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu(System.DateTime CAS_OD, System.DateTime CAS_DO, AetrMessages msgs)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            Kolikrat = msgs.Count;
            DetailMessages.AddRange(msgs);
        }

        #endregion

        #region interface

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu, ((int)Kolikrat).ToString());
            }
        }

        /// <summary>
        /// The bands sit one step lower than in the rest-period class: up to 3 gives Mirne, above 3
        /// up to 4 gives Zavazne, and more gives VelmiZavazne. Example: 3 messages give Mirne, and
        /// 5 give VelmiZavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (_kolikrat <= 3)
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne;
                else if (_kolikrat <= 4)
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne;
                else
                    return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.Error;
            }
        }

        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늓(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늩다(); }
        }
    }

    #endregion

    #region Týden odpočinku

    /// <summary>
    /// Computed message carrying a duration in minutes over CAS_OD to CAS_DO, in the
    /// DobaOdpocinkuTydenni category.
    /// </summary>
    public class n_561_msg_NenalezenaNahradaOdpocinku : n_561_message
    {

        public override string ID
        {
            get
            {
                return a.cz.닒늊();
            }
        }

        /// <summary>
        /// Read only by Text, which formats it with MinToHHMMStr. Neither severity nor any planning
        /// property depends on it.
        /// </summary>
        private double _minut = 0;

        #region abstract vlastnosti

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass ErrorClass
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni; }
        }

        #endregion

        #region zvláštní řízení pro chybu


        public double Minut
        {
            get { return _minut; }
            set { _minut = value; }
        }


        public n_561_msg_NenalezenaNahradaOdpocinku()
        {
        }

        /// <summary>
        /// Unlike the driving-time class, this constructor does not call VypoctiProcenta. It only
        /// stores the window and Minut.
        /// </summary>
        public n_561_msg_NenalezenaNahradaOdpocinku(DateTime CAS_OD, DateTime CAS_DO, double minut)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            Minut = minut;
        }

        #endregion

        #region interface

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_NenalezenaNahradaOdpocinku, AetrUtils.MinToHHMMStr(Minut));
            }
        }

        /// <summary>
        /// Severity is always Zavazne whatever Minut holds, so a Minut of 0 and one of 3000 report
        /// the same severity.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.Error;
            }
        }

        #endregion

        public override string Clanek
        {
            get { return a.cz.닒닁(); }
        }

        public override string Odstavec
        {
            get { return a.cz.닒늓(); }
        }
    }

    #endregion

    /// <summary>
    /// Manual message with no measured data. Text is the template itself without PrepareParams,
    /// severity is Mirne and Type is UserError.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_NespravnyRucniNeboDigitalniZaznam : n_561_message
    {
        public override string ID
        {
            get
            {
                return a.cz.닒닞();
            }
        }

        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_NespravnyRucniNeboDigitalniZaznam; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늓(); }
        }

        public override string Odstavec
        {
            get { return a.cz.닒늷(); }
        }

        /// <summary>
        /// A fixed constant date, constructed anew on each read.
        /// n_561_msg_NepredlozeniRozpisuSluzeb and n_561_msg_NespravnyRucniZaznam return the same
        /// date.
        /// </summary>
        public override DateTime PLATNOST_DO
        {
            get
            {
                return new DateTime(2016, 3, 1);
            }
        }

        public n_561_msg_NespravnyRucniNeboDigitalniZaznam()
        {
        }

    }
    /// <summary>
    /// Manual message with severity Mirne and no PLATNOST_DO override, so that value comes from
    /// n_561_message.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_NepredlozeniZaznamuOPrestupku : n_561_message
    {
        public override string ID
        {
            get
            {
                return a.cz.닒뉱();
            }
        }

        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_NepredlozeniZaznamuOPrestupku; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒닐(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늩늞(); }
        }

        public n_561_msg_NepredlozeniZaznamuOPrestupku()
        {
        }

    }

    /// <summary>
    /// Manual message shaped like the one above, but with the same fixed PLATNOST_DO as
    /// n_561_msg_NespravnyRucniNeboDigitalniZaznam.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_NepredlozeniRozpisuSluzeb : n_561_message
    {
        public override string ID
        {
            get
            {
                return a.cz.닒늯();
            }
        }

        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_NepredlozeniRozpisuSluzeb; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒닀(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늩닄(); }
        }

        public override DateTime PLATNOST_DO
        {
            get
            {
                return new DateTime(2016, 3, 1);
            }
        }

        public n_561_msg_NepredlozeniRozpisuSluzeb()
        {
        }

    }
    /// <summary>
    /// Manual message with severity Mirne. Its Clanek and Odstavec calls are the same as those of
    /// the two ChybiRucneDuvod classes further down.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_NespravnyRucniZaznam : n_561_message
    {
        public override string ID
        {
            get
            {
                return a.cz.닒뉷();
            }
        }

        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_NespravnyRucniZaznam; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늖(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늍(); }
        }

        public override DateTime PLATNOST_DO
        {
            get
            {
                return new DateTime(2016, 3, 1);
            }
        }

        public n_561_msg_NespravnyRucniZaznam()
        {
        }
 
    }

    // ruční zaznam

    [AetrManualMessage]
    public class n_561_msg_NeprovedenRucniZapisAnalog : n_561_message
    {
        
        #region abstract vlastnosti

        /// <summary>
        /// From this class to the end of the file, the manual messages override neither ID nor a
        /// constructor, so ID comes from n_561_message and the default parameterless constructor is
        /// used. All of them report Zavazne rather than Mirne.
        /// </summary>
        public override string Text
        {
            get { return n_561_LNG.n_561_msg_NeprovedenRucniZapisAnalog; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늓(); }
        }

        public override string Odstavec
        {
            get { return a.cz.닒늷(); }
        }

    }


    /// <summary>
    /// Same Clanek, Odstavec, severity and Type as the analog variant above; only the Text template
    /// differs.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_NeprovedenRucniZaznamDigi : n_561_message
    {

        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_NeprovedenRucniZaznamDigi; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늓(); }
        }

        public override string Odstavec
        {
            get { return a.cz.닒늷(); }
        }
    }

    /// <summary>
    /// Manual message with constant text and Zavazne severity. It shares its Clanek call with
    /// n_561_msg_JizdaOutNeniJinePrace, though their Odstavec calls differ.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_DobaNaCesteJakoPrestavka : n_561_message
    {
        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_DobaNaCesteJakoPrestavka; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늻(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늩늞(); }
        }

    }
    [AetrManualMessage]
    public class n_561_msg_JizdaOutNeniJinePrace : n_561_message
    {
        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_JizdaOutNeniJinePrace; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늻(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늩닄(); }
        }
    }

    /// <summary>
    /// This class and n_561_msg_ChybiRucneDuvodVytisk differ only in their Text template.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_ChybiRucneDuvodList : n_561_message
    {
        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_ChybiRucneDuvodList; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늖(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늍(); }
        }

    }

    [AetrManualMessage]
    public class n_561_msg_ChybiRucneDuvodVytisk : n_561_message
    {
        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_ChybiRucneDuvodVytisk; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늖(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늍(); }
        }

    }

    /// <summary>
    /// Zavazne, UserError, and a Clanek call that no other class in this file uses.
    /// </summary>
    [AetrManualMessage]
    public class n_561_msg_NespravnyTyptachografu : n_561_message
    {
        #region abstract vlastnosti

        public override string Text
        {
            get { return n_561_LNG.n_561_msg_NespravnyTyptachografu; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType Type
        {
            get { return lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.UserError; }
        }
        #endregion

        public override string Clanek
        {
            get { return a.cz.닒늧(); }
        }

        public override string Odstavec
        {
            get { return a.cz.늍(); }
        }

    }

}
