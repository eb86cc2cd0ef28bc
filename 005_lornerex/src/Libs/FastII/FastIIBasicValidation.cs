
namespace lornerex.Libs.FastII
{
}
