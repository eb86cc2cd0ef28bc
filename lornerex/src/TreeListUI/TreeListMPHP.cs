
namespace TreeListUI
{
}
