/*
 * Geometry contract exposing only a list of AnalysisGouCaoSolidResult items.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    public interface IGouCaoGeometry:IBaseGeometry
    {
        IList<AnalysisGouCaoSolidResult> SolidResults { get; }
    }
}
