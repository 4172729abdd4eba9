/*
 * Holds an activated user's name and company as plain strings, with no XML attributes or
 * [Serializable] mark on the class.
 */
using BriraLin.RAC.ExtensionService.Core.Data;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Serializable
{
    public class ActivatedUserInfo
    {
        /// <summary>
        /// Returned and replaced unchanged by UserName, so null or empty values are stored as
        /// given.
        /// </summary>
        private string _username;
        /// <summary>
        /// 用戶名
        /// </summary>
        public string UserName
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        private string _companyname;
        /// <summary>
        /// 公司
        /// </summary>
        public string CompanyName
        {
            get
            {
                return _companyname;
            }
            set
            {
                _companyname = value;
            }
        }
    }
}
