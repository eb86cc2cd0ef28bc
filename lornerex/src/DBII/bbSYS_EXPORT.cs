/*
 * Maps the SYS_EXPORT table, whose rows record a change to a reference field of some table row
 * together with an export mark. Each row holds the table, the id field, the row id, the field name
 * and the old value. Insert writes a row marked not exported, Count and Load find rows by mark,
 * and Unmark sets a row back to exported. Clear passes a null condition to the commander's delete.
 */
namespace lornerex.DBII
{
	[bbDBTable("SYS_EXPORT")]
	public class bbSYS_EXPORT
	{
		private long _ID_SYS_EXPORT = 0;
		private string _TABLENAME = "";
		private string _TABLEIDFIELDNAME = "";
		private long _TABLEID = 0;
		private string _REF_FIELD = "";
		private long _REF_OLD_VALUE = 0;
		private long _REF_NEW_VALUE = 0;
		/// <summary>
		/// A fresh object defaults to exported; Insert overrides this for the rows it creates.
		/// </summary>
		private string _EXPORTMARK = lornerex.Constants.EXPORT_EXPORTED;

		[bbDBFieldIdentity()]
		public long ID_SYS_EXPORT
		{
			get { return _ID_SYS_EXPORT; }
			set { _ID_SYS_EXPORT = value; }
		}
		[bbDBFieldValue(128, bbDBStringType.STRING, true)]
		public string TABLENAME
		{
			get { return _TABLENAME; }
			set { _TABLENAME = value; }
		}
		[bbDBFieldValue(64, bbDBStringType.STRING, true)]
		public string TABLEIDFIELDNAME
		{
			get { return _TABLEIDFIELDNAME; }
			set { _TABLEIDFIELDNAME = value; }
		}
		[bbDBFieldValue(true)]
		public long TABLEID
		{
			get { return _TABLEID; }
			set { _TABLEID = value; }
		}
		[bbDBFieldValue(64, bbDBStringType.STRING, true)]
		public string REF_FIELD
		{
			get { return _REF_FIELD; }
			set { _REF_FIELD = value; }
		}
		[bbDBFieldValue(true)]
		public long REF_OLD_VALUE
		{
			get { return _REF_OLD_VALUE; }
			set { _REF_OLD_VALUE = value; }
		}
		[bbDBFieldValue(true)]
		public long REF_NEW_VALUE
		{
			get { return _REF_NEW_VALUE; }
			set { _REF_NEW_VALUE = value; }
		}
		[bbDBFieldExportMark()]
		public string EXPORTMARK
		{
			get { return _EXPORTMARK; }
			set { _EXPORTMARK = value; }
		}
		/// <summary>
		/// Counts only the rows whose mark equals EXPORT_NOT_EXPORTED.
		/// </summary>
		public static long Count(bbDBCommander cmd)
		{
			bbDBSQLCondition cond = new bbDBSQLCondition();
			cond.AndEquals(lornerex.Constants.FIELD_EXPORTMARK, lornerex.Constants.EXPORT_NOT_EXPORTED);
			return cmd.SelectCount(new bbSYS_EXPORT(),cond).AsLong;
		}
		/// <summary>
		/// An exportMark equal to STR_EMPTY adds no filter, and rowCount is passed on to the
		/// commander unchanged.
		/// </summary>
		public static bbSYS_EXPORT[] Load(bbDBCommander cmd,string exportMark, int rowCount)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			if (exportMark != lornerex.Constants.STR_EMPTY)
			{
				prms.Condition.AndEquals(lornerex.Constants.FIELD_EXPORTMARK, exportMark);
			}
            return cmd.Select<bbSYS_EXPORT>(prms, rowCount);
		}
		public static void Clear(bbDBCommander cmd)
		{
			cmd.Delete<bbSYS_EXPORT>(null);
		}
		/// <summary>
		/// Changes the mark in memory first and then updates the row, so the object and the row
		/// agree after the call.
		/// </summary>
		public void Unmark(bbDBCommander cmd)
		{
			EXPORTMARK = lornerex.Constants.EXPORT_EXPORTED;
			cmd.Update(this,true,bbDBUpdateMode.MarkDatChange);
		}
		/// <summary>
		/// REF_NEW_VALUE is not set here, so new rows keep 0 in it.
		/// </summary>
		public static void Insert(bbDBCommander cmd, string tableName, string idfieldname, long tableID, string fieldName, long oldValue)
		{
			bbSYS_EXPORT to = new bbSYS_EXPORT();
			to.TABLENAME = tableName;
			to.TABLEIDFIELDNAME = idfieldname;
			to.TABLEID = tableID;
			to.REF_FIELD = fieldName;
			to.REF_OLD_VALUE = oldValue;
			to.EXPORTMARK = lornerex.Constants.EXPORT_NOT_EXPORTED;
			cmd.Insert(to,bbDBUpdateMode.MarkDatChange);
		}
	}
}
