using WrappedObject = Autodesk.Revit.DB.Plumbing.PipeInsulation;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// Translate Autodesk.Revit.DB.Plumbing.PipeInsulation objects into IPipeInsulation objects.
    /// </summary>
    [Mappings.WrapperMapping(typeof(WrappedObject), typeof(Core.DB.Plumbing.IPipeInsulation), typeof(PipeInsulation))]
    public class PipeInsulation : InsulationLiningBase, Core.DB.Plumbing.IPipeInsulation
    {
    }
}
