using System.Windows.Forms;

namespace lornerex.Libs.Ctrls
{
}
