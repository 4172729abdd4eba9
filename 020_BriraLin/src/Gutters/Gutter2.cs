/*
 * Wraps a Revit Gutter for IGutter on top of the hosted-sweep wrapper, adding read and write
 * access to its gutter type through GutterType2.
 */
namespace Gutters
{
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;
    using BriraLin.RvtWrapper.Extensions;
    using GutterTypes;
    using HostedSweeps;

    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Architecture.Gutter), typeof(IGutter), typeof(Gutter2))]
    internal class Gutter2 : HostedSweepWrapper, IGutter
    {
        public override void AddSegment(IReference c)
        {
            base.AddSegment(c);
        }

        public IGutterType GutterType
        {
            get
            {
                // `as` yields null rather than throwing when Revit's value is not a GutterType,
                // and each read creates a fresh wrapper.
                return new GutterType2(this.ToRevitGutter().GutterType as Autodesk.Revit.DB.Architecture.GutterType);
            }
            set
            {
                // Only values that rebase() to GutterType2 are accepted; any other IGutterType
                // implementation throws InvalidCastException.
                this.ToRevitGutter().GutterType = ((GutterType2)value.rebase()).ToRevitGutterType();
            }
        }

        internal Autodesk.Revit.DB.Architecture.Gutter ToRevitGutter()
        {
            return (Autodesk.Revit.DB.Architecture.Gutter)this._Ix;
        }
    }
}
