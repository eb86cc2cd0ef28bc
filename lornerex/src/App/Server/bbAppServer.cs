/*
 * Holds the server base address and an API key; the key starts as the shared empty text and is
 * changed only through Initialize.
 */
namespace lornerex.App.Server
{
    public class bbAppServer
    {
        #region constructor
        internal bbAppServer()
        {
        }
        #endregion constructor

        #region events
        #endregion events

        #region definitions
        public const string SERVER = "https://portal.example/";

        private string _ApiKey = d.dp.stringEmpty;
        #endregion definitions

        #region public
        public string ApiKey { get => _ApiKey; private set => _ApiKey = value; }

        /// <summary>
        /// set API key, set null for keyless
        /// </summary>
        public void Initialize(string apiKey)
        {
            // Null is replaced by the shared empty text, which is how the key-free case is set.
            ApiKey = apiKey ?? d.dp.stringEmpty;
        }
        #endregion public
    }
}
