/*
 * Decides whether Revit enables a command. It first looks in the configured add-in folder for a
 * required DLL, which is Front.Services.dll when the vendor id is "FRO" and Runtime.dll otherwise.
 * The result then depends on whether a server date-time can be read. Any exception makes the
 * command unavailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Architecture;
using System.IO;

using BriraLin.RAC.UserInterfaces.Addins.Addins;

namespace BriraLin.RAC.UserInterfaces.Addins.CmdAvailability
{
    public class ProjectSettingCmdAvailability : IExternalCommandAvailability
    {
        /// <summary>
        /// The UIApplication and CategorySet arguments are not read, so the answer is the same
        /// whatever document or selection is active.
        /// </summary>
        public bool IsCommandAvailable(UIApplication a, CategorySet c)
        {
            try
            {
                #region 修改代码
                string asmpath = AppVersionInfo.AddInPath; ;
                if (AppVersionInfo.VendorId == "FRO")
                {
                    // Directory.GetFiles throws when AddInPath is null, empty or not an existing
                    // directory, and the outer catch then returns false.
                    IEnumerable<string> files = Directory.GetFiles(AppVersionInfo.AddInPath, "Front.Services.dll");
                    if (files.Count<string>() == 0)
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.AppendLine("联审系统工程造价业务插件 - 验证当前插件部署目录结构");
                        msg.AppendLine("当前插件目录：" + asmpath);
                        msg.AppendLine("插件文件缺失，找不到" + asmpath + "路径下的Front.Services.dll");
                    }
                    #endregion
                }
                else
                {
                    IEnumerable<string> files = Directory.GetFiles(AppVersionInfo.AddInPath, "Runtime.dll");
                    if (files.Count<string>() == 0)
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.AppendLine("联审系统工程造价业务插件 - 验证当前插件部署目录结构");
                        msg.AppendLine("当前插件目录：" + asmpath);
                        msg.AppendLine("插件文件缺失，找不到" + asmpath + " 路径下的Runtime.dll");
                    }
                }
                DateTime dt = DateTime.MinValue;
                try
                {
                    dt = BasePropertiesHelper.ServerDateTime;
                    // default(DateTime) equals DateTime.MinValue, so both tests catch the same
                    // unset value and disable the command.
                    if (dt == default(DateTime) || dt == DateTime.MinValue)
                    {
                        return false;
                    }
                    return true;
                }
                catch (Exception)
                {
                    // A failure while reading ServerDateTime disables the command instead of
                    // letting the exception reach Revit.
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
