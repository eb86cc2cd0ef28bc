/*
 * User reminders: each message keeps its own TERMIN date and PREDSTIH in CONFIG. ProcessAll checks
 * each of the current user's messages against the current time. Configure returns false, so this
 * type has nothing to set up.
 */
using System;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using lornerex.App;
using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.WatchDog
{
    public static class bbWDUSER_LNG
    {
        public static bbL strDo = new bbL("do", bbConvert.bbNull);
    }
    public class bbWDUSER : bbWD
    {
        public override bool Configure(ref string config)
        {
            return false;
        }
        public void ProcessMessage(bbDBCommander cmd, bbWD_MESSAGES msg)
        {
            // Cleared so that Update runs only when AKTIVNI or TERMIN actually changes.
            msg.Changed = false;

            bbWDParams p2 = new bbWDParams(msg.CONFIG);
            // A missing TERMIN falls back to now, which makes the message active at once. With
            // TERMIN on day D and PREDSTIH 3, the message is active from D-3.
            DateTime d2 = p2.GetDate("TERMIN", DateTime.Now);
            int predstihValue = p2.GetInt("PREDSTIH", 3);

            if (d2.AddDays(-predstihValue) <= DateTime.Now)
                msg.AKTIVNI = bbConvert.bbTrueString;
            else
                msg.AKTIVNI = bbConvert.bbFalseString;

            msg.TERMIN = bbWDUSER_LNG.strDo + d2.ToShortDateString();

            if (msg.Changed) cmd.Update(msg);
        }
        public override void ProcessAll(bbDBAppInfo info)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // All messages are checked on this one commander, which is disposed after the
                // loop.
                bbWD_MESSAGES[] mm = bbWD_MESSAGES.Load(cmd, info.Uzivatel.ID_UZIVATEL, 0); 

                foreach (bbWD_MESSAGES msg in mm)
                {
                    ProcessMessage(cmd, msg);
                }
            }
        }

    }
}
