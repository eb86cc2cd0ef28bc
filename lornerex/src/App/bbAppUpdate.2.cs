using System.Windows.Forms;

namespace lornerex.App
{
}
