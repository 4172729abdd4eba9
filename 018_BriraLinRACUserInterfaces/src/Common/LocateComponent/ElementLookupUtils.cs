/*
 * Looks up a model element by a Guid, copies its instance name to the clipboard and runs a
 * component search for that name in the locate-component window. The Window overload only turns
 * the WPF window into its Win32 handle and passes it to the handle overload, so both overloads end
 * in the same search.
 */
using System;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Instances;
using WinF = System.Windows.Forms;

namespace BriraLin.RAC.UserInterfaces.Common.LocateComponent
{
    public static partial class ElementLookupUtils
    {
        ///  <summary>
        /// 模型构件中查找
        /// </summary>
        /// <param name="mainWindow">主窗口</param>
        /// <param name="uiApp"></param>
        /// <param name="uuid"></param>
        public static void Lookup( Window mainWindow, UIApplication uiApp, Guid uuid )
        {
            // WindowInteropHelper gives the native handle that LocateComponentWindow.GetInstance
            // takes as its owner.
            Lookup( new System.Windows.Interop.WindowInteropHelper(mainWindow).Handle, uiApp, uuid );
        }

        public static void Lookup( IntPtr mainWindow, UIApplication uiApp, Guid uuid )
        {
            // The Guid is turned into an ElementId by the ElementId extension, and the element is
            // read from the active document only.
            dynamic element = uiApp.ActiveUIDocument.Document.GetElement( uuid.ElementId() );

            var instance = GetInstanceByElementId(element);
            // The clipboard is cleared first, so after this method it holds only the instance
            // name; Windows Forms SetText throws on a null or empty name.
            WinF.Clipboard.Clear();
            WinF.Clipboard.SetText(instance.Name);
            // The text box is filled before the click handler runs, and the name is also passed as
            // the handler's sender.
            LocateComponentWindow.GetInstance(uiApp,mainWindow).InstanceTxtSearchComponentName.Text = instance.Name;
            LocateComponentWindow.GetInstance(uiApp, mainWindow).BtnSearchComponent_Click(instance.Name, null);
        }
    }
}
