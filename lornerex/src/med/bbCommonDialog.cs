using lornerex.Libs;
using System.Windows.Forms;

namespace med {
}
