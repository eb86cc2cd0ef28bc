using med;

namespace med
{
}
