/*
 * Keeps an in-memory log of SQL text paired with timestamped messages, newest first, with a size
 * cap.
 */
using d;
using System;
using System.Collections.Generic;

namespace lornerex.DBII
{
    public class bbDBMessage
    {
        public string SQL;
        public string Message;

        public bbDBMessage(string sql, string message)
        {
            SQL = sql;
            Message = message;
        }

    }

    public class bbDBMessages
    {
        private List<bbDBMessage> ln = new List<bbDBMessage>();

        private const int _max_message_count= 100;

        public List<bbDBMessage> Messages { get { return ln; }}

        public void Message(string sql,string text)
        {
            text = DateTime.Now.ToString(dp.Pýcha) + text;

            // Inserting at index 0 keeps the newest entry first. Once the count reaches 100, the
            // oldest entry is removed, so at most 99 remain.
            ln.Insert(0, new bbDBMessage(sql,text));

            while (ln.Count == _max_message_count) ln.RemoveAt(_max_message_count-1);
        }


    }
}
