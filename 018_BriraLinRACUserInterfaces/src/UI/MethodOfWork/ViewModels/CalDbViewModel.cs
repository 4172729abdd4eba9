/*
 * Builds two picklists from the imported CalDbDataManager and reports what the user picks from
 * them. Initialize fills DeDbList with distinct database record names and ProfessionList with
 * distinct chapter item names, so the import must be satisfied before it runs. Setting
 * CurrentDeDbName passes the chosen name straight to DeDbChangedEvent. Setting CurrentProName
 * first maps the name through GetChapterItemTypeByDigitalName and raises ProfessionChangedEvent
 * with the resulting ChapterItemType.
 */
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalDbViewModel : NotificationObject
    {
        private string _currentDeDbName;

        public event System.Action<string> DeDbChangedEvent;

        [Import]
        public ICalDbDataManager CalDbDataManager { get; set; }

        public string CurrentDeDbName
        {
            get { return _currentDeDbName; }
            set
            {
                _currentDeDbName = value;

                // The event fires before the property-change notification, so subscribers already
                // see the new value through the getter.
                if (DeDbChangedEvent != null)
                {
                    DeDbChangedEvent(value);
                }
                RaisePropertyChanged("CurrentDeDbName");
            }
        }

        private IList<string> _deDbList;
        public IList<string> DeDbList
        {
            get { return _deDbList; }
            set
            {
                _deDbList = value;
                RaisePropertyChanged("DeDbList");
            }
        }

        private string _currentProName;
        public string CurrentProName
        {
            get { return _currentProName; }
            set
            {
                _currentProName = value;

                // The manager lookup runs only when someone has subscribed, so with no subscriber
                // an unmapped name is never resolved.
                if (ProfessionChangedEvent != null)
                {
                    ProfessionChangedEvent(CalDbDataManager.GetChapterItemTypeByDigitalName(value));
                }
                RaisePropertyChanged("CurrentProName");
            }
        }

        private IList<string> _proessionList;
        public IList<string> ProfessionList
        {
            get { return _proessionList; }
            set
            {
                _proessionList = value;
                RaisePropertyChanged("ProfessionList");
            }
        }

        public event System.Action<ChapterItemType> ProfessionChangedEvent;

        public readonly string ProName;

        public void Initialize()
        {
            // Distinct keeps one entry per name, so three records all named "A" show up as a
            // single "A".
            DeDbList =
                CalDbDataManager
                    .GetCalDbDatas()
                    .Select(calDbData => calDbData.Name)
                    .Distinct()
                    .ToList();

            // GetItemName is applied to every chapter entry before duplicates are removed, so two
            // entries with equal item names give one list row.
            ProfessionList =
                CalDbDataManager
                    .GetChapter3s()
                    .Select(x => x.GetItemName())
                    .Distinct()
                    .ToList();
        }
        
    }
}
