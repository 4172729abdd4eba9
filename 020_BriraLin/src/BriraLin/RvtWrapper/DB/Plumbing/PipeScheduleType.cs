using WrappedObject = Autodesk.Revit.DB.Plumbing.PipeScheduleType;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// Translate Autodesk.Revit.DB.Plumbing.PipeScheduleType objects into IPipeScheduleType objects.
    /// </summary>
    [Mappings.WrapperMapping(typeof(WrappedObject), typeof(Core.DB.Plumbing.IPipeScheduleType), typeof(PipeScheduleType))]
    public class PipeScheduleType : ElementType, Core.DB.Plumbing.IPipeScheduleType
    {
    }
}
