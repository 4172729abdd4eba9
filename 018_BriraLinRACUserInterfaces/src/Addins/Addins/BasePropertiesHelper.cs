using System;
using ActivateClients;

namespace BriraLin.RAC.UserInterfaces.Addins.Addins
{
    /// <summary>
    /// Values the add-in takes from its licence server.
    /// </summary>
    public static class BasePropertiesHelper
    {
        /// <summary>
        /// The licence server's time (the activation service's); its failures (no server, refusal) reach the caller.
        /// </summary>
        public static DateTime ServerDateTime
        {
            get { return ActivateServiceClient.GetInstance().GetServerTime(); }
        }
    }
}
