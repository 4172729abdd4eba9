/*
 * Runs the scheme check. It requires an active MethodStandard, makes the project document active,
 * and continues only if ShareExternalCommands.CheckDocumentChanged returns true. It then primes
 * the shared AutoCheckWindow singleton with this command and the element mode, and lets
 * WindowsInit compute ResultFlg. Depending on that flag, it either opens the window modally or
 * shows an information message.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.GclZaojiaAPI;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.DB;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 方案复核
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class AutoMethodCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            //判断方案是否创建并激活
            MethodStandard activeMethodStandard = DataContextManager.Instance.CreateMethodStandardModelInstance().GetMethodStandard();
            // A null standard means no scheme has been created and activated. The else branch
            // tells the user so and still returns Succeeded rather than Cancelled.
            if (activeMethodStandard != null)
            {

                // ActivateProject is called only when ProjectDoc reports that it is not active, so
                // an already active project is not activated again.
                if (!DocumentService.Instance.ProjectDoc.IsActive)
                {                   
                    ProjectBindingManager.Instance.ActivateProject(DocumentService.Instance.ProjectDoc);
                }

                // 检查模型是否被修改
                if (ShareExternalCommands.CheckDocumentChanged(commandData))
                {
                  
                    // Mpart and Command are set before WindowsInit, so initialisation sees this
                    // command and the model-element mode. A false CheckDocumentChanged skips all
                    // of this and returns Cancelled.
                    AutoCheckWindow.Instance.Mpart = ECheckModelPart.ModelElement;
                    AutoCheckWindow.Instance.Command = this;

                    if (WindowSwitch.ShowAutoEngineer())
                    {
                        AutoCheckWindow.Instance.WindowsInit();
                        // ResultFlg is read only after WindowsInit. GoOn opens the modal check
                        // window, while each other listed flag hides the window from the taskbar
                        // and calls ShowInformation instead.
                        if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.GoOn)
                        {
                            AutoCheckWindow.Instance.ShowDialog();
                        }
                        else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.Nothing)
                        {
                            AutoCheckWindow.Instance.ShowInTaskbar = false;
                            AutoCheckWindow.Instance.ShowInformation(this);
                        }
                        else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.Unopenned)
                        {
                            AutoCheckWindow.Instance.ShowInTaskbar = false;
                            AutoCheckWindow.Instance.ShowInformation(this);
                        }
                        else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.HasActive)
                        {
                            AutoCheckWindow.Instance.ShowInTaskbar = false;
                            AutoCheckWindow.Instance.ShowInformation(this);
                        }
                        else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.UpLoadDataSerErr)
                        {
                            AutoCheckWindow.Instance.ShowInTaskbar = false;
                            AutoCheckWindow.Instance.ShowInformation(this);
                        }
                        else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.GetDataSerErr)
                        {
                            AutoCheckWindow.Instance.ShowInTaskbar = false;
                            // GetDataSerErr and Nomodeldata pass false as the second
                            // ShowInformation argument; Nothing, Unopenned, HasActive and
                            // UpLoadDataSerErr use the one-argument call.
                            AutoCheckWindow.Instance.ShowInformation(this, false);
                        }
                        else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.Nomodeldata)
                        {
                            AutoCheckWindow.Instance.ShowInTaskbar = false;
                            AutoCheckWindow.Instance.ShowInformation(this, false);
                        }
                    }
                    // A flag not tested above, such as Succeed or Fail, shows nothing yet still
                    // returns Succeeded, as does a false ShowAutoEngineer.
                    return Result.Succeeded;
                }
                else
                {
                    return Result.Cancelled;
                }
                
            }
            else
            {
                Shell.Windows.MessageBox.ShowBox("请先新建并激活方案!", Shell.Windows.MessageBoxButton.OK, Shell.Windows.MessageBoxType.Ok);
                return Result.Succeeded;
            } 
        }
    }
}
