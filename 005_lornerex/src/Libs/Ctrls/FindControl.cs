using System.Windows.Forms;
using Brivelor.Utils.Tools;

namespace lornerex.Libs.Ctrls
{
}
