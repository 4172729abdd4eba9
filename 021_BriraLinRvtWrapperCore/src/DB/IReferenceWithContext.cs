/*
 * Declares one hit from a reference intersector: its reference and its proximity value.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IReferenceWithContext
    {
        double Proximity { get; }
        IReference GetReference();
    }
}
