/*
 * Holds a Revit model path and releases it when the wrapper is disposed.
 */
namespace BriraLin.RvtWrapper.DB
{
    using Core.DB;

    public class ModelPath :
        IModelPath
    {
        public Autodesk.Revit.DB.ModelPath RvtModelPath { get; private set; }

        public ModelPath(Autodesk.Revit.DB.ModelPath path)
        {
            RvtModelPath = path;
        }

        public void Dispose()
        {
            RvtModelPath.Dispose();
            // After disposal the property reads null rather than a disposed Revit object.
            RvtModelPath = null;
        }
    }
}
