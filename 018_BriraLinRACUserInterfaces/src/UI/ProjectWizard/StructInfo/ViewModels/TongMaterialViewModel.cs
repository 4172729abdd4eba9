/*
 * Row objects for the Tcl table, which StructInfoControlViewModel adds to and removes from
 * TclViewModel.TList. Three string values, ClName, QdGrade and Jbzz, each sit beside a list of
 * strings. The row also carries the ProjectTclSetting it edits, a parent visibility state and an
 * amount. Clone makes an unsaved copy that holds only the row's text values.
 */
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// One row of the Tcl material table. Only the storeys and components, which the choosing
    /// dialogs set, raise change notifications; the view picks up the other values set before
    /// binding or edited through it.
    /// </summary>
    public class TongMaterialViewModel : NotificationObject
    {
        #region Fields
        /// <summary>
        /// _layers and _comp back the only two properties that notify the view.
        /// </summary>
        private string _layers;
        private string _comp;
        private string _cLName;
        private IList<string> _clNameList;
        private string _qdGrade;
        private IList<string> _qdGradeList;
        private string _jbzz;
        private IList<string> _jbzzList;


        #endregion


        #region Properties
        public string Layers
        {
            get
            {
                return _layers;
            }

            set
            {
                _layers = value;
                // The lambda form takes the property name from the expression, so renaming the
                // property keeps the notification correct.
                RaisePropertyChanged(() => Layers);
            }
        }
        public string Components
        {
            get
            {
                return _comp;
            }

            set
            {
                _comp = value;
                RaisePropertyChanged(() => Components);
            }
        }
        public string ClName
        {
            get
            {
                return _cLName;
            }

            set
            {
                // There is no notification here, so a value set in code after binding is not shown
                // until the view reads it again.
                _cLName = value;
            }
        }
        public IList<string> ClNameList
        {
            get
            {
                return _clNameList;
            }

            set
            {
                // The list is replaced as a whole and silently, so a new list set after binding is
                // not picked up by the view.
                _clNameList = value;
            }
        }
        public string QdGrade
        {
            get
            {
                return _qdGrade;
            }

            set
            {
                _qdGrade = value;
            }
        }
        public IList<string> QdGradeList
        {
            get
            {
                return _qdGradeList;
            }

            set
            {
                _qdGradeList = value;
            }
        }
        public string Jbzz
        {
            get
            {
                return _jbzz;
            }

            set
            {
                _jbzz = value;
            }
        }
        public IList<string> JbzzList
        {
            get
            {
                return _jbzzList;
            }

            set
            {
                _jbzzList = value;
            }
        }
        /// <summary>
        /// The project's 砼 material setting this row edits; null for a row not saved yet.
        /// </summary>
        public ProjectTclSetting Model { get; set; }

        /// <summary>
        /// Whether the row's parent part shows.
        /// </summary>
        public VisibilityStates ParentState { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public double Amount { get; set; }
        #endregion

        #region Functions

        /// <summary>
        /// 复制当前材料数据
        /// </summary>
        /// <returns></returns>
        public TongMaterialViewModel Clone()
        {
            // Only the five string values are copied. The three lists, Model, ParentState and
            // Amount keep their defaults (null, null, default value, 0), so the clone is not tied
            // to any saved setting.
            TongMaterialViewModel m = new TongMaterialViewModel();
            m.ClName = ClName;
            m.Components = Components;
            m.Jbzz = Jbzz;
            m.Layers = Layers;
            m.QdGrade = QdGrade;

            return m;
        }


        /// <summary>
        /// All fields start as null and Amount starts at 0. The values are filled in afterwards
        /// through the properties.
        /// </summary>
        public TongMaterialViewModel()
        {
            
        }


        #endregion
    }
}
