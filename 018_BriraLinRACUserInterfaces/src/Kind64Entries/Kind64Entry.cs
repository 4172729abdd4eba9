/*
 * Internal subclass whose only behaviour is passing the character '@', cast to the base's
 * parameter type, to its base constructor.
 */
using System.Runtime.CompilerServices;
using aWVpxmYHSfUFFGbni5w;
using CPmx4fI9SDun896HpbC;

namespace Kind64Entries
{
    class Kind64Entry: zMC8qiIcS9EmawrIdyT
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Kind64Entry()
            : base((eAKAODYSRkaSh0fgw80)'@')
        {
        }
    }
}
