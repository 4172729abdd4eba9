/*
 * Activation manager backed by a file. It adds the file's path, a way to reset the file, and a
 * FileChanged event that callers can subscribe to.
 */
using System;

using BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant;
using BriraLin.RAC.UserInterfaces.UI.Activate.Serializable;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle.Interface
{
    /// <summary>
    /// 激活管理器——文件接口
    /// </summary>
    internal interface IActivateFileManager : IActivateManager
    {
        event Action FileChanged;

        string GetFilePath();

        void ResetFile();
    }
}
