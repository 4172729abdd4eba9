/*
 * Opens the link-check window through the shared LinkDocManagement singleton after a rights check,
 * and turns a Fail flag left on that singleton into a cancelled command.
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
using BriraLin.RAC.UserInterfaces.Addins.Ribbon;


namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.LinkDocument
{
    /// <summary>
    /// 链接构件检查
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class LinkDocManagementCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            #region 2013/2014/2015/2016

            // The flag is reset first so that the Fail test below reflects this run rather than a
            // value left on the singleton by an earlier one.
            LinkDocManagement.Instance.ResultFlg = UITypeResult.Succeed;
            if (WindowsRight.AuthorityCheck(MenuButton.链接提资))
            {
                LinkDocManagement.Instance.Command = this;
                LinkDocManagement.Instance.Mpart = ECheckModelPart.ModelLink;
                if (WindowSwitch.ShowLinkDocAutoEngineer())
                {
                    LinkDocManagement.Instance.WindowsInit();
                }

                if(LinkDocManagement.Instance.ResultFlg == UITypeResult.Fail)
                {
                    return Result.Cancelled;
                }
            }
            else
            {
                // Without the 链接提资 right, the rights window is shown and the command cancels
                // without setting the singleton's other fields.
                EnumWindowsSwitch.SwitchWindows(EnumWindows.MainWindowRightsShow);
                return Result.Cancelled;
            }

           
            #endregion
            return Result.Succeeded;
        }
    }
}
