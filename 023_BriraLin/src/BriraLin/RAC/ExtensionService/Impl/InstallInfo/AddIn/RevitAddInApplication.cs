/*
 * Adds a Name to the fields inherited from RevitAddInItem; the name is stored as given, with no
 * link to AddInId or ClientIdString.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    using System.Runtime.CompilerServices;

    public class RevitAddInApplication : RevitAddInItem
    {
        private string _Name;

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Name = value;
            }
        }
    }
}
