using CL = CommonTypes;

namespace Data
{
}
