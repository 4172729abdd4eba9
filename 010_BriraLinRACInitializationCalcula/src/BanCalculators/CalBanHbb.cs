/*
 * Exported under key "HBB": it reads MainLevelId and Geometry from the father instance and derives
 * tpb from the face areas of the first geometry object. It then returns the result of a QzXbdg92
 * built from these values, which is appended as a data source on the current component before it
 * calculates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;

using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "HBB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanHbb : BaseCalculator,IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //开始计算
            //当前模型实例   
            var decInstance = c.Component as ModelInstance;
            Debug.Assert(decInstance != null);
            ModelInstance fatherInstance = c.FatherInstance as ModelInstance;//父亲构件   
            //装饰石，计算tpb
           
            string qzmainlevelid = fatherInstance.GetParameter<string>("MainLevelId");
            if (qzmainlevelid != null)
            {
                GeometryElement qzdecgeometry = fatherInstance.GetParameter<GeometryElement>("Geometry");

                if (qzdecgeometry != null)
                {
                    // The loop returns on its first pass, so only the first geometry object is
                    // used; an empty Objects falls through to null.
                    foreach (GeometryObject geometryObject in qzdecgeometry.Objects)
                    {
                    

                        Guid qzobjectid = geometryObject.ObjectId;
                        var qzFaces = geometryObject.GetParameter<IEnumerable<IFace>>("Faces");

                        // GroupBy keeps the order in which each Z first appears, so First and Last
                        // are the earliest and latest Z groups in Faces, not necessarily the
                        // lowest and highest. Each 面积 sums the nested Faces areas of every IFace
                        // at that Z.
                        var heights = from i in qzFaces
                                      group i by i.Z into g
                                      select new { 高程 = g.First().Z, 面积 = g.Sum(i => i.Faces.Sum(j => j.Area)) };
                         double DInQzXZPolyFacesArea = heights.First().面积;
                         double DQzPolyFacesArea = heights.Last().面积-heights.First().面积;
                        // Example: groups Z=0 with area 5, then Z=3 with area 12, give tpb =
                        // (12-5)/5 = 1.4. A single Z group makes the numerator 0.
                        double tpb=DQzPolyFacesArea/DInQzXZPolyFacesArea;
                        QzXbdg92 qzcalculators = new QzXbdg92(decInstance, qzmainlevelid, qzobjectid, qzFaces, tpb);
                        decInstance.AppendDataSourceIfChanged(qzcalculators);
                        qzcalculators.Calculate();
                        return qzcalculators.Result;
                    }
                }
            }

            return null;
        }
    }
}
