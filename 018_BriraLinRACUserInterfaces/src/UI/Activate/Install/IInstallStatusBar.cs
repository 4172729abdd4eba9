/*
 * Status bar for install progress. Start takes a list of product names, and Progressing takes a
 * step size and a status. Completed is an event that callers can subscribe to.
 */
using BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Install
{
    /// <summary>
    /// 安装状态栏——接口
    /// </summary>
    internal interface IInstallStatusBar
    {
        event Action Completed;
        
        void Start(IList<string> productNames);
        
        void Progressing(int perStep, StatusWithStep status);
    }
}
