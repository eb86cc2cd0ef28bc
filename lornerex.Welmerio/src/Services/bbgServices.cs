/*
 * Holds the process-wide card, DBR and import services and starts all three together, once.
 */
using lornerex.WelmerioIII.Core.Services.DBRIII;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.Services
{
	using Import;

    public static class bbgServices
    {
        public static bbgCards_ths Cards
        {
            get
            {
                return _cards;
            }
        }

        public static bbgDBRIII_ths DBR
        {
            get
            {
                return _dbr;
            }
        }

        public static void StartAll(bbDBAppInfo info)
        {
            // Any call after the first returns at once, so the services are not started a second
            // time through this method.
            if (_started)
            {
                return;
            }

            _started = true;
            // Cards runs before DBR.Start, which receives it as an argument. Imports start last.
            Cards.Run();
            DBR.Start(info, Cards);
            Imports.Start(info);
        }

        private static bool _started = false;

        private static readonly bbgCards_ths _cards = new bbgCards_ths();

        private static readonly bbgDBRIII_ths _dbr = new bbgDBRIII_ths();

        public static bbgImportManager_ths Imports = new bbgImportManager_ths();

    }
}
