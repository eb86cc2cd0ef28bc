/*
 * Defines six localized labels, a begin text and an end text for each of card, manual entry and
 * vehicle unit; each bbL takes two a.cz values.
 */
using System.Xml.Serialization;

using lornerex.App;

namespace lornerex.Welmerio.Objects
{
    public static partial class bbRIDICI_SMENY_LNG
    {
        public static bbL BeginCard = new bbL(a.cz.늪뉵(), a.cz.늍());
        public static bbL BeginManually = new bbL(a.cz.늪뉦(), a.cz.늍());
        public static bbL BeginVehicleUnit = new bbL(a.cz.늪늤(), a.cz.늍());
        public static bbL EndCard = new bbL(a.cz.늪늇(), a.cz.늍());
        public static bbL EndManually = new bbL(a.cz.늪뉹(), a.cz.늍());
        public static bbL EndVehicleUnit = new bbL(a.cz.늪늦(), a.cz.늍());
    }
}
