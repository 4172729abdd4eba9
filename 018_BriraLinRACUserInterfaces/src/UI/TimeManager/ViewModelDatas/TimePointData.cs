/*
 * Holds one point on a cost timeline: a moment, its scheduled and real cost, and a type tag, as
 * plain properties that raise no change notification, so bound views do not update when they
 * change.
 */
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Enum;
using System;
using System.Windows;
using BriraLin.RAC.UserInterfaces;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
    public class TimePointData
    {
        private DateTime time;

        public DateTime Time
        {
            get { return this.time; }
            set { this.time = value; }
        }

        private double scheduleCost;

        public double ScheduleCost
        {
            get { return this.scheduleCost; }
            set { this.scheduleCost = value; }
        }

        private double realCost;

        public double RealCost
        {
            get { return this.realCost; }
            set { this.realCost = value; }
        }

        private TimePointDataType dataType;
        public TimePointDataType DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }

        /// <summary>
        /// A new point starts at the current moment with both costs at zero and the 限额设计 type.
        /// </summary>
        public TimePointData()
        {
            this.Time = DateTime.Now;
            this.ScheduleCost = 0;
            this.RealCost = 0;
            this.DataType = TimePointDataType.限额设计;
        }
    }
}
