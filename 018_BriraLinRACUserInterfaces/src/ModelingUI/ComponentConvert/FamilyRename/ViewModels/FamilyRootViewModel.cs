using System.Linq;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels
{
    /// <summary>
    /// The root of the family tree (category nodes holding family nodes); the search key shows the
    /// families whose name holds it.
    /// </summary>
    public class FamilyRootViewModel : FamilyTreeNode
    {
        private string searchKey = string.Empty;

        public string SearchKey
        {
            get { return this.searchKey; }
            set
            {
                this.searchKey = value ?? string.Empty;
                this.RaisePropertyChanged(() => this.SearchKey);
                // A category opens when one of its families matches.
                foreach (var category in this.Children)
                {
                    category.IsExpanded = this.searchKey.Length > 0 && category.Children.Any(f => f.Name.Contains(this.searchKey));
                }
            }
        }
    }
}
