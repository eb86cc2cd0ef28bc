/*
 * Base for this family's messages: Zakon is fixed to the norma text, and ZakonKod equals the code
 * that n_589_MHD returns as Name.
 */
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public abstract class n_589_MHD_message : AetrMessage
    {
        public override string Zakon => (string)n_589_MHD_LNG.norma;
        public override string ZakonKod => a.cz.늂늭();

        protected n_589_MHD_message()
        {
        }
    }
}
