/*
 * Holds one time-plan entry for the time manager window: a name, a planned date range, an actual
 * date range and a list of bound model instances. The first of those instances drives a status
 * tip. The date setters compare calendar dates only. When an edit would put a start after its end,
 * the setter keeps the old value and shows an informational message box. The component list's
 * CollectionChanged handler re-raises the Tip notification so bound views refresh the tip.
 */
using System;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Instances;

using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel
{
    /// <summary>
    /// MEF exports the type with a non-shared policy, so each import receives its own instance.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TimeManagerDataViewModel : NotificationObject
    {
        private string name;
        private string tip;
        private DateTime scheduleStart;
        private DateTime scheduleEnd;

        private DateTime realStart;
        private DateTime realEnd;

        private ObservableCollection<ModelInstance> componentList;

        public string Name
        {
            get { return name; }
            set
            {
                this.name = value;
                this.RaisePropertyChanged(() =>this.Name);
            }
        }

        /// <summary>
        /// The setter replaces the collection without raising a change notification and without
        /// moving the CollectionChanged handler onto the new collection.
        /// </summary>
        public ObservableCollection<ModelInstance> ComponentList
        {
            get 
            {
                return componentList;
            }
            set
            {
                componentList = value;
            }
        }

        public string Tip
        {
            get
            {  
                // Recomputed on every read from element 0 rather than cached; with instances A and
                // B bound, the tip names A.
                tip = this.ComponentList.Count>0 ? "该计划与[ " + ComponentList[0].Name + " ]类构件绑定" : "该计划未绑定构件" ;
                return tip;
            }
        }

        public DateTime ScheduleStart
        {
            get { return scheduleStart; }
            set {
                // Year 1 means the end is still default(DateTime), that is, not yet set, so any
                // start is accepted; this lets the constructors set the start first.
                if (ScheduleEnd.Year.Equals(1))
                {
                    scheduleStart = value;
                }
                else
                {
                    // Only the date parts are compared: a start of 10 May 18:00 with an end of 10
                    // May 09:00 is accepted.
                    if(System.DateTime.Compare(value.Date,ScheduleEnd.Date)<=0)
                    {
                        scheduleStart = value;
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("计划开始时间不能晚于计划结束时间。", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                // Raised even when the value is rejected, so a bound control reverts to the kept
                // value.
                this.RaisePropertyChanged(() =>this.ScheduleStart);
            }        
        
        }

        public DateTime ScheduleEnd
        {
            get { return scheduleEnd; }
            set {
                // There is no default-value case here: the end must be on or after the start's
                // date, which is why the constructors set each start before its end.
                if (System.DateTime.Compare(value.Date, ScheduleStart.Date) >= 0) 
                {
                    scheduleEnd = value;
                }
                else 
                {
                    System.Windows.MessageBox.Show("计划结束时间不能早于计划开始时间。", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                this.RaisePropertyChanged(() =>this.ScheduleEnd);
            }        
        }

        public DateTime RealStart
        {
            get { return realStart; }
            set {
                // Same default-end rule as ScheduleStart, applied to the actual range.
                if (RealEnd.Year.Equals(1))
                {
                    realStart = value;
                }
                else {
                    if (System.DateTime.Compare(value.Date, RealEnd.Date) <= 0)
                    {
                        realStart = value;
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("实际开始时间不能晚于实际结束时间。", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }        
        }

        public DateTime RealEnd
        {
            get {return realEnd; }
            set {
                if (System.DateTime.Compare(value.Date, RealStart.Date) >= 0) 
                {
                    realEnd = value;
                }
                else
                {
                    System.Windows.MessageBox.Show("实际结束时间不能早于实际开始时间。", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }        
        }

        /// <summary>
        /// All four dates become now and each start is set before its end, so every comparison sees
        /// equal dates and succeeds.
        /// </summary>
        public TimeManagerDataViewModel ()
	    {
            ComponentList = new ObservableCollection<ModelInstance>();
            ScheduleStart = DateTime.Now;
            ScheduleEnd = DateTime.Now;
            RealStart = DateTime.Now;
            RealEnd = DateTime.Now;

            ComponentList.CollectionChanged += new NotifyCollectionChangedEventHandler(ComponentListChange);
	    }

        /// <summary>
        /// Order matters: each start is set while its end is still default, so the start is always
        /// accepted; if an end argument is earlier than its start, a message box appears and that
        /// end stays default(DateTime).
        /// </summary>
        public TimeManagerDataViewModel(string name, DateTime scheduleStart, DateTime scheduleEnd, DateTime realStart, DateTime realEnd)
        {
            ComponentList = new ObservableCollection<ModelInstance>();

            this.Name = name;
            this.ScheduleStart = scheduleStart;
            this.ScheduleEnd = scheduleEnd;
            this.RealStart = realStart;
            this.RealEnd = realEnd;

            // The handler is attached to the collection created above, after the properties have
            // been set.
            ComponentList.CollectionChanged += new NotifyCollectionChangedEventHandler(ComponentListChange);
        }

        void ComponentListChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Tip depends only on whether the list is empty and on element 0. An Add that makes
            // the count 1 refreshes it, and so does any Remove, Replace, Move or Reset. A second
            // or later Add is skipped.
            if (this.ComponentList.Count == 1 || !e.Action.Equals(NotifyCollectionChangedAction.Add)) 
            {
                this.RaisePropertyChanged(() => this.Tip);
            }

        }

    }
}
