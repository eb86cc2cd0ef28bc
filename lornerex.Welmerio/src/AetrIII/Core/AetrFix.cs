/*
 * A correction entry with two constructors. One takes stored fields (ID, times, TYP, OSADKA, TOD,
 * author); the other carries a previous type, TYP_PRED, with a CAS_OD/CAS_DO range. Fields a
 * constructor does not set keep their defaults. The code strings for type, OSADKA and TOD are
 * mapped to shared static bbL labels for display, and TOD is also mapped to AetrFixTOD values. An
 * unknown code falls back to a TYP_pX label or to x_nemenit.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
	// zmena osadky nebo TOD
	public class AetrFix: ICloneable
	{
        public long ID
        {
            get => FID;
            set => FID = value;
        }
		public DateTime CAS
		{
			get => FCas;
			set => FCas = value;
		}
		public DateTime CAS_DO_DB
		{
			get => FCasDo;
			set => FCasDo = value;
		}
		public DateTime CAS_OPRAVY
		{
			get => FCasOpravy;
			set => FCasOpravy = value;
		}
		public string TYP_STR
		{
			get 
			{
				// Codes are compared in order; any other value, including the empty default, gives
				// typ_X.
				if ( TYP == AetrAnalyzer.TYP_PAU )
					return typ_PAU;
				if ( TYP == AetrAnalyzer.TYP_SLU )
					return typ_SLU;
				if ( TYP == AetrAnalyzer.TYP_PRA )
					return typ_PRA;
				if ( TYP == AetrAnalyzer.TYP_JIZ )
					return typ_JIZ;
				return typ_X;
			}
		}
		public string TYP
		{
			get => FTyp;
			set => FTyp = value;
		}
		public string OSADKA_STR
		{
			get 
			{
				// Any value other than OSADKA_ANO or OSADKA_NE, including the empty default, gives
				// typ_X.
				if ( FOsadka == AetrAnalyzer.OSADKA_ANO )
					return typ_ANO;
				if ( FOsadka == AetrAnalyzer.OSADKA_NE )
					return typ_NE;
				return typ_X;
			}
		}
		public string OSADKA
		{
			get => FOsadka;
			set => FOsadka = value;
		}

        public string TOD
		{
			get => FTOD;
			set => FTOD = value;
		}
        public AetrFixTOD TOD_FIX
        {
            get
            {
                // Maps TOD_STO to C_ctyrtydenni_storno and TOD_CTY to S_ctyrtydenni_staty. Every
                // other code, including the TOD_X default, gives x_nemenit.
                if ( FTOD == AetrAnalyzer.TOD_NE )
                    return AetrFixTOD.N_nepouzivat;
                if ( FTOD == AetrAnalyzer.TOD_POM )
                    return AetrFixTOD.P_pomocny;
                if ( FTOD == AetrAnalyzer.TOD_TYD )
                    return AetrFixTOD.T_tydenni;
                if ( FTOD == AetrAnalyzer.TOD_STO )
                    return AetrFixTOD.C_ctyrtydenni_storno;
                if ( FTOD == AetrAnalyzer.TOD_CTY )
                    return AetrFixTOD.S_ctyrtydenni_staty;
                    
                return AetrFixTOD.x_nemenit;
            }
        }
        public string TOD_STR
        {
            get 
			{
				// Unknown codes give tod_X, which is built from the same TYP_pX key as typ_X.
				if ( FTOD == AetrAnalyzer.TOD_NE )
					return tod_N;
				if ( FTOD == AetrAnalyzer.TOD_POM )
					return tod_P;
				if ( FTOD == AetrAnalyzer.TOD_TYD )
					return tod_T;
                if (FTOD == AetrAnalyzer.TOD_STO )
					return tod_C;
                if ( FTOD == AetrAnalyzer.TOD_CTY )
					return tod_S;

                return tod_X;
			}
		}
		public string OPRAVIL 
		{ 
			get => FOpravil;
			set => FOpravil = value;
		}

		public DateTime CAS_OD  // datum a cas od
		{
			get => FCAS_OD;
			set => FCAS_OD = value;
		}
		public DateTime CAS_DO
		{
			get => FCAS_DO;
			set => FCAS_DO = value;
		}

        private long FID;
		
		private DateTime FCas = DateTime.MinValue;
		private DateTime FCasDo = DateTime.MinValue;
		private DateTime FCasOpravy = DateTime.MinValue;

		private string FTyp = string.Empty;
		private string FOsadka = string.Empty;
		/// <summary>
		/// Defaults to TOD_X, so a fix made with the range constructor reports x_nemenit and tod_X.
		/// </summary>
		private string FTOD = AetrAnalyzer.TOD_X;
		private string FOpravil = string.Empty;

		/// <summary>
		/// Set only by the range constructor; the other constructor leaves it empty.
		/// </summary>
		public string TYP_PRED = string.Empty; //pro interni pouziti

		private DateTime FCAS_OD = DateTime.MinValue;  //datum a cas od
		private DateTime FCAS_DO = DateTime.MinValue;  //datum a cas do
		
		/// <summary>
		/// Neither constructor sets it, so it stays false until assigned.
		/// </summary>
		public bool OSADKA_PRED = false;

		/// <summary>
		/// This constructor leaves CAS_OD and CAS_DO at MinValue.
		/// </summary>
		public AetrFix(long ID, DateTime Cas, DateTime CasDo, DateTime CasOpravy, string TYP, string OSADKA, string TOD, string OPRAVIL)
		{
            FID = ID;
			this.CAS = Cas;
			this.CAS_DO_DB = CasDo;
			this.TYP = TYP;
			this.OSADKA = OSADKA;
            this.TOD = TOD;
            this.OPRAVIL = OPRAVIL;
			this.CAS_OPRAVY = CasOpravy;
		}

		/// <summary>
		/// This constructor leaves ID at 0 and TYP empty, so TYP_STR gives typ_X.
		/// </summary>
		public AetrFix(string TYP_PRED, DateTime CAS_OD, DateTime CAS_DO)         
		{
			this.TYP_PRED = TYP_PRED;
			this.CAS_OD = CAS_OD;
			this.CAS_DO = CAS_DO;
		}

        public object Clone()
        {
            //MemberwiseClone returns a shallow copy, so this one is fine for this class.
            return this.MemberwiseClone() as AetrFix;
        }

		/// <summary>
		/// Static labels are created once and shared by every instance.
		/// </summary>
		public static bbL typ_ANO = new bbL(AetrAnalyzer.TYP_pANO, "Aetr");
		public static bbL typ_JIZ = new bbL(AetrAnalyzer.TYP_pJIZ, "Aetr");
		public static bbL typ_NE = new bbL(AetrAnalyzer.TYP_pNE, "Aetr");
		public static bbL typ_PAU = new bbL(AetrAnalyzer.TYP_pPAU, "Aetr");
		public static bbL typ_PRA = new bbL(AetrAnalyzer.TYP_pPRA, "Aetr");
		public static bbL typ_SLU = new bbL(AetrAnalyzer.TYP_pSLU, "Aetr");
		public static bbL typ_X = new bbL(AetrAnalyzer.TYP_pX, "Aetr");
		public static bbL tod_N = new bbL(AetrAnalyzer.TOD_pNE, "Aetr");
		public static bbL tod_P = new bbL(AetrAnalyzer.TOD_pPOM, "Aetr");
		public static bbL tod_T = new bbL(AetrAnalyzer.TOD_pTYD, "Aetr");
		public static bbL tod_C = new bbL(AetrAnalyzer.TOD_pSTO, "Aetr");
		public static bbL tod_S = new bbL(AetrAnalyzer.TOD_pCTY, "Aetr");
		public static bbL tod_X = new bbL(AetrAnalyzer.TYP_pX, "Aetr");
	}
}
