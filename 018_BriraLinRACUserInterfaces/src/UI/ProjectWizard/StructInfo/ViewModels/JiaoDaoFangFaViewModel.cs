using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// One row of the 节点/接头方法 table: a project joint-method setting (ProjectJdffSetting) with
    /// its storeys, component types and construct types as names.
    /// </summary>
    public class JiaoDaoFangFaViewModel : NotificationObject
    {
        /// <summary>
        /// The project's setting this row edits; null for a row not saved yet.
        /// </summary>
        public ProjectJdffSetting Model { get; set; }

        /// <summary>
        /// 楼层 (storey names separated by ';')
        /// </summary>
        public string Layers
        {
            get { return _layers; }
            set { _layers = value; RaisePropertyChanged(() => Layers); }
        }

        private string _layers;

        /// <summary>
        /// 构件 (component class names separated by ';')
        /// </summary>
        public string Components
        {
            get { return _components; }
            set { _components = value; RaisePropertyChanged(() => Components); }
        }

        private string _components;

        /// <summary>
        /// 构件特征 (construct type names separated by ';')
        /// </summary>
        public string ConstructTypes
        {
            get { return _constructTypes; }
            set { _constructTypes = value; RaisePropertyChanged(() => ConstructTypes); }
        }

        private string _constructTypes;

        /// <summary>
        /// 节点方法
        /// </summary>
        public string Jdff { get; set; }

        public IList<string> JdffList { get; set; }
    }
}
