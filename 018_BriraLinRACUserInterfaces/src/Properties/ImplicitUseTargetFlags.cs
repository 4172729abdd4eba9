/*
 * Default equals Itself, 1; WithMembers combines both bits into 3.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.Properties
{
	[Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
