/*
 * Wraps a Revit UI application and hands out wrapper objects for its active document and its
 * application services, building a new wrapper on each property read. Opening a document goes
 * through Revit and then returns the active document through the same property.
 */
using System;
using BriraLin.RvtWrapper.Core.UI;
using Application = BriraLin.RvtWrapper.ApplicationServices.Application;
using IApplication = BriraLin.RvtWrapper.Core.ApplicationServices.IApplication;
namespace BriraLin.RvtWrapper.UI 
{
    /// <summary>
    /// A wrapper for a (sealed) Autodesk.Revit.UI.UIApplication object.
    /// This object also wraps a corresponding Autodesk.Revit.ApplicationServices.Application object.
    /// </summary>
    public class UIApplication : IUIApplication, IDisposable
    {
        private Autodesk.Revit.UI.UIApplication RevitUiApplication;

        internal Autodesk.Revit.UI.UIApplication GetRevitApplication()
        {
            return RevitUiApplication;
        }

        private void SetRevitUiApplication(Autodesk.Revit.UI.UIApplication revitUiApplication)
        {
            RevitUiApplication = revitUiApplication;
        }

        #region Constructors

        public UIApplication(Autodesk.Revit.UI.UIApplication revitUiApplication)
        {
            RevitUiApplication = revitUiApplication;
        }

        #endregion


        public IUIDocument ActiveUIDocument
        {
            get
            {
                // Revit gives null when no document is active; the conditional passes that null
                // through instead of wrapping it, so callers must check for null.
                var activeRevitUIDocument = RevitUiApplication.ActiveUIDocument;
                var activeUIDocument = 
                    activeRevitUIDocument == null 
                        ? (IUIDocument) null 
                        : new UIDocument(activeRevitUIDocument);
                return activeUIDocument;
            }
        }

        public IApplication Application
        {
            get
            {
                var revitApplication = RevitUiApplication.Application;
                // A new Application wrapper is made on every read, so two reads give different
                // wrapper objects around the same Revit application.
                return new Application(revitApplication);
            }
        }

        public IUIDocument OpenAndActivateDocument(string documentPath)
        {
            RevitUiApplication.OpenAndActivateDocument(documentPath);
            // Reads the active document after Revit has opened the file, so the result goes
            // through the null check in ActiveUIDocument.
            return ActiveUIDocument;
        }

        public void Dispose()
        {
          
        }
    }
}
