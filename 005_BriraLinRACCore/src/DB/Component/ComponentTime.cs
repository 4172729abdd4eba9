/*
 * Records one scheduled task: its name, level, planned and actual start and end, cost, and
 * selection set path and id. It also holds the component instances assigned to the task, kept by
 * instance id. Durations are worked out in hours from the stored times. Clear resets every field
 * and empties the instance table so the object can be filled again.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Component
{
    public class ComponentTime
    {
        /// <summary>
        /// Keyed by ComponentInstance.Id, so a given instance is held at most once per task.
        /// </summary>
        private readonly IDictionary<Guid, ComponentInstance> components = new Dictionary<Guid, ComponentInstance>();

        private string name = "";
        private string level = "";

        //计划起止时间
        private DateTime scheuleStart;
        private DateTime scheuleEnd;

        //实际起止时间
        private DateTime realStart;
        private DateTime realEnd;

        private double cost;//成本

        private string choiceSet = "";
        private string choiceSetUid = "";

        private Guid id;

        public ComponentTime()
        {
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Level
        {
            get { return level; }
            set { level = value; }
        }

        public DateTime ScheduleStart
        {
            get { return scheuleStart; }
            set { scheuleStart = value; }
        }

        public DateTime ScheduleEnd
        {
            get { return scheuleEnd; }
            set { scheuleEnd = value; }
        }

        public DateTime RealStart
        {
            get { return realStart; }
            set { realStart = value; }
        }

        public DateTime RealEnd
        {
            get { return realEnd; }
            set { realEnd = value; }
        }

        public double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        public string ChoiceSetFullPath
        {
            get { return choiceSet; }
            set { choiceSet = value; }
        }

        public string ChoiceSetUniqueId
        {
            get { return choiceSetUid; }
            set { choiceSetUid = value; }
        }

        public Guid Id
        {
            get { return id; }
            private set { id = value; }
        }

        /// <summary>
        /// 计划持续
        /// </summary>
        public double ScheduleDuration
        {
            get
            {
                // Fractional hours from planned start to end, negative if the end comes first:
                // 08:00 to 17:30 gives 9.5. A new object has both at DateTime.MinValue, so it
                // gives 0.
                return (this.scheuleEnd - this.scheuleStart).TotalHours;
            }
        }

        /// <summary>
        /// 实际持续
        /// </summary>
        public double RealDuration
        {
            get
            {
                // Same rule applied to the actual times.
                return (this.realEnd - this.realStart).TotalHours;
            }
        }

        public void Clear()
        {
            this.name = String.Empty;
            this.level = String.Empty;
            this.choiceSet = String.Empty;
            this.choiceSetUid = String.Empty;
            this.scheuleStart = DateTime.MinValue;
            // Ends are set to DateTime.MaxValue rather than MinValue, so after Clear each duration
            // spans the whole DateTime range, about 87.6 million hours, not 0.
            this.scheuleEnd = DateTime.MaxValue;
            this.realStart = DateTime.MinValue;
            this.realEnd = DateTime.MaxValue;
            this.cost = 0;
            this.id = Guid.Empty;
            this.components.Clear();
        }

        public void AddComponent(ComponentInstance instance) {
            // Dictionary.Add throws ArgumentException if an instance with the same Id is already
            // held.
            this.components.Add(instance.Id, instance);
        }

        public void RemoveComponent(ComponentInstance instance) {
            // Removing an instance that is not held does nothing.
            this.components.Remove(instance.Id);
        }

        public ICollection<ComponentInstance> GetComponentInstances()
        {
            // Returns the dictionary's live value view, not a copy: later adds and removes show up
            // in it, and changing the table while enumerating it throws.
            return components.Values;
        }
    }
}
