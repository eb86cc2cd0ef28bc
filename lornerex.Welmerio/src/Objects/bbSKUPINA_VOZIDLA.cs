/*
 * Records which vehicles belong to which groups as link rows with a group ID, a vehicle ID and an
 * INHERITED flag, and brings in the group name and the vehicle's SPZ text through joined fields.
 * PridejVozidlo finds the pair with Find and either inserts it or updates only a changed INHERITED
 * flag, while OdeberVozidlo deletes every row for the pair. Load and LoadSkupiny read link rows
 * for one group or one vehicle. SubselectID_VOZIDLA returns an unexecuted select of a group's
 * vehicle IDs that other queries can embed.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Resources;
using System.ComponentModel;
namespace lornerex.Welmerio.Objects
{
	[bbDBTable("SKUPINA_VOZIDLA")]
	[bbDBExportFullMarked]
	public class bbSKUPINA_VOZIDLA : bbTABLE_BASE, IbbDBIIImportable
    {
        #region IbbDBIIImportable Members

        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams prm = new bbDBSelectParams(false, false);
            prm.Condition.AndEqualsRef(_bbSKUPINA_VOZIDLA._ID_SKUPINA, ID_SKUPINA);
            prm.Condition.AndEqualsRef(_bbSKUPINA_VOZIDLA._ID_VOZIDLA, ID_VOZIDLA);
            // INHERITED is part of the match, so a row for the same pair with the other flag value
            // is not treated as existing.
            prm.Condition.AndEquals(_bbSKUPINA_VOZIDLA._INHERITED, INHERITED);
            return cmd.SelectFirst<bbSKUPINA_VOZIDLA>(prm);
        }

        #endregion

        private long _ID_SKUPINA_VOZIDLA;
        /// <summary>
        /// ID vazby skupina-vozidlo
        /// </summary>
        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_SKUPINA_VOZIDLA
        {
            get { return _ID_SKUPINA_VOZIDLA; }
            set { _ID_SKUPINA_VOZIDLA = value; }
        }
        private long _ID_VOZIDLA;
        [bbDBFieldReference(BizTransWrapper.bbVOZIDLA._TABLE, 
            "", 
            BizTransWrapper.bbVOZIDLA._ID_VOZIDLA, 
            "FK_SVOZIDLA_VOZIDLA",
            bbDBSQLJoinType.LeftJoin)]
        [Category("ID")]
        public long ID_VOZIDLA
        {
            get { return _ID_VOZIDLA; }
            set { _ID_VOZIDLA = value; }
        }
        private long _ID_SKUPINA;

        [bbDBFieldReference(_bbSKUPINA._TABLE, 
            "", 
            _bbSKUPINA._ID_SKUPINA, 
            "FK_SVOZIDLA_SKUPINA",
            bbDBSQLJoinType.LeftJoin)]
        [Category("Main")]
        public long ID_SKUPINA
        {
            get { return _ID_SKUPINA; }
            set { _ID_SKUPINA = value; }
        }
		private bool _INHERITED = false;

		[bbDBFieldValue(true)]
		public bool INHERITED
		{
			get { return _INHERITED; }
			set { _INHERITED = value; }
		}
		/// <summary>
		/// Holds the cz.SKUPINA resource text until a loaded row overwrites it with the joined
		/// group name.
		/// </summary>
		private string _SKUPINA_NAZEV = global::lornerex.Welmerio.Resources.cz.SKUPINA;

		[bbDBJoinedField(_bbSKUPINA._TABLE, 
			_bbSKUPINA._NAZEV)]
		[bbDMCaption("Název skupiny")]
		[bbDMMeasureValue("Tohle je dlouhy nazev skupiny")]
		[Category("Main")]
		public string SKUPINA_NAZEV
		{
			get { return _SKUPINA_NAZEV; }
			set { _SKUPINA_NAZEV = value; }
		}
		private string _STR_VOZIDLO = string.Empty;
		/// <summary>
		/// Read from the vehicle's SPZ column through the ID_VOZIDLA reference; it stays empty
		/// until a row is loaded.
		/// </summary>
		[bbDBJoinedField(BizTransWrapper.bbVOZIDLA._TABLE, BizTransWrapper.bbVOZIDLA._SPZ)]
		[bbDMCaption("Vozidlo")]
		[bbDMMeasureValue("01234567890")]
		[Category("ID")]
		public string STR_VOZIDLO
		{
			get { return _STR_VOZIDLO; }
			set { _STR_VOZIDLO = value; }
		}
		public System.Drawing.Image INHERITED_IMG { get {
				if (INHERITED == false)
					return null;
				// Uses the image resource kept under the driver link class, so inherited vehicle
				// and driver rows show the same marker.
				return global::lornerex.Welmerio.bb.Welmerio.Objects.bbSKUPINA_RIDICI_IMG.inheritedJPG;
			} }
		public static bbSKUPINA_VOZIDLA Find(bbDBCommander cmd, long ID_SKUPINA, long ID_VOZIDLA)
		{
			bbDBSelectParams prm = new bbDBSelectParams(false, false);
			// Matches group and vehicle only, so a row is found whatever its INHERITED value.
			prm.Condition.AndEqualsRef(_bbSKUPINA_VOZIDLA._ID_SKUPINA, ID_SKUPINA);
			prm.Condition.AndEqualsRef(_bbSKUPINA_VOZIDLA._ID_VOZIDLA, ID_VOZIDLA);
			return cmd.SelectFirst<bbSKUPINA_VOZIDLA>(prm);
		}
		/// <summary>
		/// Prida vozidlo do skupiny
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="ID_SKUPINA"></param>
		/// <param name="ID_VOZIDLA"></param>
		public static void PridejVozidlo(bbDBCommander cmd, long ID_SKUPINA, long ID_VOZIDLA, bool INHERITED)
		{
			// Finding by pair first means a repeat call with a different flag changes the existing
			// row rather than inserting a second one.
			bbSKUPINA_VOZIDLA sv = Find(cmd, ID_SKUPINA, ID_VOZIDLA);
			if (sv == null)
			{
				sv = new bbSKUPINA_VOZIDLA();
				sv.ID_SKUPINA = ID_SKUPINA;
				sv.ID_VOZIDLA = ID_VOZIDLA;
				sv.INHERITED = INHERITED;
				cmd.Insert(sv);
			}
			else
			{//update
				// No write happens when the stored flag already equals the requested one.
				if (sv.INHERITED != INHERITED)
				{
					sv.INHERITED = INHERITED;
					cmd.Update(sv,true);
				}
			}
				
		}
		/// <summary>
		/// Odebere vozidlo ze skupiny.
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="ID_SKUPINA"></param>
		/// <param name="ID_VOZIDLA"></param>
		public static void OdeberVozidlo(bbDBCommander cmd, long ID_SKUPINA, long ID_VOZIDLA)
		{
			// Deletes all rows for the pair regardless of INHERITED; a pair that is not stored
			// deletes nothing.
			bbDBSQLCondition dbc = new bbDBSQLCondition();
			dbc.AndEquals(_bbSKUPINA_VOZIDLA._ID_SKUPINA, ID_SKUPINA);
			dbc.AndEquals(_bbSKUPINA_VOZIDLA._ID_VOZIDLA, ID_VOZIDLA);
			cmd.Delete<bbSKUPINA_VOZIDLA>(dbc);

		}

		/// <summary>
		///  Nacte VOZIDLA pro SKUPINU, vc. zdedeneho
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="ID_SKUPINA"></param>
		/// <returns></returns>
		public static bbSKUPINA_VOZIDLA[] Load(bbDBCommander cmd, long ID_SKUPINA)
		{
			bbDBSelectParams prm = new bbDBSelectParams(false, true);
			// The group column is qualified with the link table name; unlike the driver Load, no
			// extra join is added.
			prm.Condition.AndEquals(_bbSKUPINA_VOZIDLA._TABLE,_bbSKUPINA_VOZIDLA._ID_SKUPINA, ID_SKUPINA);

			return cmd.Select<bbSKUPINA_VOZIDLA>(prm, -1);
		}
		
		/// <summary>
		/// vrati subselect na ID_VOZIDLA pro skupinu s ID_SKUPINA
		/// </summary>
		/// <param name="ID_SKUPINA"></param>
		/// <returns></returns>
		public static bbDBSQLSelect SubselectID_VOZIDLA(long ID_SKUPINA)
		{//SELECT SKUPINA_VOZIDLA.ID_VOZIDLA FROM SKUPINA_VOZIDLA WHERE (SKUPINA_VOZIDLA.ID_SKUPINA=1)
			// Only builds the query; the caller decides where to embed it or run it.
			bbDBSQLSelect select = new bbDBSQLSelect();
			select.Table.TableName = _bbSKUPINA_VOZIDLA._TABLE;
			select.Fields.AddField(_bbSKUPINA_VOZIDLA._ID_VOZIDLA);
			select.Condition.AndEquals(_bbSKUPINA_VOZIDLA._ID_SKUPINA, ID_SKUPINA);
			return select;
		}
		public static bbSKUPINA_VOZIDLA[] LoadSkupiny(bbDBCommander cmd, long ID_VOZIDLA)
		{
			bbDBSelectParams prm = new bbDBSelectParams(false, true);
			// Lists every group the vehicle is linked to, with either INHERITED value.
			prm.Condition.AndEquals(_bbSKUPINA_VOZIDLA._ID_VOZIDLA, ID_VOZIDLA);
			return cmd.Select<bbSKUPINA_VOZIDLA>(prm, -1);
		}
	}
}
