/*
 * Turns a Production choice into the 16-bit flag used for the HASP key. It starts from the shared
 * base constant in UIntConstant and sets one extra product bit taken from
 * HaspPLCs.HaspProductionCollection. Every result therefore carries the base bits. A value with no
 * case gets only the base.
 */
using BriraLin.BraletorHasp;


namespace BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant
{
    public class ProductionUtils
    {
        public static ushort GetProductionFlag(Production production)
        {
            HaspPLCs hasp = new HaspPLCs();

            // Seeding with BIMCFlag means the product bit is added on top of the base bits rather
            // than replacing them.
            ushort producion=0 | UIntConstant.BIMCFlag;
            switch (production)
            {
                case Production.钢筋:
                    // The cast is required because | on ushort operands yields int in C#; without
                    // it the assignment will not compile.
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.MD); //钢筋标识
                    break;
                case Production.安全:
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.DA); //安全标识
                    break;
                case Production.造价:
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.AE); //造价标识
                    break;
                case Production.机电:
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.AD); //机电标识
                    break;
                case Production.土建:
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.Concretion); //土建标识
                    break;
                case Production.机电漫游:
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.EMRoaming); //机电标识
                    break;
                case Production.土建漫游:
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.CIDO); //土建标识
                    break;
                case Production.净高检查:
                    producion = (ushort)(producion | HaspPLCs.HaspProductionCollection.NCT);//净高检查
                    break;
                // Any Production value not listed above returns BIMCFlag alone, with no product
                // bit set.
                default:
                    break;
            }

            return producion;
        }
    }
}
