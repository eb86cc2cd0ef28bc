/*
 * Holds shared bbL text objects as public static fields, each built from two a.cz values. Every
 * field passes the same second value, so the fields differ only by their first argument.
 * bbDMVozidloDruhCombo reads M1 through R from here as the texts of its combo entries.
 */
namespace lornerex.Welmerio.Objects
{
    public static class bbVOZIDLA_LNG
    {
        public  static lornerex.App.bbL Analogovy = new lornerex.App.bbL(a.cz.뉺늿(), a.cz.늍());
        public static lornerex.App.bbL Digitalni_G1 = new lornerex.App.bbL(a.cz.뉺뉸(), a.cz.늍());
        public static lornerex.App.bbL Digitalni_G2 = new lornerex.App.bbL(a.cz.뉺늪(), a.cz.늍());
        public static lornerex.App.bbL Digitalni_G22 = new lornerex.App.bbL(a.cz.뉺늳(), a.cz.늍());
        /// <summary>
        /// Fields are assigned once when the class is initialized, so every reader gets the same
        /// instance, and a reassignment would change it for all of them.
        /// </summary>
        public static lornerex.App.bbL M1 = new lornerex.App.bbL(a.cz.뉺늕(), a.cz.늍());
        public static lornerex.App.bbL M2 = new lornerex.App.bbL(a.cz.뉺뉨(), a.cz.늍());
        public static lornerex.App.bbL M3 = new lornerex.App.bbL(a.cz.뉺늌(), a.cz.늍());
        public static lornerex.App.bbL N1 = new lornerex.App.bbL(a.cz.뉺늜(), a.cz.늍());
        public static lornerex.App.bbL N2 = new lornerex.App.bbL(a.cz.뉺늟(), a.cz.늍());
        public static lornerex.App.bbL N3 = new lornerex.App.bbL(a.cz.뉺뉽(), a.cz.늍());
        public static lornerex.App.bbL Neni = new lornerex.App.bbL(a.cz.뉺뉺(), a.cz.늍());
        public static lornerex.App.bbL O1 = new lornerex.App.bbL(a.cz.뉺닝(), a.cz.늍());
        public static lornerex.App.bbL O2 = new lornerex.App.bbL(a.cz.뉺늚(), a.cz.늍());
        public static lornerex.App.bbL O3 = new lornerex.App.bbL(a.cz.뉺닊(), a.cz.늍());
        public static lornerex.App.bbL O4 = new lornerex.App.bbL(a.cz.뉺닋(), a.cz.늍());
        public static lornerex.App.bbL T = new lornerex.App.bbL(a.cz.뉺늹(), a.cz.늍());
        public static lornerex.App.bbL R = new lornerex.App.bbL(a.cz.뉺늴(), a.cz.늍());
        public static lornerex.App.bbL strVozidloSeZadanouRZJizExistuje = new lornerex.App.bbL(a.cz.뉺늼(), a.cz.늍());
    }
}
