using Accessibility;
using lornerex.Libs.TypeExtension;
using Brivelor.Utils.Cloner;
using Brivelor.Utils.Storage;
using Brivelor.Utils.Storage.Vodka;
using Brivelor.Utils.Types;

namespace lornerex.Libs.DataModel
{
}
