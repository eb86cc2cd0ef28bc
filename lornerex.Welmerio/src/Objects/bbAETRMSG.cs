/*
 * Maps one row of the AETRMSG table: a message with a code, a time span, a week value and text,
 * linked to a driver, a user and a control. A row counts as a duplicate when driver, control,
 * code, both times, week and text all match. FindOrCreate uses that check to insert only when no
 * match exists, while Insert throws on a match. Load returns the messages of one control,
 * optionally narrowed to a driver and a time interval.
 */
using System;
using lornerex.App;
using lornerex.DBII;

using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("AETRMSG")]
    public class bbAETRMSG: bbTABLE_BASE, IbbDBIIImportable
    {
        // Message code of a manual activity entry; like the other hidden codes, its own name.
        public const string T_MAN_ACT = nameof(T_MAN_ACT);
        private long idAetrMsg;
        private long idRidici;
        private long idUzivatel;
        private long idKontrola;

        /// <summary>
        /// DAT_ZMENY is not part of the duplicate key, so a changed date alone never makes a row
        /// distinct.
        /// </summary>
        private DateTime datZmeny = DateTime.MinValue;
        private string kod = string.Empty;
        private DateTime casOd = DateTime.MinValue;
        private DateTime casDo = DateTime.MinValue;
        private string week = string.Empty;
        private string text = string.Empty;
        private string ridicJmeno = string.Empty;
        private string ridicPrijmeni = string.Empty;
        private string ridicPripis = string.Empty;

        /// <summary>
        /// Compares seven columns; ID_UZIVATEL and DAT_ZMENY are left out. The same message saved
        /// by two users is therefore one duplicate.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            var s = new bbDBSelectParams( false, true );
            s.Condition.AndEqualsRef( a.cz.닌늋(), ID_RIDICI );
            s.Condition.AndEqualsRef( a.cz.닌닂(), ID_KONTROLA );
            s.Condition.AndEquals( a.cz.닌늑(), KOD );
            s.Condition.AndEquals( a.cz.닌뉯(), CAS_OD );
            s.Condition.AndEquals( a.cz.닌늘(), CAS_DO );
            s.Condition.AndEquals( a.cz.닌다(), WEEK );
            s.Condition.AndEquals( a.cz.닌늞(), TEXT );
            return cmd.SelectFirst<bbAETRMSG>( s );
        }

        [bbDBFieldIdentity]
        public long ID_AETRMSG { get => idAetrMsg; set => idAetrMsg = value; }

        [bbDBFieldReference( "RIDICI", "", "ID_RIDICI", "FK_AETRMSG_RIDICI" )]
        public long ID_RIDICI { get => idRidici; set => idRidici = value; }

        [bbDBFieldReference( "UZIVATEL", "", "ID_UZIVATEL", "FK_AETRMSG_UZIVATEL" )]
        public long ID_UZIVATEL { get => idUzivatel; set => idUzivatel = value; }

        [bbDBFieldReference( "KONTROLA", "", "ID_KONTROLA", "FK_AETRMSG_KONTROLA", bbDBSQLJoinType.LeftJoin, true )]
        public long ID_KONTROLA { get => idKontrola; set => idKontrola = value; }

        [bbDBFieldValue(true)]
        public DateTime DAT_ZMENY { get => datZmeny; set => datZmeny = value; }
        
        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
        public string KOD { get => kod; set => kod = value; }
        
        [bbDBFieldValue(true)]
        public DateTime CAS_OD { get => casOd; set => casOd = value; }
        
        [bbDBFieldValue(true)]
        public DateTime CAS_DO { get => casDo; set => casDo = value; }
        
        [bbDBFieldValue(1, bbDBStringType.STRING_ASCII, true)]
        public string WEEK { get => week; set => week = value; }

        [bbDBFieldValue(255, bbDBStringType.STRING_ASCII, true)]
        public string TEXT { get => text; set => text = value; }
        
        [bbDBJoinedField( "RIDICI", "JMENO"  )]
        public string RIDIC_JMENO { get => ridicJmeno; set => ridicJmeno = value; }
        [bbDBJoinedField( "RIDICI", "PRIJMENI"  )]
        public string RIDIC_PRIJMENI { get => ridicPrijmeni; set => ridicPrijmeni = value; }
        [bbDBJoinedField( "RIDICI", "PRIPIS"  )]
        public string RIDIC_PRIPIS { get => ridicPripis; set => ridicPripis = value; }

        /// <summary>
        /// Built the same way as in bbAETRFIX but without display attributes; the setter likewise
        /// writes only the surname.
        /// </summary>
        public string STR_RIDIC { get { return ridicPrijmeni + a.cz.닌늣() + ridicJmeno + a.cz.닌늣() + ridicPripis; } set { ridicPrijmeni = value; } }

        /// <summary>
        /// Never throws on a duplicate and leaves a found row untouched. When a match exists, this
        /// object's ID_AETRMSG is not filled in from it.
        /// </summary>
        public void FindOrCreate( bbDBCommander cmd )
        {
            if( !(AllreadyExists( cmd ) is bbAETRMSG ) )
            {
                cmd.Insert( this );
            }
        }

        /// <summary>
        /// Selects by the identity column and returns whatever SelectFirst gives for that single
        /// id.
        /// </summary>
        public static bbAETRMSG LoadByID(bbDBCommander cmd, long ID_AETRMSG)
        {
            var s = new bbDBSelectParams( false, true );
            s.Condition.AndEqualsRef( a.cz.닌닄(), ID_AETRMSG );
            return cmd.SelectFirst<bbAETRMSG>( s );
        }

		/// <summary>
		/// The interval condition comes from CreateIntervalConditionVcetneNaKonci and uses both the
		/// start and end columns, whereas bbAETRFIX.Load tests only its start column. As there, the
		/// time filter applies only when CAS_OD is later than MinValue.
		/// </summary>
		public static bbAETRMSG[] Load( bbDBCommander cmd, long ID_KONTROLA, long ID_RIDICI, DateTime CAS_OD, DateTime CAS_DO )
        {
            var s = new bbDBSelectParams( false, true );
            s.Condition.AndEqualsRef( a.cz.닌닂(), ID_KONTROLA );
            if( ID_RIDICI > 0 )
                s.Condition.AndEqualsRef( a.cz.닌늋(), ID_RIDICI );
            if( CAS_OD > DateTime.MinValue )
            {
                s.Condition.AndCondition( bbDBSQLCondition.CreateIntervalConditionVcetneNaKonci( a.cz.닌뉯(), CAS_OD, a.cz.닌늘(), CAS_DO ) );
            }
            return cmd.Select<bbAETRMSG>( s );
        }

        /// <summary>
        /// Takes its message from the bbAETRMSG_LNG resource class, not from a static label class
        /// like bbAETRFIX.
        /// </summary>
        public void Insert( bbDBCommander cmd )
        {
            if( AllreadyExists( cmd ) != null )
            {
                throw new Exception( bbAETRMSG_LNG.strTentoZaznamJizExistuje );
            }
            cmd.Insert( this );
        }

        /// <summary>
        /// Throws only when the match is a different row by identity, so saving an unchanged row
        /// succeeds.
        /// </summary>
        public void Update( bbDBCommander cmd )
        {
            if( AllreadyExists( cmd ) is bbAETRMSG t && t.ID_AETRMSG != ID_AETRMSG )
            {
                throw new Exception( bbAETRMSG_LNG.strTentoZaznamJizExistuje );
            }
            cmd.Update( this, true );
        }
        
        public void Delete( bbDBCommander cmd, bool Cascade )
        {
            cmd.Delete( this );
        }
    }
}
