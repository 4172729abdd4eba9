using System.Configuration;

namespace BriraLin.Framework.ServiceModel
{
    /// <summary>Addresses of the results services: a setting (appSettings), this machine when unset.</summary>
    public static class ServiceAddressConst
    {
        public static string RvtProjectServiceAddress
        {
            get { return ConfigurationManager.AppSettings["RvtProjectServiceAddress"] ?? "http://localhost/RvtProject"; }
        }
    }
}
