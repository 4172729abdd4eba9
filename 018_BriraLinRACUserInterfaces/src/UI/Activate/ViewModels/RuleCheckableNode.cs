/*
 * A rule entry in the checkable tree, carrying a library code and IsQd, whose label and colour
 * follow whether it is installed.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    public class RuleCheckableNode : CheckableTreeNode
    {
        private bool isInstalled = false;
        public bool IsQd { get { return isQd; } set { isQd = value; } }
        private bool isQd;
        public string LibraryCode { get { return this.libraryCode; } set { this.libraryCode = value; } }
        private string libraryCode;

        public bool IsInstalled
        {
            get
            {
                return this.isInstalled;
            }
            set
            {
                this.isInstalled = value;
                // DisplayName and NameColor derive from IsInstalled, so their notifications are
                // raised with it; otherwise bound views keep the old text and colour.
                base.RaisePropertyChanged("IsInstalled", "NameColor", "DisplayName");
            }
        }

        public string DisplayName
        {
            get
            {
                // An uninstalled rule gets a suffix after its name, so Name "A" shows as "A（未安装）";
                // an installed one shows Name alone.
                return IsInstalled ? Name : string.Format("{0}（未安装）", Name);
            }
        }

        public Brush NameColor
        {
            get
            {
                return IsInstalled ? Brushes.Black : Brushes.Gray;
            }
        }
    }
}
