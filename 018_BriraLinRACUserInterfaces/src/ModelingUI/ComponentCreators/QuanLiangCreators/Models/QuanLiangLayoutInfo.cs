/*
 * Carries the inputs for laying out one beam: the parent instance, the section values as text, the
 * curve to follow, material, wall width, layout type, number, and the family type to create it as.
 * Only WallsInfo computes anything; it derives its list from the parent. Every other member is a
 * plain stored value, and nothing here checks or converts them.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core.DB;
using System;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    public class QuanLiangLayoutInfo
    {
        //父构件
        private ModelInstance parent;
        /// <summary>
        /// Section width and height are kept as strings and are not parsed anywhere in this class.
        /// </summary>
        private String jieKuan;
        private String jieGao;
        private ICurve layoutCurve;
        private String material;
        /// <summary>
        /// Held as a number, unlike the section values, so callers can use it directly in geometry.
        /// </summary>
        private double wallWidth;
        private QuanLiangLayoutType layoutType;
        public ModelInstance Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        //绑定的洞口
        private String bianHao;

        //内墙厚（构件厚）
        public String JieKuan
        {
            get { return jieKuan; }
            set { jieKuan = value; }
        }
        public String JieGao
        {
            get { return jieGao; }
            set { jieGao = value; }
        }
        public ICurve LayoutCurve
        {
            get { return layoutCurve; }
            set { layoutCurve = value; }
        }
        //材质
        public String Material
        {
            get { return material; }
            set { material = value; }
        }
        public double WallWidth
        {
            get { return wallWidth; }
            set { wallWidth = value; }
        }
        public QuanLiangLayoutType LayoutType
        {
            get { return layoutType; }
            set { layoutType = value; }
        }
        //构件编号
        public String BianHao
        {
            get { return bianHao; }
            set { bianHao = value; }
        }

        /// <summary>
        /// The wall the beam is laid out on, as the list of walls the layout covers.
        /// </summary>
        public System.Collections.Generic.IList<IWall> WallsInfo
        {
            get
            {
                // A null parent or an instance that isn't an IWall gives an empty list, never
                // null. A new list is built on each get, so adding to the returned list doesn't
                // change this object.
                var wall = parent == null ? null : parent.Instance as IWall;
                return wall == null ? new System.Collections.Generic.List<IWall>() : new System.Collections.Generic.List<IWall> { wall };
            }
        }

        /// <summary>
        /// The beam type the beam is made as (set by the layout's resources).
        /// </summary>
        public QuanLiangFamilyType ExecutableQuanLiang { get; set; }

    }
}
