/*
 * Stores driver membership in groups as link rows that carry a group ID, a driver ID and an
 * INHERITED flag, plus display fields filled by joins to the group, driver and firm tables.
 * PridejRidice uses Find, which matches on group and driver only, to insert a missing pair or to
 * update just its INHERITED flag. OdeberRidice deletes by the same pair. Load and LoadSkupiny read
 * link rows for one group or one driver, and SubselectID_RIDICI builds, without running it, a
 * select of a group's driver IDs for other queries to embed.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Resources;
using System.ComponentModel;
namespace lornerex.Welmerio.Objects
{
    [bbDBTable("SKUPINA_RIDICI")]
    [bbDBExportFullMarked]
    public class bbSKUPINA_RIDICI : bbTABLE_BASE, IbbDBIIImportable
    {
        #region IbbDBIIImportable Members

        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams prm = new bbDBSelectParams(false, false);
            // Unlike Find, this also matches INHERITED, so a stored row for the same group and
            // driver with the other flag value is not reported as existing.
            prm.Condition.AndEqualsRef(_bbSKUPINA_RIDICI._ID_SKUPINA, ID_SKUPINA);
            prm.Condition.AndEqualsRef(_bbSKUPINA_RIDICI._ID_RIDICI, ID_RIDICI);
            prm.Condition.AndEqualsRef(_bbSKUPINA_RIDICI._INHERITED, INHERITED);
            return cmd.SelectFirst<bbSKUPINA_RIDICI>(prm);
        }

        #endregion

        private long _ID_SKUPINA_RIDICI;
        /// <summary>
        /// ID 
        /// </summary>
        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_SKUPINA_RIDICI
        {
            get { return _ID_SKUPINA_RIDICI; }
            set { _ID_SKUPINA_RIDICI = value; }
        }
        private long _ID_RIDICI;
        [bbDBFieldReference(BizTransWrapper.bbRIDICI._TABLE, 
                            "", 
                            BizTransWrapper.bbRIDICI._ID_RIDICI,
                            "FK_SRIDICI_RIDICI",
                            bbDBSQLJoinType.LeftJoin)]
        [bbDMCaption("Řidič")]
        [Category("ID")]
        public long ID_RIDICI
        {
            get { return _ID_RIDICI; }
            set { _ID_RIDICI = value; }
        }
        private long _ID_SKUPINA;

        [bbDBFieldReference(_bbSKUPINA._TABLE, "", _bbSKUPINA._ID_SKUPINA, "FK_SRIDICI_SKUPINA", bbDBSQLJoinType.LeftJoin)]
        [Category("Main")]
        public long ID_SKUPINA
        {
            get { return _ID_SKUPINA; }
            set { _ID_SKUPINA = value; }
        }
		/// <summary>
		/// Defaults to false, which makes INHERITED_IMG return null for a newly created row.
		/// </summary>
		private bool _INHERITED = false;

		[bbDBFieldValue(true)]
		public bool INHERITED
		{
			get { return _INHERITED; }
			set { _INHERITED = value; }
		}
		/// <summary>
		/// Starts with the cz.SKUPINA resource text and keeps it until a loaded row overwrites it
		/// with the joined group name.
		/// </summary>
		private string _SKUPINA_NAZEV = global::lornerex.Welmerio.Resources.cz.SKUPINA;

		[bbDBJoinedField(_bbSKUPINA._TABLE, _bbSKUPINA._NAZEV)]
		[bbDMCaption("Název skupiny")]
		[bbDMMeasureValue("Tohle je dlouhy nazev skupiny")]
		[Category("Main")]
		public string SKUPINA_NAZEV
		{
			get { return _SKUPINA_NAZEV; }
			set { _SKUPINA_NAZEV = value; }
		}
		private string _RIDIC_JMENO = string.Empty;
		[bbDBJoinedField(bbRIDICI._TABLE, bbRIDICI._JMENO)]
		public string RIDIC_JMENO
		{
			get { return _RIDIC_JMENO; }
			set { _RIDIC_JMENO = value; }
		}
		
		private string _RIDIC_PRIJMENI = string.Empty;
		[bbDBJoinedField(bbRIDICI._TABLE, bbRIDICI._PRIJMENI)]
		public string RIDIC_PRIJMENI
		{
			get { return _RIDIC_PRIJMENI; }
			set { _RIDIC_PRIJMENI = value; }
		}
		
		private string _RIDIC_PRIPIS = string.Empty;
		[bbDBJoinedField(bbRIDICI._TABLE, bbRIDICI._PRIPIS)]
		public string RIDIC_PRIPIS
		{
			get { return _RIDIC_PRIPIS; }
			set { _RIDIC_PRIPIS = value; }
		}
		
		[bbDMCaption("Řidič")]
		[bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
		[Category("Main")]
		public string STR_RIDIC
		{
			// Joins surname, first name and annotation with cz.MEZERA between each; with an empty
			// annotation the text still ends in the separator, e.g. surname A and name B give A,
			// separator, B, separator.
			get { return RIDIC_PRIJMENI + cz.MEZERA + RIDIC_JMENO +
				cz.MEZERA + RIDIC_PRIPIS; }
			// Setting replaces only RIDIC_PRIJMENI, so the first name and annotation keep their
			// values and the getter still appends them.
			set { RIDIC_PRIJMENI = value; }
		}
		
		private string _STR_FIRMA = string.Empty;
		[bbDBJoinedField(BizTransWrapper.bbFIRMY._TABLE,BizTransWrapper.bbFIRMY._NAZEV)]
		[bbDMCaption("Firma")]
		[bbDMMeasureValue("Hubertova prvni dopravni s.r.o.")]
		[Category("ID")]
		public string STR_FIRMA
		{
			get { return _STR_FIRMA; }
			set { _STR_FIRMA = value; }
		}
		public System.Drawing.Image INHERITED_IMG { get {
				// Non-inherited rows get null, so only inherited memberships carry the image.
				if (INHERITED == false)
					return null;
				return global::lornerex.Welmerio.bb.Welmerio.Objects.bbSKUPINA_RIDICI_IMG.inheritedJPG;
			} }
		public static bbSKUPINA_RIDICI Find(bbDBCommander cmd,long ID_SKUPINA, long ID_RIDICI)
		{
			bbDBSelectParams prm = new bbDBSelectParams(false, false);
			// INHERITED is not part of the match, so the first row for the pair is returned
			// whichever flag it has.
			prm.Condition.AndEqualsRef(_bbSKUPINA_RIDICI._ID_SKUPINA, ID_SKUPINA);
			prm.Condition.AndEqualsRef(_bbSKUPINA_RIDICI._ID_RIDICI, ID_RIDICI);
			return cmd.SelectFirst<bbSKUPINA_RIDICI>(prm);
		}
		/// <summary>
		/// Prida ridice do skupiny
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="ID_SKUPINA"></param>
		/// <param name="ID_RIDICI"></param>
		public static void PridejRidice(bbDBCommander cmd, long ID_SKUPINA, long ID_RIDICI, bool INHERITED)
		{
			// Looking the pair up first means a repeat call with a different flag changes the
			// existing row instead of adding another.
			bbSKUPINA_RIDICI sr = Find(cmd, ID_SKUPINA, ID_RIDICI);
			if (sr == null)
			{ 
				sr = new bbSKUPINA_RIDICI();
				sr.ID_SKUPINA = ID_SKUPINA;
				sr.ID_RIDICI = ID_RIDICI;
				sr.INHERITED = INHERITED;
				cmd.Insert(sr);
			}
			else
			{//update
				// Writes only when the flag actually changes, so a call that repeats the stored
				// state does nothing.
				if (sr.INHERITED != INHERITED)
				{
					sr.INHERITED = INHERITED;
					cmd.Update(sr,true);
				}
			}

		}
		/// <summary>
		/// Odebere ridice ze skupiny.
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="ID_SKUPINA"></param>
		/// <param name="ID_RIDICI"></param>
		public static void OdeberRidice(bbDBCommander cmd, long ID_SKUPINA, long ID_RIDICI)
		{
			// Removes every row for the pair, with either INHERITED value.
			bbDBSQLCondition dbc = new bbDBSQLCondition();
			dbc.AndEquals(_bbSKUPINA_RIDICI._ID_SKUPINA, ID_SKUPINA);
			dbc.AndEquals(_bbSKUPINA_RIDICI._ID_RIDICI, ID_RIDICI);
			cmd.Delete<bbSKUPINA_RIDICI>(dbc);

		}

		/// <summary>
		///  Nacte RIDIKY pro SKUPINU, vc. zdedeneho
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="ID_SKUPINA"></param>
		/// <returns></returns>
		public static bbSKUPINA_RIDICI[] Load(bbDBCommander cmd, long ID_SKUPINA)
		{
			bbDBSelectParams prm = new bbDBSelectParams(false, true);
			// Adds a left join between FIRMY and RIDICI on ID_DOP_FIRMY, which links the firm
			// table whose name STR_FIRMA reads to each driver row; LoadSkupiny adds no such join.
			prm.Joins.AddJoin(bbDBSQLJoinType.LeftJoin,
					BizTransWrapper.bbFIRMY._TABLE,
					"",
					bbRIDICI._ID_DOP_FIRMY,
					bbRIDICI._TABLE,
					bbRIDICI._ID_DOP_FIRMY);
			// The column is qualified with the link table name, so ID_SKUPINA refers to the link
			// row's column among the joined tables.
			prm.Condition.AndEquals(_bbSKUPINA_RIDICI._TABLE,_bbSKUPINA_RIDICI._ID_SKUPINA, ID_SKUPINA);
			return cmd.Select<bbSKUPINA_RIDICI>(prm, -1);
		}

		public static bbSKUPINA_RIDICI[] LoadSkupiny(bbDBCommander cmd, long ID_RIDICI)
		{
			bbDBSelectParams prm = new bbDBSelectParams(false, true);
			// Filters by driver only, so the result lists every group the driver belongs to, with
			// either INHERITED value.
			prm.Condition.AndEquals(_bbSKUPINA_RIDICI._ID_RIDICI, ID_RIDICI);
			return cmd.Select<bbSKUPINA_RIDICI>(prm, -1);
		}
        public static bbDBSQLSelect SubselectID_RIDICI(long ID_SKUPINA)
        {
            // Only builds the query object; nothing is sent to the database here.
            bbDBSQLSelect select = new bbDBSQLSelect();
            select.Table.TableName = _bbSKUPINA_RIDICI._TABLE;
            select.Fields.AddField(_bbSKUPINA_RIDICI._ID_RIDICI);
            select.Condition.AndEquals(_bbSKUPINA_RIDICI._ID_SKUPINA, ID_SKUPINA);
            return select;
        }
	}
}
