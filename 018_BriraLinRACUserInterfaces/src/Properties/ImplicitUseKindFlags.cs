/*
 * Flag bits. Default, though declared first, combines 1, 2 and 4 into 7 and leaves out
 * InstantiatedNoFixedConstructorSignature (8).
 */
using System;

namespace BriraLin.RAC.UserInterfaces.Properties
{
	[Flags]
    public enum ImplicitUseKindFlags
    {
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
