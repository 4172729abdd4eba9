/*
 * Declares operations on Revit models through an IUIApplication: gathering them, adding one by
 * path, unloading a path's links, and deleting a model either by object or by path.
 */
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    public interface IRevitModelService
    {
        void GetRevitModels( IUIApplication uiapp );

        IRevitModel AddRevitModel( IUIApplication uiapp, string pathName );

        void UnloadRevitLinks( string pathName );

        void DeleteRevitModel( IRevitModel revitModel );

        void DeleteRevitModel( IUIApplication uiapp, string pathName, bool closeDoc = false );
    }
}
