using Brivelor.Utils.Types;

namespace lornerex.Libs.FastII
{
}
