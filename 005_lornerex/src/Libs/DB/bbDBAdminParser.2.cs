using lornerex.DBII;
using Brivelor.Utils.Storage;
using Brivelor.Utils.Storage.Exceptions;

namespace lornerex.Libs.DB
{
}
