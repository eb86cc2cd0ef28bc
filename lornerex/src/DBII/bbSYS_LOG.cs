/*
 * Writes and reads rows of the SYS_LOG table, each holding a UTC time, a message type and a
 * message text. Write inserts through a given commander. The WriteSafe overloads wrap it so that
 * any exception is swallowed, and one of them opens and disposes its own commander from bbApp.DB.
 */
using System;
using lornerex.App;

namespace lornerex.DBII
{
	[bbDBTable("SYS_LOG")]
	public class bbSYS_LOG : bbTABLE_BASE
    {
        public enum enMSG_TYPE
        {
            error = 1,
            warning = 2,
            message = 3,
        }

        private long _ID_SYS_LOG;
        private DateTime _CAS;
        private enMSG_TYPE _MSG_TYPE = enMSG_TYPE.message;
        private string _MESSAGE;

		[bbDBFieldIdentity()]
		public long ID_SYS_LOG
		{
			get { return _ID_SYS_LOG; }
			set { _ID_SYS_LOG = value; }
		}
		[bbDBFieldValue(true)]
		public DateTime CAS
		{
			get { return _CAS; }
			set { _CAS = value; }
		}
		public enMSG_TYPE MSG_TYPE
		{
			get { return _MSG_TYPE; }
			set { _MSG_TYPE = value; }
		}
		[bbDBFieldValue(0,bbDBStringType.TEXT,true)]
		public string MESSAGE
		{
			get { return _MESSAGE; }
			set { _MESSAGE = value; }
		}
		/// <summary>
		/// Any failure, including failing to open the commander, is ignored, so the caller gets no
		/// sign that the entry was lost.
		/// </summary>
		public static void WriteSafe(enMSG_TYPE msgType, string message)
		{
			try
			{
				using (bbDBCommander cmd = bbApp.DB.CreateCommander())
				{
					Write(cmd, msgType, message);
				}
			}
			catch { }
		}
        public static void WriteSafe(bbDBCommander cmd, enMSG_TYPE msgType, string message)
        {
            try
            {
                Write(cmd, msgType, message);
            }
            catch { }
        }
        public static void Write(bbDBCommander cmd, enMSG_TYPE msgType, string message)
        {
            bbSYS_LOG to = new bbSYS_LOG();
            to.CAS = DateTime.UtcNow;
            to.MSG_TYPE = msgType;
            to.MESSAGE = message;

			cmd.Insert(to, bbDBUpdateMode.MarkDatChange);
		}
		public static bbSYS_LOG[] Load(bbDBCommander cmd, int maxrows = 512)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			// Sorts by CAS descending, so the newest maxrows entries come back first.
			prms.Order.Add(new bbDBSQLOrderItem(lornerex.Constants.FIELD_CAS,false,true));
			return cmd.Select<bbSYS_LOG>(prms,maxrows);
		}
	}
}
