/*
 * Base contract for activation managers. It checks whether a product is activated and loads, saves
 * and clears activation data. It also returns product names, the activated user, the install code
 * and the expiration time.
 */
using System.Collections.Generic;

using BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant;
using BriraLin.RAC.UserInterfaces.UI.Activate.Serializable;

using System;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle.Interface
{
    /// <summary>
    /// 激活管理器——功能接口
    /// </summary>
    internal interface IActivateManager
    {
        /// <summary>
        /// 检查功能是否都是激活
        /// </summary>
        /// <param name="activateType">产品</param>
        /// <returns></returns>
        bool IsActivated(Production activateType);
        void Load();
        void Save();
        /// <summary>
        /// The bool argument selects which product names are returned.
        /// </summary>
        IList<string> GetProductNames(bool isGetActivated);
        ActivatedUserInfo GetActivatedUserInfo();
        string GetInstallCode();
        DateTime GetExpirationTime();
        void Clear();
    }
}
