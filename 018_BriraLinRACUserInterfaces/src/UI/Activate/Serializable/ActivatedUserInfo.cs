/*
 * Carries an activated user's company name and user name as plain strings.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.Serializable
{
    using System;

    public class ActivatedUserInfo
    {
        public string CompanyName { get; set; }

        public string UserName { get; set; }
    }
}
