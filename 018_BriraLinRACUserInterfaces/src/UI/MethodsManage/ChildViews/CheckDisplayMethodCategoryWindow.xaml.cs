/*
 * Dialog that lists each quota method template of the current project as a checkable item. The
 * list is built once at construction. Each template's component name is matched to a component
 * class through the group manager to give the method's root type. OK appends the checked items'
 * methods to Methods and closes with a true result. If a caller sets Methods first, the picks are
 * added to that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews
{
    /// <summary>
    /// Lists the current project's quota method templates to check; on OK the checked ones are added to Methods.
    /// </summary>
    public partial class CheckDisplayMethodCategoryWindow : BimWindowBase
    {
        public class MethodCategoryItem
        {
            public string Name { get; set; }

            public bool IsChecked { get; set; }

            public Method Method { get; set; }
        }

        public List<Method> Methods { get; set; }

        public CheckDisplayMethodCategoryWindow()
        {
            InitializeComponent();
            // Items are loaded once here, so the list shows the templates as they were when the
            // window opened.
            categoryList.ItemsSource = LoadItems();
        }

        private static List<MethodCategoryItem> LoadItems()
        {
            var container = MefContainer.Container;
            var templateManager = CodeBasedEngineFacade.GetMethodTemplateManager();
            var groupManager = container == null ? null : container.GetExportedValueOrDefault<IComponentGroupManager>();
            var items = new List<MethodCategoryItem>();
            // With no current project the list stays empty and the window shows nothing to check.
            if (templateManager == null)
                return items;
            foreach (var template in templateManager.GetAllDeMethodTemplates())
            {
                // Matches by name and takes the first class found; with no manager or no match,
                // Root falls back to ComponentType.Null.
                var componentClass = groupManager == null ? null
                    : groupManager.ComponentClassesByTypes.Values.FirstOrDefault(c => c != null && c.Name == template.ComponentName);
                // The Method is built at load, so OK hands back these same objects; the methods of
                // unchecked items are dropped.
                var method = new Method
                {
                    Name = template.Name,
                    MethodType = MethodType.Define,
                    Root = componentClass == null ? ComponentType.Null : componentClass.TypeId
                };
                items.Add(new MethodCategoryItem { Name = template.Name, Method = method });
            }
            return items;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // A list set beforehand is kept and appended to, and methods already in it are not
            // filtered out.
            if (Methods == null)
                Methods = new List<Method>();
            // The cast depends on ItemsSource still being the list assigned in the constructor.
            Methods.AddRange(((List<MethodCategoryItem>)categoryList.ItemsSource).Where(i => i.IsChecked).Select(i => i.Method));
            DialogResult = true;
        }
    }
}
