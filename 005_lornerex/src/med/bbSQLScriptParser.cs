using Brivelor.Utils.Collections;
using med;

namespace med
{
}
