/*
 * Collects per-property timings for the current component calculation and appends them to a JSON
 * log file kept per specialty type. Initialize or CreateCalculationTime must run before
 * IncreaseTime, because currentActival is null until one of them sets it. SavetToLogger reads the
 * whole history back through the CalculateTimes property, appends the current object and writes
 * the full list again, so every save rewrites the file.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.RAC.Impl.CalculateEngine
{
    public class CalculationTimeManager
    {
        #region 字段
        /// <summary>
        /// 计算时间
        /// </summary>
        private DateTime calculateTime;

        /// <summary>
        /// 当前用总开销初始化的计算时间对象
        /// </summary>
        private CalculationTime currentActival;

        /// <summary>
        /// 计算时间列表，用来保存历史数据
        /// </summary>
        private IList<CalculationTime> calculateTimes;

        /// <summary>
        /// 反计算日志路径
        /// </summary>
        private readonly string path;
        #endregion

        public CalculationTimeManager(SpecialtyType specialtyType)
        {
            // One log file per specialty, named after the enum value's ToString, under the
            // configured log directory.
            path = Properties.EnvSettings.LogDirectory + @"\TableCalculationTime_" + specialtyType.ToString() + ".log";
        }

        
        #region 属性

        /// <summary>
        /// 加载计算时间
        /// </summary>
        private IList<CalculationTime> CalculateTimes
        {
            get
            {
                // A missing file reads as an empty list, not null, so callers can add to it
                // directly.
                if (!FileUtil.Exist(path))
                {
                    return new List<CalculationTime>();
                }

                // Each get reads and deserializes the whole file again, so callers should read it
                // once and reuse the list.
                string value = FileUtil.Read(path);
                var list = JsonSerializerHelper<List<CalculationTime>>.Deserialize(value);
                return list;
            }
            set
            {
                // The setter replaces the file contents with the serialized list rather than
                // appending.
                string data = JsonSerializerHelper<IList<CalculationTime>>.Serialize(value);
                FileUtil.Write(path, data);
            }
        }

        #endregion
        public void Initialize()
        {
            // The placeholder has no items, so any IncreaseTime call throws until
            // CreateCalculationTime replaces it.
            this.currentActival = new CalculationTime(ComponentType.Unknow, 0, new List<PropertyItem>());
            this.calculateTime = DateTime.Now;
        }

        /// <summary>
        /// 创建构件反计算时间
        /// </summary>
        public void CreateCalculationTime(ComponentType componentType, int totalIndex, IList<PropertyItem> keys)
        {
            this.currentActival = new CalculationTime(componentType, totalIndex, keys);
            this.calculateTime = DateTime.Now;
        }

        /// <summary>
        /// 为计算时间增加时间
        /// </summary>
        /// <param name="key"></param>
        /// <param name="time"></param>
        public void IncreaseTime(PropertyItem key, TimeSpan time)
        {
            // The key must be one of the items given to the last CreateCalculationTime call.
            this.currentActival.IncreasedTime(key, time);
        }

        /// <summary>
        /// 保存到日志中
        /// </summary>
        public void SavetToLogger()
        {
            if (FileUtil.Exist(path) == false)
            {
                // The first save creates the file holding only the current entry.
                this.CalculateTimes = new List<CalculationTime>() { this.currentActival };
                return;
            }
            // Reads the history once, appends and writes it back; the cost grows with the number
            // of saved entries.
            var times = this.CalculateTimes;
            times.Add(this.currentActival);
            this.CalculateTimes = times;
        }
    }
}
