using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.UI
{
    /// <summary>
    /// The host as the add-in sees it: its application, whose active document is the project model's.
    /// </summary>
    public class RevitGlobalsUtils
    {
        private static readonly RevitGlobalsUtils current = new RevitGlobalsUtils();

        public static RevitGlobalsUtils Current
        {
            get { return current; }
        }

        public RevitApp App
        {
            get { return new RevitApp(); }
        }
    }

    public class RevitApp
    {
        public IDocument ActiveDocument
        {
            get
            {
                var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.Document;
            }
        }
    }
}
