/*
 * Holds report settings as public static bbAppSetting fields, all built with the APPLICATION value
 * context. Eight wrapper methods read and write named entries through four general-purpose
 * settings, one each for string, bool, double and DateTime, and the caller picks the entry by
 * passing a name beside the value. Every other field is a separately named setting, grouped by
 * prefix (Unit_, Duty_, WorkDay_, Night_, DKLErr_, DKLFill_, UNK_, DATALOAD_, DNC_, TSK_, ETR_,
 * REPSEL_ and others). Callers reach those directly, not through the wrappers. Because everything
 * is static, every caller in the process shares the same setting objects.
 */
using lornerex.App;
using System;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// As a static class it is never instantiated. Its field initialisers run before the first
	/// access to any of its static fields, so each setting object exists once per application
	/// domain.
	/// </summary>
	public static class REPParams
	{
		/// <summary>
		/// Writes to the shared REP_PARAM object, keyed by name and with USER access. GetParam
		/// reads the same object with the same key, so a value stored by SetParam with a name is
		/// the one GetParam with that name asks for.
		/// </summary>
		public static void SetParam(string name, string value) => REP_PARAM.SetValue(value, name, bbAppSettingsValueAccess.USER);
		/// <summary>
		/// Passes string.Empty as the first GetValue argument, in the same position where the other
		/// getters pass false, 0d and DateTime.Now. Each argument's type matches the type of its
		/// setting.
		/// </summary>
		public static string GetParam(string name) => REP_PARAM.GetValue(string.Empty, name);
        /// <summary>
        /// Each value type has its own setting object, so SetBool and SetDouble called with the
        /// same name write to different objects and do not overwrite each other.
        /// </summary>
        public static void SetBool(string name, bool value) => REP_PARAM_BOOL.SetValue(value, name, bbAppSettingsValueAccess.USER);
        public static bool GetBool(string name) => REP_PARAM_BOOL.GetValue(false, name);
        public static void SetDouble(string name, double value) => REP_PARAM_DOUBLE.SetValue(value, name, bbAppSettingsValueAccess.USER);
        public static double GetDouble(string name) => REP_PARAM_DOUBLE.GetValue(0d, name);
        public static void SetDateTime(string name, DateTime value) => REP_PARAM_DATETIME.SetValue(value, name, bbAppSettingsValueAccess.USER);
        /// <summary>
        /// DateTime.Now is evaluated again on every call. Unlike the constant arguments of the
        /// other getters, the value passed here changes from one call to the next.
        /// </summary>
        public static DateTime GetDateTime(string name) => REP_PARAM_DATETIME.GetValue(DateTime.Now, name);

        /// <summary>
        /// These four back the wrapper methods above. Being public static fields, they can also be
        /// used directly, which skips the USER access the wrappers always pass.
        /// </summary>
        public static bbAppSetting<string> REP_PARAM = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REP_PARAM_BOOL = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<double> REP_PARAM_DOUBLE = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<DateTime> REP_PARAM_DATETIME = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// The Unit_ flags pass false as a second constructor argument, as do the Duty_, TSK_ and
		/// several other bool settings. Most remaining fields pass only the context.
		/// </summary>
		public static bbAppSetting<bool> REPSET_Unit_dathhmm = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_dathm = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_dathod = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_datmin = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_sumhodmin = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_sumhhmm = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_sumHHmm = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_sumhm = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_sumhod = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Unit_summin = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		/// <summary>
		/// Nine Duty_ bool settings follow, some sharing a stem with an extra suffix (pra, praOUT,
		/// praCNN; bp, bpall, bpmin; slu, sluPOH). Each is a separate object, so setting one does
		/// not change its relatives.
		/// </summary>
		public static bbAppSetting<bool> REPSET_Duty_jiz = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_pra = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_slu = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_bp = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_bpall = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_bpmin = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_praOUT = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_praCNN = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_Duty_sluPOH = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		/// <summary>
		/// Each WorkDay_ suffix (week, wknd, hld) has one bool flag and two doubles, hour and min.
		/// That makes three flags and six doubles, and none of the doubles gets a second
		/// constructor argument.
		/// </summary>
		public static bbAppSetting<bool> REPSET_WorkDay_week = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_WorkDay_wknd = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_WorkDay_hld = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<double> REPSET_WorkDay_weekhour = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<double> REPSET_WorkDay_weekmin = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<double> REPSET_WorkDay_wkndhour = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<double> REPSET_WorkDay_wkndmin = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<double> REPSET_WorkDay_hldhour = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<double> REPSET_WorkDay_hldmin = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// Start and end are stored as two independent DateTime settings. Nothing here checks that
		/// start precedes end.
		/// </summary>
		public static bbAppSetting<DateTime> REPSET_Night_start = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<DateTime> REPSET_Night_end = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// The nine DKLErr_ flags form a grid: each of the prefixes out, cnn and slu is combined
		/// with each of the suffixes jiz, pra and slu.
		/// </summary>
		public static bbAppSetting<bool> REPSET_DKLErr_outjiz = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_outpra = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_outslu = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_cnnjiz = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_cnnpra = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_cnnslu = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_slujiz = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_slupra = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLErr_sluslu = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// The last four DKLFill_ suffixes (makeplace, makedate, signplace, signdate) match the
		/// four REPSEL_dkl value settings at the end of the class.
		/// </summary>
		public static bbAppSetting<bool> REPSET_DKLFill_save = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLFill_makeplace = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLFill_makedate = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLFill_signplace = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DKLFill_signdate = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// The UNK_ group mixes types: most entries are bool, irrelevant and minor are long, and
		/// usertext is string. Callers must use the matching generic type when reading each one.
		/// </summary>
		public static bbAppSetting<bool> REPSET_UNK_print = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_infoinsert = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<long> REPSET_UNK_irrelevant = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_inserr = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSET_UNK_usertext = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<long> REPSET_UNK_minor = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_ErrInt = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_ErrAut = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_ErrSel = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_165_33_2 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_165_33_21 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_165_34_3 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_165_36_1 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_165_36_2 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_UNK_AETR_12_2 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_KM_graf = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSET_VALUT_home = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<double> REPSET_Accel = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_CHECKTO_24 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_TIMETO_24 = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// DATALOAD_ pairs a bool flag with a string: usrunk goes with unktext, and usrhand goes
		/// with handtext.
		/// </summary>
		public static bbAppSetting<bool> REPSET_DATALOAD_usrunk = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSET_DATALOAD_unktext = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_DATALOAD_usrhand = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSET_DATALOAD_handtext = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// Both DNC_ values are stored as long, not double like WorkDay_ hours and minutes.
		/// </summary>
		public static bbAppSetting<long> REPSET_DNC_km = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<long> REPSET_DNC_time = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_TSK_autcheck = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_TSK_auttextnote = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		/// <summary>
		/// This is the only setting in the class constructed with true. DialUserPath beside it is
		/// the only one constructed with string.Empty.
		/// </summary>
		public static bbAppSetting<bool> REPSET_ETR_DialDefault = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, true);
		public static bbAppSetting<string> REPSET_ETR_DialUserPath = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, string.Empty);
		public static bbAppSetting<string> REPSET_TSKETR_filedials = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSET_TSKETR_center = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<bool> REPSET_Update = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<bool> REPSET_HeadPCR = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
		public static bbAppSetting<string> REPSET_FrmNoPresentToCheck_usertext = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// REPSEL_ fields use a different prefix from the REPSET_ ones. casod and casdo form a
		/// DateTime pair, and driver, car and firm are each held as a long id setting plus a string
		/// str setting. The id and str settings are written separately, so a caller that changes
		/// one must change the other to keep them matching.
		/// </summary>
		public static bbAppSetting<DateTime> REPSEL_casod = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<DateTime> REPSEL_casdo = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<long> REPSEL_iddriver = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSEL_strdriver = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<long> REPSEL_idcar = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSEL_strcar = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<long> REPSEL_idfirm = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSEL_strfirm = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		/// <summary>
		/// These four hold the date and place values, typed DateTime and string, whose suffixes
		/// match the DKLFill_ makedate, makeplace, signdate and signplace flags.
		/// </summary>
		public static bbAppSetting<DateTime> REPSEL_dklmakedate = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSEL_dklmakeplace = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<DateTime> REPSEL_dklsigndate = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION);
		public static bbAppSetting<string> REPSEL_dklsignplace = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
    }
}
