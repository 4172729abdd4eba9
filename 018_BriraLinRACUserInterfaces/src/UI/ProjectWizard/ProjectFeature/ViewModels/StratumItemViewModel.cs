/*
 * Holds one editable stratum row: a fixed Id plus a name, rock flag, diameter text, depth text and
 * wet flag, each of which raises a change notification when set. The stratum set view model uses
 * the Id both as the row's list index and as the offset for its storage codes.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels
{
    public class StratumItemViewModel : NotificationObject
    {
        #region 属性 字段

        private int _id;
        public int Id
        {
            get { return _id; }
            private set 
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value;
            RaisePropertyChanged("Name");}
        }

        private bool _IsRock;
        public bool IsRock
        {
            get { return _IsRock; }
            set { _IsRock = value; RaisePropertyChanged("IsRock"); }
        }

        /// <summary>
        /// 地层直径 Dia = Diameter 直径
        /// </summary>
        private string _DiaHs;
        /// <summary>
        /// Diameter and depth are kept as unparsed strings, so any text the user types is stored as
        /// it is.
        /// </summary>
        public string DiaHs
        {
            get { return _DiaHs; }
            set { _DiaHs = value; RaisePropertyChanged("DiaHs"); }
        }

        private string _DeepHs;
        public string DeepHs
        {
            get { return _DeepHs; }
            set { _DeepHs = value; RaisePropertyChanged("DeepHs"); }
        }

        private bool _WetHs;
        public bool WetHs
        {
            get { return _WetHs; }
            set { _WetHs = value; RaisePropertyChanged("WetHs"); }
        }

        #endregion

        /// <summary>
        /// The private Id setter means a row's index cannot change after construction.
        /// </summary>
        public StratumItemViewModel(int id)
        {
            Id = id;
        }

    }
}
