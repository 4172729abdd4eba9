/*
 * Converts between host model paths and the strings a user sees. Strings go to the host as they
 * are, while model paths are unwrapped before the host call and wrapped after it.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.Utilities
{
    /// <summary>
    /// Shared MEF part: model paths and the paths a user sees.
    /// </summary>
    [Export(typeof(IModelPathUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModelPathUtils : IModelPathUtils
    {
        public string ConvertModelPathToUserVisiblePath(IModelPath modelPath)
        {
            // Explicit cast: an argument that does not map to a host ModelPath throws
            // InvalidCastException.
            return Rvt.ModelPathUtils.ConvertModelPathToUserVisiblePath((Rvt.ModelPath)Convert.getRevitObject(modelPath));
        }

        public IModelPath ConvertUserVisiblePathToModelPath(string modelPath)
        {
            return Utils.Wrap<IModelPath>(Rvt.ModelPathUtils.ConvertUserVisiblePathToModelPath(modelPath));
        }

        public bool IsValidUserVisibleFullServerPath(string modelPath)
        {
            return Rvt.ModelPathUtils.IsValidUserVisibleFullServerPath(modelPath);
        }
    }
}
