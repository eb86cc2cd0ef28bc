using System.Windows.Forms;

namespace TreeListUI
{
}
