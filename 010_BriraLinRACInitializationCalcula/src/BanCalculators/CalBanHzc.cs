/*
 * Exported under key "HZC", this follows the same path as the other stone calculators. It reads
 * MainLevelId and Geometry from the father instance and takes the faces of the first geometry
 * object. It gets tpb from CalculateHzcTpb and returns the result of a QzXbdg93 that is appended
 * to the current component as a data source.
 */
using System;
using System.Collections.Generic;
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "HZC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanHzc : BaseCalculator, IInitializationCalculator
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
                    // Only the first geometry object is processed, because the body always
                    // returns; no objects means null is returned.
                    foreach (GeometryObject geometryObject in qzdecgeometry.Objects)
                    {


                        Guid qzobjectid = geometryObject.ObjectId;
                        var qzFaces = geometryObject.GetParameter<IEnumerable<IFace>>("Faces");
                        // tpb is computed from the faces by the inherited CalculateHzcTpb rather
                        // than from a fixed value.
                        double tpb = CalculateHzcTpb(qzFaces);
                        QzXbdg93 qzcalculators = new QzXbdg93(decInstance, qzmainlevelid, qzobjectid, qzFaces, tpb);
                        // The calculator is registered on the component before Calculate runs, and
                        // its Result is returned directly.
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
