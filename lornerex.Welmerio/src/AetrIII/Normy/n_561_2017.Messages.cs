/*
 * Declares the messages reported under the n_561_2017 norm. Each class is a fixed record made of a
 * resource text, a severity (Zavaznost), a message type and the Clanek/Odstavec it cites, and some
 * also cite a Pismeno; all of these are read-only overrides of AetrMessage. Most classes derive
 * from n_561_2017_message, which supplies Zakon, the code n_561_2017 and a validity start of 1
 * January 2017; the five international-transport classes derive from n_561_message instead.
 * Constructors that take CAS_OD/CAS_DO assign them to the inherited members, and a stored count or
 * duration feeds Text through AetrUtils.PrepareParams. Where severity depends on a stored duration
 * or on the interval, it is recomputed on every read, so changing those values after construction
 * changes the reported severity.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Shared base for fifteen of the classes here; it fixes the norm name (from the n_561_2017_LNG
    /// resource), the code and the start date, so subclasses only add text, severity, type and the
    /// cited provision.
    /// </summary>
    public abstract class n_561_2017_message : AetrMessage
    {
		public override string Zakon
		{
			get
			{
				return (string)n_561_2017_LNG.norma;
			}
		}

		public override string ZakonKod
		{
			get { return "n_561_2017"; }
		}

        /// <summary>
        /// A new DateTime is built on every read; its Kind is Unspecified, so comparisons with UTC
        /// or local times treat it as a plain calendar date.
        /// </summary>
        public override DateTime PLATNOST_OD
        {
            get 
            {
                return new DateTime(2017,1,1); 
            }
        }	
    }
	
    /// <summary>
    /// This class and the five after it carry [AetrManualMessage], declare only a parameterless
    /// constructor, hold no interval or parameter, and return their resource text as is, without
    /// PrepareParams.
    /// </summary>
    [AetrManualMessage]
    public class n_561_2017_msg_VekRidice : n_561_2017_message
    {
		public n_561_2017_msg_VekRidice()
			:base()
		{

		}
		
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_msg_VekRidice; }
        }

		public override AetrMessageZavaznost Zavaznost
		{
			get { return AetrMessageZavaznost.Zavazne; }
		}

		public override AetrMessageType Type
		{
			get { return AetrMessageType.UserError; }
		}

		/// <summary>
		/// Clanek and Odstavec are plain strings and are passed on unvalidated; here they cite
		/// article 7, paragraph 3.
		/// </summary>
		public override string Clanek
		{
			get
			{
				return "7";
			}
		}

		public override string Odstavec
		{
			get
			{
				return "3";
			}
		}
    }
	
	
	/// <summary>
	/// Same shape as n_561_2017_msg_VekRidice but rated VelmiZavazne; it cites Clanek 7 Odstavec 7,
	/// the same provision as the next class.
	/// </summary>
	[AetrManualMessage]
    public class n_561_2017_msg_OdpocinekVeVozidle : n_561_2017_message
    {
		public n_561_2017_msg_OdpocinekVeVozidle()
			:base()
		{

		}
		
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_msg_OdpocinekVeVozidle; }
        }

		public override AetrMessageZavaznost Zavaznost
		{
			get { return AetrMessageZavaznost.VelmiZavazne; }
		}

		public override AetrMessageType Type
		{
			get { return AetrMessageType.UserError; }
		}

		public override string Clanek
		{
			get
			{
				return "7";
			}
		}

		public override string Odstavec
		{
			get
			{
				return "7";
			}
		}
    }
	
	
	/// <summary>
	/// Shares Clanek 7 Odstavec 7 with n_561_2017_msg_OdpocinekVeVozidle but is rated only Zavazne,
	/// so the two differ in text and severity rather than in the cited provision.
	/// </summary>
	[AetrManualMessage]
    public class n_561_2017_msg_ZamestnavatelNehradiNaklady : n_561_2017_message
    {
		public n_561_2017_msg_ZamestnavatelNehradiNaklady()
		: base()
		{

		}
		
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_msg_ZamestnavatelNehradiNaklady; }
        }

		public override AetrMessageZavaznost Zavaznost
		{
			get { return AetrMessageZavaznost.Zavazne; }
		}

		public override AetrMessageType Type
		{
			get { return AetrMessageType.UserError; }
		}

		public override string Clanek
		{
			get
			{
				return "7";
			}
		}

		public override string Odstavec
		{
			get
			{
				return "7";
			}
		}
    }
	
	
	/// <summary>
	/// Cites Clanek 7 Odstavec 8, the provision also used by the interval-based classes further
	/// down, but it carries no time range.
	/// </summary>
	[AetrManualMessage]
    public class n_561_2017_msg_BezMistaBydliste : n_561_2017_message
    {
		public n_561_2017_msg_BezMistaBydliste()
		: base()
		{

		}
		
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_msg_BezMistaBydliste; }
        }

		public override AetrMessageZavaznost Zavaznost
		{
			get { return AetrMessageZavaznost.VelmiZavazne; }
		}

		public override AetrMessageType Type
		{
			get { return AetrMessageType.UserError; }
		}

		public override string Clanek
		{
			get
			{
				return "7";
			}
		}

		public override string Odstavec
		{
			get
			{
				return "8";
			}
		}
    }


	/// <summary>
	/// Both this class and the next cite Clanek 10, with different Odstavec values, and both are
	/// rated VelmiZavazne.
	/// </summary>
	[AetrManualMessage]
    public class n_561_2017_msg_SouvislostMeziMzdouAVzdalenosti : n_561_2017_message
    {
		public n_561_2017_msg_SouvislostMeziMzdouAVzdalenosti()
			: base()
		{

		}
		
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_msg_SouvislostMeziMzdouAVzdalenosti; }
        }

		public override AetrMessageZavaznost Zavaznost
		{
			get { return AetrMessageZavaznost.VelmiZavazne; }
		}

		public override AetrMessageType Type
		{
			get { return AetrMessageType.UserError; }
		}

		public override string Clanek
		{
			get
			{
				return "10";
			}
		}

		public override string Odstavec
		{
			get
			{
				return "6";
			}
		}
    }


	[AetrManualMessage]
    public class n_561_2017_msg_ChybnaOrganizacePouceni : n_561_2017_message
    {
		public n_561_2017_msg_ChybnaOrganizacePouceni()
			: base()
		{

		}
		
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_msg_ChybnaOrganizacePouceni; }
        }

		public override AetrMessageZavaznost Zavaznost
		{
			get { return AetrMessageZavaznost.VelmiZavazne; }
		}

		public override AetrMessageType Type
		{
			get { return AetrMessageType.UserError; }
		}

		public override string Clanek
		{
			get
			{
				return "10";
			}
		}

		public override string Odstavec
		{
			get
			{
				return "30";
			}
		}
    }
    /// <summary>
    /// Group header rather than a finding: Type Info, severity Zadne, citing Clanek 1 Odstavec 1.
    /// No constructor is declared, so only the implicit parameterless one exists.
    /// </summary>
    public class n_561_2017_grp_DobyOdpocinku : n_561_2017_message
    {
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_grp_DobyOdpocinku; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Info; }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Zadne; }
        }

        public override string Clanek
        {
            get
            {
                return "1";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "1";
            }
        }
    }
    /// <summary>
    /// Second group header, identical to n_561_2017_grp_DobyOdpocinku except for its text resource.
    /// </summary>
    public class n_561_2017_grp_DobyRizeni : n_561_2017_message
    {
        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_grp_DobyRizeni; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Info; }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Zadne; }
        }

        public override string Clanek
        {
            get
            {
                return "1";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "1";
            }
        }
    }
    /// <summary>
    /// Derives from n_561_message, not n_561_2017_message, so its Zakon, ZakonKod and PLATNOST_OD
    /// are not the ones set at the top of this file.
    /// </summary>
    public class n_561_2017_msg_VyhodnocenoVRezimuMezinarodniDopravy : n_561_message
    {
        public n_561_2017_msg_VyhodnocenoVRezimuMezinarodniDopravy()
            : base()
        {
        }

        /// <summary>
        /// The two-argument form records the interval on the inherited CAS_OD and CAS_DO; the
        /// parameterless form leaves them as the base class sets them.
        /// </summary>
        public n_561_2017_msg_VyhodnocenoVRezimuMezinarodniDopravy(DateTime CAS_OD, DateTime CAS_DO)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public override string Text
        {
            // PrepareParams gets only the format string, so no value from this instance reaches
            // the text.
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_VyhodnocenoVRezimuMezinarodniDopravy); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Mirne; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Info; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }

        /// <summary>
        /// Pismeno adds the letter "e" to the Clanek 7 Odstavec 8 reference; none of the
        /// n_561_2017_message classes in this file override it.
        /// </summary>
        public override string Pismeno
        {
            get
            {
                return "e";
            }
        }
    }
    /// <summary>
    /// Same Mirne/Info profile and Clanek 7 Odstavec 8 letter e reference as the class above, with
    /// its own text resource.
    /// </summary>
    public class n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen : n_561_message
    {
        public n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen()
            : base()
        {
        }

        public n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen(DateTime CAS_OD, DateTime CAS_DO)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Mirne; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Info; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }

        public override string Pismeno
        {
            get
            {
                return "e";
            }
        }
    }
    /// <summary>
    /// Reuses the text resource of n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen; its only
    /// difference from that class is Type Warning instead of Info, with the same Mirne severity and
    /// the same reference.
    /// </summary>
    public class n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmenWarning : n_561_message
    {
        public n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmenWarning()
            : base()
        {
        }

        public n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmenWarning(DateTime CAS_OD, DateTime CAS_DO)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Mirne; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Warning; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }

        public override string Pismeno
        {
            get
            {
                return "e";
            }
        }
    }
    /// <summary>
    /// Another Clanek 7 Odstavec 8 letter e Info message; it differs from the two above only in its
    /// text resource.
    /// </summary>
    public class n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada : n_561_message
    {
        public n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada()
            : base()
        {
        }

        public n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada(DateTime CAS_OD, DateTime CAS_DO)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Mirne; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Info; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }

        public override string Pismeno
        {
            get
            {
                return "e";
            }
        }
    }
    /// <summary>
    /// Matches n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada member for member, except that it
    /// uses its own text resource.
    /// </summary>
    public class n_561_2017_msg_MezinarodniDopravaNeumistenaNahradaTODMimo : n_561_message
    {
        public n_561_2017_msg_MezinarodniDopravaNeumistenaNahradaTODMimo()
            : base()
        {
        }

        public n_561_2017_msg_MezinarodniDopravaNeumistenaNahradaTODMimo(DateTime CAS_OD, DateTime CAS_DO)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_MezinarodniDopravaNeumistenaNahradaTODMimo); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Mirne; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Info; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }

        public override string Pismeno
        {
            get
            {
                return "e";
            }
        }
    }
    /// <summary>
    /// Aggregates a list of detail messages into one Warning filed under ErrorClass
    /// DobaOdpocinkuDenni, and reports how many there were.
    /// </summary>
    public class n_561_2017_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x : n_561_2017_message
    {
        /// <summary>
        /// Holds a count but is typed double; Text truncates it to int for display, and the
        /// parameterless constructor leaves it at 0, so the text then shows "0".
        /// </summary>
        private double _kolikrat = 0;

        #region AetrMessage Members

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.DobaOdpocinkuDenni;
            }
        }

        #endregion

        public double Kolikrat
        {
            get { return _kolikrat; }
            set { _kolikrat = value; }
        }

        public n_561_2017_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x()
            : base()
        {
        }

        /// <summary>
        /// msgs must not be null, because msgs.Count is read before anything else. The count is
        /// taken from the list and every element is appended to DetailMessages, so a list of 4
        /// gives Kolikrat 4 and a text showing "4".
        /// </summary>
        public n_561_2017_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x(DateTime CAS_OD, DateTime CAS_DO, List<AetrMessage> msgs)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Kolikrat = msgs.Count;
            this.DetailMessages.AddRange(msgs);
        }

        public override string Text
        {
            // The int cast truncates, so a value of 3.9 set through the Kolikrat setter is shown
            // as 3.
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x, ((int)Kolikrat).ToString()); }
        }

        /// <summary>
        /// Severity is fixed at Zavazne, whatever Kolikrat holds.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Zavazne; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Warning; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "5";
            }
        }
    }
    /// <summary>
    /// Same pattern as the class above, but filed under ErrorClass DobaRizeniDenni and citing
    /// Clanek 8 Odstavec 6.
    /// </summary>
    public class n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu : n_561_2017_message
    {
        private double _kolikrat = 0;

        #region AetrMessage Members

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.DobaRizeniDenni;
            }
        }

        #endregion

        public double Kolikrat
        {
            get { return _kolikrat; }
            set { _kolikrat = value; }
        }

        public n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu()
            : base()
        {
        }

        /// <summary>
        /// Kolikrat is filled from the same list as DetailMessages, but setting Kolikrat later
        /// through its setter changes the displayed count without touching DetailMessages.
        /// </summary>
        public n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu(DateTime CAS_OD, DateTime CAS_DO, List<AetrMessage> msgs)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Kolikrat = msgs.Count;
            this.DetailMessages.AddRange(msgs);
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu, ((int)Kolikrat).ToString()); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Zavazne; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Warning; }
        }

        public override string Clanek
        {
            get
            {
                return "8";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "6";
            }
        }
    }
    
    
    /// <summary>
    /// Error with no numeric parameter: it keeps only the CAS_OD–CAS_DO interval, and its severity
    /// is derived from the length of that interval.
    /// </summary>
    public class n_561_2017_msg_NenalezenTydenniOdpocinek : n_561_2017_message
    {
        #region AetrMessage Members

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.DobaOdpocinkuTydenni;
            }
        }

        #endregion

        public n_561_2017_msg_NenalezenTydenniOdpocinek()
            : base()
        {
        }

        public n_561_2017_msg_NenalezenTydenniOdpocinek(DateTime CAS_OD, DateTime CAS_DO)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        /// <summary>
        /// Requested break is 24 × 60 = 1440 minutes.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get
            {
                return 24.0 * 60.0;
            }
        }

        public override string Text
        {
            get { return (string)n_561_2017_LNG.n_561_2017_msg_NenalezenTydenniOdpocinek; }
        }

        public override AetrMessageZavaznost Zavaznost
		{
			get
			{
				// Severity from the interval length in minutes: below 1200 (20 h) gives
				// VelmiZavazne, below 1320 (22 h) gives Zavazne, anything else gives Mirne. For
				// example, 21 h gives 1260 minutes and Zavazne. A zero-length interval, or one
				// where CAS_DO precedes CAS_OD, falls in the first band.
				double rozdil = (CAS_DO - CAS_OD).TotalMinutes;
				if (rozdil < 1200)
					return AetrMessageZavaznost.VelmiZavazne;
				else if (rozdil < (1200 + 120))
					return AetrMessageZavaznost.Zavazne;
				else
					return AetrMessageZavaznost.Mirne;
			}
		}

		public override AetrMessageType Type
		{
			get { return AetrMessageType.Error; }
		}

		public override string Clanek
		{
			get
			{
				return "7";
			}
		}

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }
    }

    /// <summary>
    /// This class and the four after it are all filed under ErrorClass DobaOdpocinkuTydenni and
    /// cite Clanek 7 Odstavec 8 with Type Error; they differ in the stored value and the severity
    /// bands.
    /// </summary>
    public class n_561_2017_msg_PrekrocenaDobaMeziTOD6 : n_561_2017_message
    {
        private double _minutMeziTOD;

        #region AetrMessage Members

		public override AetrMessageClass ErrorClass
		{
			get
			{
				return AetrMessageClass.DobaOdpocinkuTydenni;
			}
		}

        #endregion
        
        public double MinutMeziTOD
        {
            get { return _minutMeziTOD; }
            set { _minutMeziTOD = value; }
        }

        public n_561_2017_msg_PrekrocenaDobaMeziTOD6()
            : base()
        {
        }

        /// <summary>
        /// minutMeziTOD goes straight into the field; CAS_OD and CAS_DO play no part in the
        /// severity here.
        /// </summary>
        public n_561_2017_msg_PrekrocenaDobaMeziTOD6(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this._minutMeziTOD = minutMeziTOD;
        }

        public override double PlanPozadavekPrestavky
        {
            get
            {
                return 24.0 * 60.0;
            }
        }

        public override string Text
        {
            // Formats MinutMeziTOD with AetrUtils.MinToStr, whereas the TOD24/TOD45 classes use
            // MinToHHMMStr.
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_PrekrocenaDobaMeziTOD6, AetrUtils.MinToStr(MinutMeziTOD)); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Excess over six days (8640 minutes): an excess of 720 or more gives
                // VelmiZavazne, 180 or more gives Zavazne, and anything less gives Mirne. For
                // example, 9000 minutes gives an excess of 360 and Zavazne; a value under 8640
                // gives a negative excess and Mirne.
                double rozdil = this.MinutMeziTOD - (24.0 * 60.0 * 6.0);
                if (rozdil >= (12.0 * 60.0))
                    return AetrMessageZavaznost.VelmiZavazne;
                else if (rozdil >= (3.0 * 60.0))
                    return AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }
    }

    public class n_561_2017_msg_PrekrocenaDobaMeziTOD12 : n_561_2017_message
    {
        private double _minutMeziTOD;

        #region AetrMessage Members

		public override AetrMessageClass ErrorClass
		{
			get
			{
				return AetrMessageClass.DobaOdpocinkuTydenni;
			}
		}

        #endregion
        
        public double MinutMeziTOD
        {
            get { return _minutMeziTOD; }
            set { _minutMeziTOD = value; }
        }

        public n_561_2017_msg_PrekrocenaDobaMeziTOD12()
            : base()
        {
        }

        public n_561_2017_msg_PrekrocenaDobaMeziTOD12(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this._minutMeziTOD = minutMeziTOD;
        }

        /// <summary>
        /// Three days less three hours: 4320 − 180 = 4140 minutes, unlike the 1440 used by the
        /// six-day variant.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get
            {
                return 24.0 * 60.0 * 3.0 - 180.0;
            }
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_PrekrocenaDobaMeziTOD12, AetrUtils.MinToStr(MinutMeziTOD)); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Only two bands: an excess over twelve days (17280 minutes) below 180 gives
                // Zadne, and 180 or more gives VelmiZavazne. For example, 17400 minutes gives 120
                // and Zadne, while 17500 gives 220 and VelmiZavazne.
                double rozdil = this.MinutMeziTOD - (24.0 * 60.0 * 12.0);
                if (rozdil < (3.0 * 60.0))
                    return AetrMessageZavaznost.Zadne;
                else
                    return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }
    }

    public class n_561_2017_msg_NedostatecnaDobaTOD24 : n_561_2017_message
    {
        /// <summary>
        /// Rest length in minutes; it drives both the displayed duration and the severity, and the
        /// interval times are not consulted.
        /// </summary>
        private double _delkaTOD = 0;
        public double DelkaTOD
        {
            get { return _delkaTOD; }
            set { _delkaTOD = value; }
        }

        #region AetrMessage Members

		public override AetrMessageClass ErrorClass
		{
			get
			{
				return AetrMessageClass.DobaOdpocinkuTydenni;
			}
		}

        #endregion

        public n_561_2017_msg_NedostatecnaDobaTOD24()
            : base()
        {
        }

        public n_561_2017_msg_NedostatecnaDobaTOD24(DateTime CAS_OD, DateTime CAS_DO, double delkaTOD)
            : base()
        {
			this._delkaTOD = delkaTOD;
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        /// <summary>
        /// Requested break is 1440 minutes, the same as n_561_2017_msg_NenalezenTydenniOdpocinek.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get
            {
                return 24.0 * 60.0;
            }
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_NedostatecnaDobaTOD24, AetrUtils.MinToHHMMStr(this._delkaTOD)); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                double rozdil = this._delkaTOD;
                // Bands on the rest length itself: under 1200 gives VelmiZavazne, under 1320 gives
                // Zavazne, anything else gives Mirne. For example, 1250 gives Zavazne, and the
                // default 0 falls in the first band.
                if (rozdil < (20.0 * 60.0))
                    return AetrMessageZavaznost.VelmiZavazne;
                else if (rozdil < (22.0 * 60.0))
                    return AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }
    }

    public class n_561_2017_msg_NedostatecnaDobaTOD45 : n_561_2017_message
    {
        private double _delkaTOD = 0;
        public double DelkaTOD
        {
            get { return _delkaTOD; }
            set { _delkaTOD = value; }
        }

		#region AetrMessage Members

		public override AetrMessageClass ErrorClass
		{
			get
			{
				return AetrMessageClass.DobaOdpocinkuTydenni;
			}
		}

		#endregion

        public n_561_2017_msg_NedostatecnaDobaTOD45()
            : base()
        {
        }

        public n_561_2017_msg_NedostatecnaDobaTOD45(DateTime CAS_OD, DateTime CAS_DO, double delkaTOD)
            : base()
        {
			this._delkaTOD = delkaTOD;
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        /// <summary>
        /// Requested break is 45 × 60 = 2700 minutes.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get
            {
                return 45.0 * 60.0;
            }
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams((string)n_561_2017_LNG.n_561_2017_msg_NedostatecnaDobaTOD45, AetrUtils.MinToHHMMStr(this._delkaTOD)); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                double rozdil = this._delkaTOD;
                // Under 2160 (36 h) gives VelmiZavazne, under 2520 (42 h) gives Zavazne, and
                // anything else gives Mirne. For example, 2400 gives Zavazne, and 2600 gives Mirne
                // even though it is below the 2700 requested.
                if (rozdil < (36.0 * 60.0))
                    return AetrMessageZavaznost.VelmiZavazne;
                else if (rozdil < (42.0 * 60.0))
                    return AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get
            {
                return "7";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "8";
            }
        }
    }
}
