using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Enhanced.Mazda;
using WelmeBex.OBD2.Enhanced.Toyota;
using WelmeBex.OBD2.Filter;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.Enhanced
{
}
