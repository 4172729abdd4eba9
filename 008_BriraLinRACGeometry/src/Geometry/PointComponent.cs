using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
	/// <summary>
	/// 点类构件的面属性类
	/// </summary>
	public class PointComponentFaces
	{
		/// <summary>
		/// 点类构件的顶面
		/// </summary>
		public IList<IFace> TopFaces { get; private set; }

		/// <summary>
		/// 点类构件的底面
		/// </summary>
		public IList<IFace> BottomFaces { get; private set; }

		/// <summary>
		/// 点类构件的侧面
		/// </summary>
		public IList<IFace> SideFaces { get; private set; }

		/// <summary>
		/// 由顶面、底面和侧面建立
		/// </summary>
		public PointComponentFaces(IList<IFace> topFaces, IList<IFace> bottomFaces, IList<IFace> sideFaces)
		{
			TopFaces = topFaces;
			BottomFaces = bottomFaces;
			SideFaces = sideFaces;
		}
    }

    /// <summary>
    /// 点类构件几何信息抽象基类
    /// </summary>
	public abstract class PointComponentGeometry : BaseGeometry, IPointComponentGeometry
	{
		/// <summary>
		/// Filled from AnalysisFaces on first use; stays null (and every face list with it) when
		/// the derived class does not classify faces.
		/// </summary>
		private PointComponentFaces m_faces = null;
		/// <summary>
		/// 点类构件Faces数组
		/// </summary>
		protected PointComponentFaces Faces
		{
			get 
			{
				return m_faces ?? (m_faces = this.AnalysisFaces());
			}
		}

        /// <summary>
        /// 点类构件的顶面
        /// </summary>
        public IList<IFace> TopFaces
        {
            get
            {
                return this.Faces == null ? null : this.Faces.TopFaces;
            }
        }

        /// <summary>
        /// 点类构件的底面
        /// </summary>
        public IList<IFace> BottomFaces
        {
            get
            {
                return this.Faces == null ? null : this.Faces.BottomFaces;
            }
        }

        /// <summary>
        /// 点类构件的侧面
        /// </summary>
        public IList<IFace> SideFaces
        {
            get
            {
                return this.Faces == null ? null : this.Faces.SideFaces;
            }
        }
		/// <summary>
		/// 获取指定构件的截面
		/// </summary>
		/// <returns></returns>
		public virtual IFace GetSection()
		{
			// The base returns null. Derived classes supply the section face.
			return null;
		}

        /// <summary>
        /// 分析构件的面
        /// </summary>
        /// <returns></returns>
		protected virtual PointComponentFaces AnalysisFaces()
		{
            // The base returns null. Derived classes override this to split faces into top, bottom
            // and side.
            return null;
		}
	}
}
