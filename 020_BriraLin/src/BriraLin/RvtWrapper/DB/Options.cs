/*
 * Owns a new Revit geometry options object and exposes its settings through the wrapper interface.
 */
namespace BriraLin.RvtWrapper.DB
{
    using Core.DB;

    public class Options :
        IOptions
    {
        public Autodesk.Revit.DB.Options RvtOptions { get; private set; }

        public Options()
        {
            RvtOptions = new Autodesk.Revit.DB.Options();
        }

        #region IOptions implementation
        public bool ComputeReferences
        {
            get { return RvtOptions.ComputeReferences; }
            set { RvtOptions.ComputeReferences = value; }
        }

        public ViewDetailLevel DetailLevel
        {
            get { return RvtOptions.DetailLevel.ToDom(); }
            // The wrapper detail level is converted to Revit's value on write and converted back
            // on read.
            set { RvtOptions.DetailLevel = value.ToRevit(); }
        }
        #endregion // IOptions implementation
    }
}
