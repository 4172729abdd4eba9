/*
 * Holds the templates listed for a component and moves their enabled and default flags to and from
 * a ConstructMethod setting. AddRange fills the list through a factory. Save writes each
 * template's state under a key cut from its code, and Load reads it back, so Load only affects
 * templates already added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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

        private TemplateBase selectedMethod;

        public TemplateBase SelectedMethod
        {
            get { return selectedMethod; }
            set
            {
                selectedMethod = value;
                RaisePropertyChanged(() => SelectedMethod);
            }
        }

        private bool isFileWallVisible;

        /// <summary>
        /// Whether the file-wall column is shown (for the components of the FIL group).
        /// </summary>
        public bool IsFileWallVisible
        {
            get { return isFileWallVisible; }
            set
            {
                isFileWallVisible = value;
                RaisePropertyChanged(() => IsFileWallVisible);
            }
        }

        /// <summary>
        /// Appends rather than replaces, so call Clear first to refill the list.
        /// </summary>
        public void AddRange<T>(IEnumerable<T> sources, Func<T, TemplateBase> create)
        {
            foreach (var source in sources)
                AllMethods.Add(create(source));
        }

        /// <summary>
        /// The enabled templates as export entries (Enabled entries, the default one a Default entry).
        /// </summary>
        public IEnumerable<MethodParamModel> Export()
        {
            // Disabled templates are left out; for example, three templates with two enabled, one
            // of them default, give one Enabled and one Default entry.
            return AllMethods.Where(m => m.IsEnable).Select(m => new MethodParamModel
            {
                Name = m.Code,
                Type = m.IsDefault ? MethodParamModel.Default : MethodParamModel.Enabled
            }).ToList();
        }

        public void Save(ConstructMethod setting)
        {
            foreach (var method in AllMethods)
            {
                // The key is the text between the first and second underscore: "A_B_C" gives "B".
                // A code without an underscore throws here.
                var code = method.Code.Split('_')[1];
                setting.SetMethodEnableConfig(code, method.IsEnable);
                // Only ever set: with no default template the setting keeps its earlier default,
                // and with several the last listed wins.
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
                // Keys the setting never stored come back enabled.
                method.IsEnable = setting.IsMethodEnabled(code);
                // Every template whose key matches is flagged and the rest are cleared; a null
                // default clears them all.
                method.IsDefault = code == defaultCode;
            }
        }

        public void Clear()
        {
            AllMethods.Clear();
        }
    }
}
