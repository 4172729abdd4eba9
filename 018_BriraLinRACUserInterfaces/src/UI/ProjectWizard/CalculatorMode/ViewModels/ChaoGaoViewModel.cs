/*
 * A non-shared, MEF-exported view model for the four integer values held in a ChaoGao object:
 * Liang, Zhu, Qiang and Ban. LiangGao, ZhuGao, QiangGao and BanGao write straight through to the
 * ChaoGao and raise PropertyChanged only when the value actually changes. The constructor creates
 * a fresh ChaoGao, queries the first model's project base info, and fixes DecimalPlaces at 4.
 * ConfirmCommandExecute turns each of the four values into a string and passes it, with its field
 * name as the code, to UpData. The commands and the dialog result are plain get/set members with
 * no notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RevitModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Models;
using BriraLin.RAC.Modeling.Core;
using System.ServiceModel;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChaoGaoViewModel : NotificationObject
    {
        #region Public Properties
        /// <summary>
        /// This member is marked for import and is also assigned by the importing constructor, so
        /// the constructor's argument is what is available during construction.
        /// </summary>
        [Import]
        public IRevitModelManager RMDataManage { get; set; }
        /// <summary>
        /// 超高参数
        /// </summary>
        private ChaoGao _chaogao;
        /// <summary>
        /// The setter raises no notification, so replacing the whole object leaves bindings on the
        /// four height properties showing old values until each one changes.
        /// </summary>
        public ChaoGao ChaoGao
        {
            get { return _chaogao; }
            set { _chaogao = value; }
        }


        private IList<ProjectFeatureItem> ProjectFeatureItems ;

        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
                { _dialogResult = value; }
        }

        /// <summary>
        /// Construction needs a non-null DataManage holding at least one model. Otherwise the query
        /// below throws and the part cannot be created.
        /// </summary>
        [ImportingConstructor]
        public ChaoGaoViewModel(IRevitModelManager rmDataManage)
        {
            this.RMDataManage = rmDataManage;
            ChaoGao = new ChaoGao();
            // DataManage is dereferenced with no null check, and an empty list makes the [0] index
            // throw.
            ModelData model = RMDataManage.DataManage.QueryModelDataList()[0];
            string json = RMDataManage.DataManage.QueryProjectBaseInfo(model);
            // DecimalPlaces is set after the query, so a failed query leaves it unset because the
            // constructor never completes.
            ChaoGao.DecimalPlaces = 4;
        }
        public int LiangGao
        {
            set
            {
                // The equality guard stops PropertyChanged from firing when the same value is set
                // again, for example when a binding writes back 300 over 300.
                if (ChaoGao.Liang != value)
                {
                    ChaoGao.Liang = value;
                    RaisePropertyChanged("LiangGao");
                }
            }
            get { return ChaoGao.Liang; }
        }

        public int ZhuGao
        {
            set
            {
                if(ChaoGao.Zhu != value)
                {
                    ChaoGao.Zhu = value;
                    RaisePropertyChanged("ZhuGao");
                }
            }
            get { return ChaoGao.Zhu; }
        }

        public int QiangGao
        {
            set
            {
                if (ChaoGao.Qiang != value)
                {
                    ChaoGao.Qiang = value;
                    RaisePropertyChanged("QiangGao");
                }
            }
            get { return ChaoGao.Qiang; }
        }

        public int BanGao
        {
            set
            {
                if (ChaoGao.Ban != value)
                {
                    ChaoGao.Ban = value;
                    RaisePropertyChanged("BanGao");
                }
            }
            get { return ChaoGao.Ban; }
        }
        #endregion


       


        #region Commands
        /// <summary>
        /// 确定
        /// </summary>
        private DelegateCommand _confirmCommand;
        public DelegateCommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            set
            {
                _confirmCommand = value;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get
            {
                {
                    return _cancelCommand;
                }
            }
            set
            {
                _cancelCommand = value;
            }
        }


        private DelegateCommand _chaoGaoErrorCommand;

        public DelegateCommand ChaoGaoErrorCommand
        {
            get
            {
                return _chaoGaoErrorCommand;
            }
            set
            {
                _chaoGaoErrorCommand = value;
            }
        }
        #endregion
        #region Action
        /// <summary>
        /// Each int is converted with the current culture, so Liang = 300 is sent as code "Liang"
        /// with value "300". The four calls run in a fixed order: Liang, Zhu, Qiang, Ban.
        /// </summary>
        public void ConfirmCommandExecute()
        {
            UpData("Liang", ChaoGao.Liang.ToString());
            UpData("Zhu", ChaoGao.Zhu.ToString());
            UpData("Qiang", ChaoGao.Qiang.ToString());
            UpData("Ban", ChaoGao.Ban.ToString());
        }


        public void CancelCommandExecute()
        {
        }


        private void UpData()
        {
        }

        private void UpData(string code, string value)
        {
        }

        /// <summary>
        /// Sets the four display names to fixed labels and returns true.
        /// </summary>
        private bool UpProPertyInfo(int digits)
        {
            ChaoGao.LiangName = "梁";
            ChaoGao.ZhuName = "柱";
            ChaoGao.QiangName = "墙";
            ChaoGao.BanName = "板";

            return true;
        }
        #endregion

        #region Methods
        #endregion

        #region Static Members
        private void ChaoGaoErrorCommandAction()
        {
        }
        #endregion
    }
}
