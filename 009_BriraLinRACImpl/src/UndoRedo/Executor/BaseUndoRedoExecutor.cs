/*
 * Shared base for the undo/redo executors. The Revit model manager comes in through a MEF import,
 * and the component and property managers are reached through it.
 */
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using PvLogiciels.dotNetProtector.Runtime.Attributes;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    [SecureClass]
    public abstract class BaseUndoRedoExecutor
    {
        #region import/export

        [Import]
        protected IRevitModelManager RevitModelManager { get; set; }

        #endregion

        #region protected properties

        /// <summary>
        /// This is read from the current model on every access, so it follows a model switch. The
        /// import must be filled before it is used.
        /// </summary>
        protected IModelComponentManager ModelComponentManager
        {
            get
            {
                return RevitModelManager.CurrentModel.ModelComponentManager;
            }
        }
        protected IPropertyManager PropertyManager
        {
            get
            {
                return RevitModelManager.CurrentModel.ComponentPropertyMgr;
            }
        }
        #endregion
    }
}
