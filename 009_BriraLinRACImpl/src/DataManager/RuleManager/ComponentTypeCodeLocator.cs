using BriraLin.RAC.Core.DB.Component.Types;

namespace Request_Raf_Coreieratemp
{
    /// <summary>
    /// The type codes the output rules keep their items under, by component: a component's items are
    /// grouped under its class name, for the bill quantities (qdll) and the quota quantities (qtll)
    /// alike.
    /// </summary>
    public static class Request_Raf_Core_Plan_FilesAPI_EBS_ENTPWBS_HostServiceAPI
    {
        public static string qtllLocateByComponentGuid(ComponentType component)
        {
            return component.ToString();
        }

        public static string qdllLocateByComponentGuid(ComponentType component)
        {
            return component.ToString();
        }

        /// <summary>
        /// The name of a type code: the component class name it is.
        /// </summary>
        public static string qtllLocateTypeNameByTypeCode(string typeCode)
        {
            return typeCode;
        }

        public static string qdllLocateTypeNameByTypeCode(string typeCode)
        {
            return typeCode;
        }
    }
}
