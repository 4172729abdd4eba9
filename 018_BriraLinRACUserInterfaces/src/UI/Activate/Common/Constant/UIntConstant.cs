/*
 * Holds the base 16-bit flag that ProductionUtils ORs into every product flag.
 */
using System;
using BriraLin.BraletorHasp;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant
{
    public class UIntConstant
    {
        public const UInt16 BIMCFlag = 0xD210;
    }
}
