/*
 * Computes a thickness for opening elements from their faces and reports it through SetValue. Any
 * element that is not an IOpening gets a fixed "0" under the XTS name. For openings, a null face
 * list, or no face whose SurfaceNX and SurfaceNY are both zero, also yields 0.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// 洞口厚度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.GongVi, "XTS")]
    public class SuoYouLeiXingXtsAdaptor : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            IElement feature = f;

            // 通用洞口
            if (f is IOpening)
            {
                if (feature.GetFaces() == null) return SetValue(f.Id, 0);

                var faces = feature.GetFaces().ToList();

                // 找出厚度平行于Z轴的面
                IFace f0 = faces.FirstOrDefault(o => o.SurfaceNX.IsEqual(0) && o.SurfaceNY.IsEqual(0));
                // f1 is the first face whose SurfaceNX and SurfaceNY are both nonzero. Unlike f0,
                // it is optional.
                IFace f1 = faces.FirstOrDefault(o => !o.SurfaceNX.IsEqual(0) && !o.SurfaceNY.IsEqual(0));

                if (f0 == null) return SetValue(f.Id, 0);

                // 计算z坐标的差值
                double h0 = f0.EvaluateOriginSurfaceValue() - f0.SurfaceValueAt(0, 0).Z;
                // With no such face, h1 repeats h0 and the result is simply h0. Otherwise the
                // larger of the two differences is kept.
                double h1 = (f1 ?? f0).EvaluateOriginSurfaceValue() - (f1 ?? f0).SurfaceValueAt(0, 0).Z;

                var height = Math.Max(h0, h1);
                return SetValue(f.Id, height);
            }

            // Non-opening elements skip the face work entirely and always report "0".
            return new TranslateProperty
            {
                ComponentName = f.Name,
                PropertyName = TranConstants.XTS,
                PropertyValue = "0",
                ShowName = "洞口厚度"
            };
        }
    }
}
