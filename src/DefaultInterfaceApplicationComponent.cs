using melveLia.pApplication;
using melveLia.pProject;

namespace melveLia
{
}
