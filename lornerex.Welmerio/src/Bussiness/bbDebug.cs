/*
 * Shows trace text in a message box, but only while the static TraceMode switch is on; it is off
 * by default.
 */
using System;
using System.Windows.Forms;

namespace lornerex.Welmerio.Bussiness
{
    public static class bbDebug
    {
        public static bool TraceMode = false;
        public static void Trace(String text)
        {
            if (TraceMode)
            {
                MessageBox.Show(text);
            }
        }
    }
}
