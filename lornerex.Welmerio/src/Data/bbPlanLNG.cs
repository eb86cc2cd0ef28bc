/*
 * Declares two shared bbL text entries, each built from a lookup key and a Czech display text, for
 * plan limits.
 */
using lornerex.App;
using lornerex.Calc;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Data
{
    public static class bbPlanLNG
    {
        public static bbL MaximaRizeni = new bbL("MaximóuRiízéní", "Maximální délka řízení");
        public static bbL MinimaOdpocinku = new bbL("MinimóuOúpoèinku", "Minimální délka odpočinku");
    }
}
