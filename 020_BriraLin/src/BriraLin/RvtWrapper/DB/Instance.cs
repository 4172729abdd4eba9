/*
 * Wraps a Revit Instance on top of the Element wrapper and returns its transform as an ITransform.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class Instance : Element, IInstance
    {
        public Instance(Autodesk.Revit.DB.Instance instance)
            : base(instance)
        {
        }

        protected Instance()
        {
        }

        public new Autodesk.Revit.DB.Instance RvtInstance
        {
            get { return ctx as Autodesk.Revit.DB.Instance; }
        }

        public ITransform GetTransform()
        {
            // RvtInstance is null when ctx is not a Revit Instance, and this call then throws.
            return RvtInstance.GetTransform().Wrap();
        }
    }
}
