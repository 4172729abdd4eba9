using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 几何创建工具类
    /// </summary>
    public interface IGeometryCreationUtilities
    {
        /// <summary>基于同一个框架且法线相同的两个封闭轮廓线创建一个光滑的混合体。
        /// 第一轮廓座落于框架的原点，而法线则是Z方向上。
        /// 第二轮廓的Z坐标指定了混合体的高度。
        /// <para>JoinType参数规定了相邻边的哪对顶点该被不变性的连接起来。
        /// </para><para>注意，这两个轮廓依然有可能不包含相同数量的边。</para>
        /// </summary>
        /// <param name="baseLoop">混合体的第一封闭曲线轮廓.</param>
        /// <param name="topLoop">混合体的第二封闭曲线轮廓.</param>
        /// <param name="loopJoints">该必须被连接的前两个轮廓的顶点对儿的列表.</param>
        ISolid CreateBlendGeometry(ICurveLoop baseLoop, ICurveLoop topLoop, ICollection<IVertexPair> loopJoints);

        /// <summary>
        /// 以拉伸建立实体
        /// </summary>
        /// <param name="profile">创建拉伸实体的平面上的封闭曲线轮廓。注意轮廓线不需要是平面的。</param>
        /// <param name="directionVector">表示拉伸实体从轮廓线延伸出去的方向的向量。</param>
        /// <param name="distance">拉伸实体从轮廓线延伸出去的距离，总是大于0.0。</param>
        ISolid CreateExtrusionGeometry(IList<ICurveLoop> profile, XYZ directionVector, double distance);

        /// <summary>
        /// 建立扫掠实体
        /// </summary>
        /// <param name="frame">扫掠实体的截面的位置和方向的框架。保证框架的原点和Z轴（框架的前两个轴z1, z2被定义为在z0轴基础上扫掠.）。</param>
        /// <param name="profile">定义扫掠实体的截面的经典曲线轮廓。。</param>
        /// <param name="startAngle">扫掠的起始角度。以弧度为测量单位，绕主轴方向顺时钟测量。</param>
        /// <param name="endAngle">扫掠的终止角度。以弧度为测量单位，绕主轴方向顺时钟测量。</param>
        ISolid CreateRevolvedGeometry(IFrame frame, IList<ICurveLoop> profile, double startAngle, double endAngle);

        /// <summary>
        /// 扫掠一条沿路径的轮廓来创建实体
        /// </summary>
        /// <param name="sweepPath">扫掠经过的路径</param>
        /// <param name="pathAttachmentCrvIdx">使用哪个轮廓对象定义扫描飞机该上.  该值必须对应于该sweepPath中的开放Loop中的一个轮廓.</param>
        /// <param name="pathAttachmentParam">沿扫掠路径的起始归一化参数，范围是0.0到1.0.</param>
        /// <param name="profile">定义扫掠实体的截面的经典曲线轮廓</param>
        ISolid CreateSweptGeometry(ICurveLoop sweepPath, int pathAttachmentCrvIdx, double pathAttachmentParam, IList<ICurveLoop> profile);

        /// <summary>
        /// 沿路径扫掠多个轮廓来创建混合实体
        /// </summary>
        /// <param name="sweepPath">扫掠经过的路径</param>
        /// <param name="sweepPlaneOption">各轮廓在路径上的参数位置</param>
        /// <param name="profile">定义扫掠实体的截面的曲线轮廓</param>
        /// <param name="jointBetweenLoops">相邻轮廓之间需连接的顶点对</param>
        ISolid CreateSweptBlendGeometry(ICurve sweepPath, IList<double> sweepPlaneOption, IList<ICurveLoop> profile, IList<ICollection<IVertexPair>> jointBetweenLoops);
    }
}
