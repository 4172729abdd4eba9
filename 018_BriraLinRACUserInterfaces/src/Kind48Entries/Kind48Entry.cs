/*
 * Internal subclass whose only behaviour is passing the character '0', cast to the base's
 * parameter type, to its base constructor.
 */
using System.Runtime.CompilerServices;
using aWVpxmYHSfUFFGbni5w;
using CPmx4fI9SDun896HpbC;

namespace Kind48Entries
{
    class Kind48Entry: zMC8qiIcS9EmawrIdyT
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Kind48Entry()
            : base((eAKAODYSRkaSh0fgw80)'0')
        {
        }
    }
}
