using System;

namespace BriraLin.RAC.Core.DB.Measure
{
    /// <summary>
    /// 构件工程量信息字段对象
    /// </summary>
    public class MeasureItemData
    {
        /// <summary>
        /// 是否输出
        /// </summary>
        private bool _IsOutput;
        /// <summary>
        /// ID
        /// </summary>
        private int _ID;
        /// <summary>
        /// 工程量名称
        /// </summary>
        private String _MeasureName;
        /// <summary>
        /// 是否输出
        /// </summary>
        public bool IsOutput
        {
            // A new instance starts with IsOutput false, ID 0 and MeasureName null until set.
            get { return _IsOutput; }
            set { _IsOutput = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            // Plain backing-field access with no validation, so any value, including zero,
            // negative or null, is stored as given.
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// 工程量名称
        /// </summary>
        public String MeasureName
        {
            get { return _MeasureName; }
            set { _MeasureName = value; }
        }
    }
}
