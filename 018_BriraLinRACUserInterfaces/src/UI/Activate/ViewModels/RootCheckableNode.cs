/*
 * Tree node view models for the activation UI: area, province and several root nodes, all built on
 * CheckableTreeNode. Each exposes DisplayName, returning Name unchanged, and NameColor, always
 * black, as binding targets; the root kinds set a fixed label in their constructors.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    public class AreaCheckableNode : CheckableTreeNode
    {
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// A constant brush that never raises a change notification, unlike RuleCheckableNode,
        /// whose colour follows IsInstalled.
        /// </summary>
        public Brush NameColor
        {
            get
            {
                return Brushes.Black;
            }
        }
    }

    public class ProvinceCheckableNode : CheckableTreeNode
    {
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }

        public Brush NameColor
        {
            get
            {
                return Brushes.Black;
            }
        }
    }

    public class RootCheckableNode : CheckableTreeNode
    {

        public RootCheckableNode()
        {
            Name = "用户";
        }
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }

        public Brush NameColor
        {
            get
            {
                return Brushes.Black;
            }
        }
    }

    public class QdRootCheckableNode : CheckableTreeNode
    {

        /// <summary>
        /// Starts expanded so its children show on first display, whereas RootCheckableNode leaves
        /// IsExpanded as the base class sets it.
        /// </summary>
        public QdRootCheckableNode()
        {
            Name = "青岛节能规则集";
            IsExpanded = true;
        }
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }

        public Brush NameColor
        {
            get
            {
                return Brushes.Black;
            }
        }
    }

    public class DeRootCheckableNode : CheckableTreeNode
    {

        public DeRootCheckableNode()
        {
            Name = "德国节能规则集";
            IsExpanded = true;
        }
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }

        public Brush NameColor
        {
            get
            {
                return Brushes.Black;
            }
        }
    }

}
