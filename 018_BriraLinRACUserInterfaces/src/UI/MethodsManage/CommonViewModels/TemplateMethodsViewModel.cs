using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// The method templates listed for the component picked, written into and read from its method setting.
    /// </summary>
    public class TemplateMethodsViewModel : NotificationObject
    {
        public ObservableCollection<TemplateBase> AllMethods { get; } = new ObservableCollection<TemplateBase>();

        public void Save(ConstructMethod setting)
        {
            foreach (var method in AllMethods)
            {
                var code = method.Code.Split('_')[1];
                setting.SetMethodEnableConfig(code, method.IsEnable);
                if (method.IsDefault)
                    setting.DefaultConstructMethod = code;
            }
        }

        public void Load(ConstructMethod setting)
        {
            var defaultCode = setting.GetDefaultMethod();
            foreach (var method in AllMethods)
            {
                var code = method.Code.Split('_')[1];
                method.IsEnable = setting.IsMethodEnabled(code);
                method.IsDefault = code == defaultCode;
            }
        }

        public void Clear()
        {
            AllMethods.Clear();
        }
    }
}
