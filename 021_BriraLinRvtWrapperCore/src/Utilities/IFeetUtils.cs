using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 英尺转换接口
    /// </summary>
    public interface IFeetUtils
    {
        #region 长度转换
        /// <summary>
        /// 英尺转毫米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double ToMm(double feet, int precision = 10);

        /// <summary>
        /// 毫米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double MmTo(double feet, int precision = 10);

        /// <summary>
        /// 厘米转英尺
        /// </summary>
        /// <param name="cm">值</param>
        /// <param name="precision">精度</param>
        double CMToFeet(double cm, int precision = 10);

        /// <summary>
        /// 英尺转米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double ToMeter(double feet, int precision = 7);

        /// <summary>
        /// 米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double MeterTo(double feet, int precision = 7);
        #endregion
        
        #region 面积转换
        /// <summary>
        /// 英尺转平方毫米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double ToMm2(double feet, int precision = 10);

        /// <summary>
        /// 平方毫米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double Mm2To(double feet, int precision = 10);

        /// <summary>
        /// 英尺转平方米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double ToMeter2(double feet, int precision = 15);

        /// <summary>
        /// 平方米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double Meter2To(double feet, int precision = 15);
        #endregion
        
        #region 体积转换
        /// <summary>
        /// 英尺转立方毫米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double ToMm3(double feet, int precision = 8);

        /// <summary>
        /// 立方毫米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double Mm3To(double feet, int precision = 8);

        /// <summary>
        /// 英尺转立方米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double ToMeter3(double feet, int precision = 15);

        /// <summary>
        /// 立方米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        double Meter3To(double feet, int precision = 15);
        #endregion

        #region 长度转换
        /// <summary>
        /// 英尺转毫米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        XYZ ToMm(XYZ feet, int precision = 10);

        /// <summary>
        /// 毫米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        XYZ MmTo(XYZ feet, int precision = 10);

        /// <summary>
        /// 英尺转米
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        XYZ ToMeter(XYZ feet, int precision = 7);

        /// <summary>
        /// 米转英尺
        /// </summary>
        /// <param name="feet">值</param>
        /// <param name="precision">精度</param>
        XYZ MeterTo(XYZ feet, int precision = 7);
        #endregion
    }
}
