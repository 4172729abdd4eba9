/*
 * Supplies shared geometry help for foundation adapters. GetTopFace takes every face of an
 * element, lets FaceCalculatorModel choose the top ones and reduces them to one face, or null if
 * none qualify.
 */
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

using BuiltInCategory = BriraLin.RvtWrapper.Core.DB.BuiltInCategory;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    public abstract class JiChuCommonAdapter : BasePropAdapter
    {
        #region 公共方法
        /// <summary>
        /// 获取构件顶面
        /// </summary>
        /// <param name="f">构件</param>
        /// <returns></returns>
        protected IFace GetTopFace(IElement f)
        {
            IFace topFace = null;

            IList<IFace> faceLis = f.GetIFaceList(new Options(), true);

            GeometryObjectList<IFace> topFaceList = FaceCalculatorModel.GetTopFaceFromList(faceLis);

            if (null != topFaceList && topFaceList.Size > 0)
            {
                if (topFaceList.Size == 1)
                {
                    topFace = topFaceList[0];
                }
                else
                {
                    // With several top faces, the one with the greatest Id is taken from the full
                    // list. For example, top faces with Ids 4 and 7 give face 7.
                    topFace = faceLis.Where(p => p.Id == topFaceList.Max(q => q.Id)).FirstOrDefault();
                }
            }
               
            return topFace;
        }
        #endregion
    }
}
