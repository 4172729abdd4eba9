/*
 * Gutter element that is a hosted sweep; its gutter type can be read and replaced.
 */
namespace BriraLin.RvtWrapper.Core.DB.Architecture {
    public interface IGutter : IHostedSweep, IHostObject, IElement {
        IGutterType GutterType {
            get;
            set;
        }
    }
}
