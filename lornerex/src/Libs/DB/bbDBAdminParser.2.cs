using lornerex.DBII;

namespace lornerex.Libs.DB
{
}
