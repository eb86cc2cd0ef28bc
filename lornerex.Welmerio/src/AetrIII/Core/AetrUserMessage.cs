/*
 * A message that shows user-entered text: Text is UserText, with a fixed ID, type UserInfo,
 * Zavaznost Zadne and no article or paragraph.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;
using System.Xml.Serialization;
using lornerex.Welmerio.AetrIII.Properties;
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Core
{
    [AetrManualMessage]
    public class AetrUserMessage : AetrMessage
    {
        public override String Zakon
        {
            get { return uzivatelske; }
        }


        public override String ID
        {
            get { return "Uživatelské"; }
        }


        public override AetrMessageType Type
        {
            get { return AetrMessageType.UserInfo; }
        }


        public override AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessageZavaznost.Zadne; }
        }


        public override String Clanek
        {
            get { return Res.KOD_PRAZDNO; }
        }


        public override String Odstavec
        {
            get { return Res.KOD_PRAZDNO; }
        }


        public override String Text
        {
            get { return UserText; }
        }


        public override String ZakonKod
        {
            get { return uzivatelske; }
        }


        public override String ClanekOdstavec
        {
            get
            {
                return Res.KOD_PRAZDNO;
            }
        }


        public override String ClanekOdstavecPoruseni
        {
            get
            {
                // A null UserText falls back to KOD_PRAZDNO here.
                return Text ?? Res.KOD_PRAZDNO;
            }
        }


        public override String ZakonClanekOdstavec
        {
            get
            {
                return Zakon + ": ";
            }
        }


        public override String ZakonClanekOdstavecPoruseni
        {
            get
            {
                // Gives Zakon, then ": ", then the text. A null Text is concatenated as an empty
                // string.
                return ZakonClanekOdstavec + Text;
            }
        }
    }
}
