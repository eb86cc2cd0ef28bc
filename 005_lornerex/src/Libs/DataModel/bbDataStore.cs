
namespace lornerex.Libs.DataModel
{
}
