/*
 * Reports a crew-composition violation during driving over the period CAS_OD to CAS_DO. The
 * message carries no extra figures, uses ErrorClass None, and always has a fixed comment attached.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_TUR_msg_PorusenaOsadkaRizenim : n_TUR_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.None; }
        }


        public n_TUR_msg_PorusenaOsadkaRizenim()
        {
            // Both constructors create the comment, so every instance has a Poznamka whose text is
            // the fixed localized string from CommentMsg.
            Poznamka = new CommentMsg();
        }

        public n_TUR_msg_PorusenaOsadkaRizenim(DateTime CAS_OD, DateTime CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            Poznamka = new CommentMsg();
        }



        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_PorusenaOsadkaRizenim).PrepareParams(); }
        }



        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Unlike the rest messages, a longer span is worse here. For example, a
                // MinuteLength of 45 is Zavazne, exactly 60 is still Zavazne, and 61 is
                // VelmiZavazne.
                if (MinuteLength > 60) return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                if (MinuteLength > 30) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.Mirne;

            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek => a.cz.늩다();

        public override string Odstavec => a.cz.늍();


        /// <summary>
        /// Comment whose text is one localized string with no parameters.
        /// </summary>
        public class CommentMsg : AetrMessageComment
        {
            public override string Text
            {
                get
                {
                    return (string)n_TUR_LNG.n_TUR_cmt_RozhodnutiKontrolora;
                }
            }
        }

    }
}
