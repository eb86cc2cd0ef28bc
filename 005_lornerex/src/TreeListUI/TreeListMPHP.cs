using Brivelor.Utils.Storage;

namespace TreeListUI
{
}
