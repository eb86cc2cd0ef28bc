using lornerex.Classes;

namespace lornerex.Welmerio.AetrIII.Core
{
}
