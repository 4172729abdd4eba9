/*
 * UI application contract: the active UI document, the underlying application, and opening a
 * document by path, which returns it as a UI document.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.DB;
using System;

namespace BriraLin.RvtWrapper.Core.UI {
    public interface IUIApplication : IDisposable {
        IUIDocument ActiveUIDocument {
            get;
        }
        IApplication Application {
            get;
        }
        IUIDocument OpenAndActivateDocument(string documentPath);
    }
}
