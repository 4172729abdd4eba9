using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    /// <summary>
    /// The type codes of the output rules' items, by component: the component type's number, for the bill
    /// quantities (qdll) and the quota quantities (qtll) alike.
    /// </summary>
    public static class ComponentTypeCodeLocator
    {
        public static string qtllLocateByComponentGuid(ComponentType component)
        {
            return ((int)component).ToString();
        }

        public static string qdllLocateByComponentGuid(ComponentType component)
        {
            return ((int)component).ToString();
        }

        /// <summary>
        /// The name of a type code: the name of the component type it numbers.
        /// </summary>
        public static string qtllLocateTypeNameByTypeCode(string typeCode)
        {
            return ((ComponentType)int.Parse(typeCode)).ToString();
        }

        public static string qdllLocateTypeNameByTypeCode(string typeCode)
        {
            return ((ComponentType)int.Parse(typeCode)).ToString();
        }
    }
}
