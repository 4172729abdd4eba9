using WrappedObject = Autodesk.Revit.DB.Plumbing.PipeInsulationType;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// Translate Autodesk.Revit.DB.Plumbing.PipeInsulationType objects into IPipeInsulationType objects.
    /// </summary>
    [Mappings.WrapperMapping(typeof(WrappedObject), typeof(Core.DB.Plumbing.IPipeInsulationType), typeof(PipeInsulationType))]
    public class PipeInsulationType : ElementType, Core.DB.Plumbing.IPipeInsulationType
    {
    }
}
