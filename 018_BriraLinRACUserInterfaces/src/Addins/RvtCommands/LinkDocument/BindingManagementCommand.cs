/*
 * Entry point for the link-binding command. It stops early when
 * ActiveDocExtension.isInitBindingCheckSucceed is set or when no binding options exist. Otherwise
 * it primes the shared LinkDocManagement singleton and opens it as a modal window. The singleton's
 * fields are set before WindowsInit and ShowDialog run, so the window starts with this command,
 * the link mode and a Succeed flag.
 */
using System.Windows;
using BriraLin.RAC.UserInterfaces;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper;
using BriraLin.GclZaojiaAPI;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.UI.LinkDocument;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.LinkDocument
{
    /// <summary>
    /// 链接构件绑定
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class BindingManagementCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            #region 2013/2014/2015/2016
            #region 2013/2014/2015/2016升级修改版

            // A true flag shows a balloon asking for check rules and cancels; only a false flag
            // reaches the binding-options test.
            if (ActiveDocExtension.isInitBindingCheckSucceed)
            {
                BalloonTip.Show("2", "构件提资失败\n请配置检查规则！", 200, 100);
                return Result.Cancelled;
            }
            else
            {
                //校验规则
                if (ActiveDocExtension.ObjectResult.
                         LstLinkProviderBindingOptions.Count == 0)
                {
                    // Either answer cancels the command; OK only opens the rule-binding window
                    // first.
                    if (System.Windows.MessageBox.Show("【构件提资失败】 \r\n链接模型未绑定规则！\r\n是否转入【规则绑定】界面？", "错误!", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.OK)
                    {
                        WindowSwitch.SwitchBindingManagementOptionsWindow();
                    }
                    return Result.Cancelled;
                }

                LinkDocManagement.Instance.ResultFlg = UITypeResult.Succeed;
                LinkDocManagement.Instance.Command = this;
                LinkDocManagement.Instance.Mpart = ECheckModelPart.ModelLink;
                LinkDocManagement.Instance.SynchroniseFlag = false;

                if (WindowSwitch.ShowLinkDocAutoEngineer())
                {

                    LinkDocManagement.Instance.WindowsInit(0);
                    LinkDocManagement.Instance.ShowDialog();
                }

            }
            #endregion
            // Succeeded is returned even when ShowLinkDocAutoEngineer returns false and no window
            // opens.
            return Result.Succeeded;

            #endregion
        }
    }
}
