using Brivelor.Utils.Storage;
using Brivelor.Utils.Types;
using Brivelor.Forms.Utils;
using System.Windows.Forms;
using lornerex.Libs.TypeExtension;

using Brivelor.Forms.Ctrls;
using Brivelor.Utils.Reflection;
using lornerex.Libs.Ctrls;
namespace lornerex.Libs.DataModel
{
    /// <summary>
    /// Only the sender is passed, so handlers read the new value from the sender.
    /// </summary>
    public delegate void DMValueChanged(object Sender);
}
