/*
 * Holds the settings for a timed simulation dialog: a date range, a time unit chosen from Day,
 * Hour, Minute or Month, an animation frame value, a time span and a nullable dialog result. Two
 * radio flags choose where the range comes from: the planned start and end of the current model's
 * component times, or today through one year ahead. The constructor and the radio command both run
 * RadioButtonClick, which reads the flags and refills the values. MEF makes a new instance for
 * each import and injects the model manager into a private property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SimulateSettingWindowViewModel : NotificationObject
    {

        [Import]
        private IRevitModelManager RevitModelManager
        {
            get;
            set;
        }

        public IList<string> UnitTimeTypes
        {
            get;
            set;
        }

        public bool PlanTimeRadIsChecked
        {
            get;
            set;
        }
        public bool RealTimeRadIsChecked
        {
            get;
            set;
        }

        public DateTime StartTime
        {
            get;
            set;
        }

        public DateTime EndTime
        {
            get;
            set;
        }

        public double TimeSpan
        {
            get;
            set;
        }

        public double AnimationFrame
        {
            get;
            set;
        }

        public string UnitTimeType
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until a command runs; Confirm sets it to true and Cancel sets it to false.
        /// </summary>
        public bool? DialogResult
        {
            get;
            set;
        }

        public DelegateCommand ConfirmCommand
        {
            get;
            set;
        }
        public DelegateCommand CancelCommand
        {
            get;
            set;
        }
        public DelegateCommand RadioButtonClickCommand
        {
            get;
            set;
        }

        #region Private Methords
        
        /// <summary>
        /// The flags are checked in order. If both are set, both branches run and the real-time
        /// values overwrite the plan values. If neither is set, nothing changes.
        /// </summary>
        private void RadioButtonClick()
        {
            if (PlanTimeRadIsChecked)
            {
                PlanTimeRadClick();
            }

            if (RealTimeRadIsChecked)
            {
                RealTimeRadClick();
            }
        }


        /// <summary>
        /// Derives the range from the project's stages (the 4D schedule's component times): earliest
        /// planned start to latest planned end. With no model manager yet (the constructor runs
        /// before MEF imports it), no model or no stages it returns early and leaves the current
        /// values untouched.
        /// </summary>
        private void PlanTimeRadClick()
        {
            if (RevitModelManager == null || RevitModelManager.CurrentModel == null)
            {
                return;
            }

            // The list is built first so the empty case can return before Min and Max run, because
            // both throw on an empty sequence of DateTime.
            List<ComponentTime> userPlans = RevitModelManager.CurrentModel.ComponentTimeManager.ComponentTimes.ToList();

            if (userPlans.Count == 0)
            {
                return;
            }

            DateTime startTime = userPlans.Min(plan => plan.ScheduleStart);
            DateTime endTime = userPlans.Max(plan => plan.ScheduleEnd);
            double animationFrame = 30;
            string unitTimeType = "Day";

            StartTime = startTime;
            EndTime = endTime;
            AnimationFrame = animationFrame;
            UnitTimeType = unitTimeType;
            // This takes the calendar month number of the end date, for example 3 for an end date
            // in March, rather than a length of time.
            TimeSpan = endTime.Month;
        }

        private void RealTimeRadClick()
        {
            // The range runs from today at midnight to the same date one year later; TimeSpan gets
            // the current month number.
            StartTime = DateTime.Now.Date;
            EndTime = DateTime.Now.Date.AddYears(1);
            AnimationFrame = 30;
            UnitTimeType = "Day";
            TimeSpan = DateTime.Now.Month;
        }

        /// <summary>
        /// Rounds the whole-day length of the range up, then scales it to the unit. For example, a
        /// range of 10.5 days gives 11 for Day and 264 for Hour.
        /// </summary>
        private double MaxTimeSpan(double timeSpan)
        {
            switch (UnitTimeType)
            {
                case "Minute":
                    return Math.Ceiling((EndTime - StartTime).TotalDays) * 24 * 60;
                case "Hour":
                    return Math.Ceiling((EndTime - StartTime).TotalDays) * 24;
                case "Day":
                    return Math.Ceiling((EndTime - StartTime).TotalDays);
                case "Month":
                    // The day count is divided by 30 with no further rounding, so 45 days gives
                    // 1.5.
                    return Math.Ceiling((EndTime - StartTime).TotalDays) / 30;
                default:
                    // An unrecognised or null unit returns the argument unchanged.
                    return timeSpan;
            }
        }

        /// <summary>
        /// Same scaling as MaxTimeSpan but rounds down, so 10.5 days gives 10 for Day and 240 for
        /// Hour.
        /// </summary>
        private double MinTimeSpan(double timeSpan)
        {
            switch (UnitTimeType)
            {
                case "Minute":
                    return Math.Floor((EndTime - StartTime).TotalDays) * 24 * 60;
                case "Hour":
                    return Math.Floor((EndTime - StartTime).TotalDays) * 24;
                case "Day":
                    return Math.Floor((EndTime - StartTime).TotalDays);
                case "Month":
                    return Math.Floor((EndTime - StartTime).TotalDays) / 30;
                default:
                    return timeSpan;
            }
        }

        private void Confirm()
        {
            DialogResult = true;
        }

        #endregion

        public SimulateSettingWindowViewModel()
        {
            UnitTimeTypes = new List<string>();
            UnitTimeTypes.Add("Day");
            UnitTimeTypes.Add("Hour");
            UnitTimeTypes.Add("Minute");
            UnitTimeTypes.Add("Month");

            // Plan is checked so that the first RadioButtonClick takes the plan branch.
            PlanTimeRadIsChecked = true;
            RealTimeRadIsChecked = false;

            RadioButtonClick();

            ConfirmCommand = new DelegateCommand(Confirm);

            CancelCommand = new DelegateCommand(new System.Action(delegate { DialogResult = false; }));

            RadioButtonClickCommand = new DelegateCommand(RadioButtonClick);
        }
    }
}
