/*
 * Holds the list of ignored version and date-time pairs for XML serialization. Lookup needs both
 * values to match, and adding skips pairs already present.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.CheckUpdate
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    [Serializable]
    public class IgnoreSet
    {
        public IgnoreSet()
        {
            this.IgnoreDatas = new List<IgnoreData>();
        }

        [XmlElement("IgnoreDatas")]
        public List<IgnoreData> IgnoreDatas { get; set; }

        /// <summary>
        /// Uses ordinal string equality on both fields, so two nulls count as equal; returns the
        /// first match or null.
        /// </summary>
        public IgnoreData GetByVersionInfo(string version, string dateTime)
        {
            IEnumerable<IgnoreData> datas = from data in this.IgnoreDatas
                                            where string.Equals(data.DateTime, dateTime) && string.Equals(data.Version, version)
                                            select data;

            return datas.FirstOrDefault();
        }

        public void AddIgnoreData(string version, string dateTime)
        {
            IgnoreData ignoreData = this.GetByVersionInfo(version, dateTime);
            // Adds only when no exact pair exists, so each pair is stored once; adding the same
            // version and date twice keeps one record.
            if (ignoreData == null)
            {
                this.IgnoreDatas.Add(new IgnoreData { Version = version, DateTime = dateTime });
            }
        }
    }
}
