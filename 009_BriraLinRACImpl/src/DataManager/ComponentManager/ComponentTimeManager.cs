/*
 * Gathers schedule times from model instances and indexes them for lookup by instance Id, by exact
 * ScheduleEnd, and by date range. Initialize collects each instance's time and links the instance
 * into it, then BuildIndexes fills an Id dictionary, a date-to-times dictionary and a sorted set
 * of dates. ClearComponentTime empties the list and all three indexes together. Times made by
 * CreateComponentTime enter the list only, not the indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager
{
    public class ComponentTimeManager : IComponentTimeManager
    {
        private IList<ComponentTime> m_ComponentTimes;
        /// <summary>
        /// Maps each instance Id to its time; Dictionary.Add throws if an Id is indexed twice.
        /// </summary>
        private readonly IDictionary<Guid, ComponentTime> r_IdComponentTimeDic = new Dictionary<Guid, ComponentTime>();
        /// <summary>
        /// Keys are exact DateTime values, so dates that differ only in time of day form separate
        /// buckets.
        /// </summary>
        private readonly IDictionary<DateTime, IList<ComponentTime>> r_DateComponentListDic = new Dictionary<DateTime, IList<ComponentTime>>();
        /// <summary>
        /// Holds distinct ScheduleEnd values in ascending order for range queries.
        /// </summary>
        private SortedSet<DateTime> m_DateSet;

        /// <summary>
        /// Takes the time each instance carries (a time shared by instances once), then indexes
        /// them; calling again without ClearComponentTime re-indexes earlier entries and the ID
        /// index throws on the repeated keys.
        /// </summary>
        public void Initialize(IEnumerable<ModelInstance> doc)
        {
            foreach (var model in doc)
            {
                var componentTime = model.ComponentTime;
                if (componentTime == null)
                {
                    continue;
                }
                // Links the instance into its time so that BuildIndexes, which reads
                // GetComponentInstances, indexes it.
                if (!componentTime.GetComponentInstances().Contains(model))
                {
                    componentTime.AddComponent(model);
                }
                if (!ComponentTimes.Contains(componentTime))
                {
                    ComponentTimes.Add(componentTime);
                }
            }
            BuildIndexes();
        }

        private void BuildIndexes()
        {
            foreach (var item in ComponentTimes)
            {
                foreach (var component in item.GetComponentInstances())
                {
                    // A time holding instances a and b yields two entries, a and b, both pointing
                    // at it.
                    r_IdComponentTimeDic.Add(component.Id, item);
                }

                if (!r_DateComponentListDic.ContainsKey(item.ScheduleEnd))
                {
                    r_DateComponentListDic.Add(item.ScheduleEnd, new List<ComponentTime>());
                }

                r_DateComponentListDic[item.ScheduleEnd].Add(item);

                m_DateSet.Add(item.ScheduleEnd);
            }
        }

        public ComponentTime GetComponentTime(Guid c)
        {
            if (r_IdComponentTimeDic.ContainsKey(c))
            {
                return r_IdComponentTimeDic[c];
            }
            // An unknown Id yields a new, unlisted ComponentTime rather than null.
            return new ComponentTime();
        }

        public IList<ComponentTime> GetComponentTimeByDate(DateTime c)
        {
            var componentTimeList = new List<ComponentTime>();

            if (r_DateComponentListDic.ContainsKey(c))
            {
                // Returns the stored list, so edits change the index; an unknown date gives a new
                // empty list.
                return r_DateComponentListDic[c];
            }

            return componentTimeList;
        }

        public IList<ComponentTime> GetComponentTimeBetweenDate(DateTime c, DateTime e)
        {
            var resultList = new List<ComponentTime>();

            // Both bounds are inclusive. With dates 1, 5 and 9, the range 2 to 9 returns the lists
            // for 5 then 9, and c after e returns nothing. Every date in the set has a bucket,
            // because both are filled and cleared together.
            foreach (var item in m_DateSet.Where(date => c <= date && date <= e))
            {
                resultList.AddRange(r_DateComponentListDic[item]);
            }

            return resultList;
        }

        public void ClearComponentTime()
        {
            ComponentTimes.Clear();
            r_IdComponentTimeDic.Clear();
            r_DateComponentListDic.Clear();
            m_DateSet.Clear();
        }

        /// <summary>
        /// A new stage of the project: it is one of ComponentTimes from now on (the time manager
        /// window and the project file's load fill it, the project file's save writes them).
        /// </summary>
        public ComponentTime CreateComponentTime()
        {
            var componentTime = new ComponentTime();
            // Not added to any index, so GetComponentTime and the date queries do not find it.
            ComponentTimes.Add(componentTime);
            return componentTime;
        }

        public IList<ComponentTime> ComponentTimes
        {
            get
            {
                return m_ComponentTimes;
            }
        }

        public ComponentTimeManager()
        {
            m_ComponentTimes = new List<ComponentTime>();
            m_DateSet = new SortedSet<DateTime>();
        }

        public string ExpanderTooltip
        {
            get
            {
                if (ComponentTimes == null || ComponentTimes.Count == 0)
                    return "没有构件时间";
                // Counts ComponentTimes entries, not instances.
                return string.Format("{0}个构件有时间", ComponentTimes.Count);
            }
        }
    }
}
