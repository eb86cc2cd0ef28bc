/*
 * Holds one replaceable form provider for the whole program, starting as a bbFRMNullProvider
 * instance until Provider is assigned.
 */
using System.Windows.Forms;

namespace lornerex.Welmerio.Bussiness
{
    public static class bbFRM
    {
        private static IbbFRMProvider _Provider = new bbFRMNullProvider();
        public static IbbFRMProvider Provider
        {
            get { return _Provider; }
            set { _Provider = value; }
        }

    }
}
