using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.SelectComponentView.Models
{
    /// <summary>
    /// 构件库树状节点数据集
    /// </summary>
    public class ComponentTreeNode : CheckableTreeNode
    {

        /// <summary>
        /// 构件类型
        /// </summary>
        private ComponentType componentType;

        /// <summary>
        /// 构件类型
        /// </summary>
        public ComponentType ComponentType
        {
            get { return componentType; }
            set { componentType = value; }
        }

        /// <summary>
        /// The node's text (its name).
        /// </summary>
        public string Header
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// The nodes under this one; set, it takes the given nodes as its children.
        /// </summary>
        public new ObservableCollection<CheckableTreeNode> Children
        {
            get { return base.Children; }
            set
            {
                base.Children.Clear();
                foreach (var child in value)
                {
                    base.Children.Add(child);
                }
            }
        }

        /// <summary>
        /// 图标资源
        /// </summary>
        public string IconSource
        {
            get
            {
                Uri uri = null;

                // uri is always null at this point, so every node returns the same fixed icon
                // path.
                if (uri == null || string.IsNullOrEmpty(uri.ToString()))
                {
                    uri = new Uri(@"C:\ProgramData\Autodesk\ApplicationPlugins\BriraLin_Revit2015.bundle\Contents\Images\1.32.ico");
                }

                // For a local path, ToString gives the file URI form that the Image binding loads.
                return uri.ToString();
            }
        }

    }
}
