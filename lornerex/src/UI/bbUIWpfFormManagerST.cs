using System.Windows;

namespace lornerex.UI
{
}
