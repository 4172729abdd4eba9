/*
 * Holds the calculation precision settings as .NET numeric format patterns, for a non-shared view
 * model exported through MEF. The constructor stores the model manager and seeds a Precision
 * object through Accuracy, giving length whole numbers and volume, area and weight two decimals.
 * Each of the four string properties stores its value, calls UpData with a fixed code when the
 * value is not null, and then raises PropertyChanged. UpData reads the first model's project base
 * info whenever a data manager is present. The dialog result and the two commands are plain
 * get/set members.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RevitModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models;
using BriraLin.RAC.Modeling.Core;
using RevitAPI =  Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalculatorAccuracyViewModel : NotificationObject
    {

        #region Public Properties
        public IRevitModelManager RMDataManage { get; set; }


        /// <summary>
        /// Holds one format pattern per quantity. It is filled in the constructor and is not
        /// exposed through any property.
        /// </summary>
        private Precision calculatorAccuracy;

        /// <summary>
        /// MEF supplies the manager here. Its DataManage may still be null, which is why UpData
        /// checks it.
        /// </summary>
        [ImportingConstructor]
        public CalculatorAccuracyViewModel(IRevitModelManager rmDataManage)
        { 
            this.RMDataManage = rmDataManage;

            calculatorAccuracy = new Precision();
            // Accuracy(1) yields "0", so 12.345 shows as "12"; Accuracy(2) yields "0.00", so it
            // shows as "12.35".
            calculatorAccuracy.LengthPrecision = Accuracy(1);
            calculatorAccuracy.VolumePrecision = Accuracy(2);
            calculatorAccuracy.AreaPrecision = Accuracy(2);
            calculatorAccuracy.WeigthPrecision = Accuracy(2);
        }

        /// <summary>
        /// The setter raises no change notification, so a binding will not see a value assigned
        /// from code.
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            { _dialogResult = value; }
        }
        #endregion
        #region Commands
        /// <summary>
        /// 确定
        /// </summary>
        private DelegateCommand _confirmCommand;
        /// <summary>
        /// Neither command is created in this class, so each stays null unless something assigns it
        /// through its setter.
        /// </summary>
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
                return _cancelCommand;
            }
            set
            {
                _cancelCommand = value;
            }
        }
        #endregion

        #region Properties


        private string _LengthM;
        public string LengthM
        {
            set
            {
                _LengthM = value;
                // Setting null skips UpData but still raises PropertyChanged, so the view clears
                // the field.
                if (_LengthM != null)
                    UpData("Length", _LengthM);
                RaisePropertyChanged("LengthM");
            }
            get { return _LengthM; }
        } 

        private string _Volume;
        public string Volume
        {
            set
            {
                _Volume = value;
                if (_Volume != null)
                    UpData("Volume", _Volume);
                RaisePropertyChanged("Volume");
            }
            get { return _Volume; }
        }  


        private string _Area;
        public string Area
        {
            set
            { 
                _Area = value;
                if (_Area != null)
                    UpData("Area", _Area);
                RaisePropertyChanged("Area"); 
            }
            get { return _Area; }
        }


        private string _Weigth;
        public string Weigth
        {
            set 
            { 
                _Weigth = value;
                if (_Weigth != null)
                    UpData("Weigth", _Weigth);
                RaisePropertyChanged("Weigth"); 
            }
            get { return _Weigth; }
        }

        #endregion Properties

        #region Methods

        private void ReCalculateAction()
        {
        }

        private void UpData(string code, string value)
        {
            // Without a data manager the update is skipped silently.
            if(RMDataManage.DataManage != null)
            {
                // An empty model list makes the [0] index throw, so at least one model must exist.
                ModelData model = RMDataManage.DataManage.QueryModelDataList()[0];
                string json = RMDataManage.DataManage.QueryProjectBaseInfo(model);

            }
        }

        /// <summary>
        /// Maps a decimal count to a pattern with that many zeros after the point, so 3 gives
        /// "0.000". Counts outside 1 to 4, including 0 and negatives, fall back to "0.00", the same
        /// as 2.
        /// </summary>
        private string Accuracy(int count)
        {
            switch (count)
            {
                case 1:
                    return "0"; 
                case 2:
                    return "0.00"; 
                case 3:
                    return "0.000"; 
                case 4:
                    return"0.0000"; 
                default:
                    return "0.00"; 
            }
        }

        #endregion

        #region Static Members
        #endregion
    }
}
