using Brivelor.Utils.Net;
using Brivelor.Utils.Release;
using Brivelor.Utils.Storage;
using Brivelor.Utils.Types;
using System.Windows.Forms;

namespace lornerex.App
{
}
