using Brivelor.Utils.Storage;
using System.Windows.Forms;

namespace TreeListUI
{
}
