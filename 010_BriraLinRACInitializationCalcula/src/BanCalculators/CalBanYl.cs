/*
 * Exported under key "YL", this builds a QzXbdg95 from the father instance's MainLevelId, the
 * first geometry object's id and faces, and a fixed tpb. The calculator is appended to the current
 * component as a data source, run, and its Result returned. When the level id or geometry is
 * missing, the method returns null.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Windows;
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB;
using System.Diagnostics;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "YL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanYl : BaseCalculator,IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //开始计算
            //当前模型实例   
            var decInstance = c.Component as ModelInstance;
            Debug.Assert(decInstance != null);
            ModelInstance fatherInstance = c.FatherInstance as ModelInstance;//父亲构件   

            //料石，计算tpb
            string qzmainlevelid = fatherInstance.GetParameter<string>("MainLevelId");

            // Both the level id here and the geometry below must be non-null before any calculator
            // is built.
            if (qzmainlevelid != null)
            {
                GeometryElement qzdecgeometry = fatherInstance.GetParameter<GeometryElement>("Geometry");

                if (qzdecgeometry != null)
                {

                    // The return inside the loop means only the first geometry object counts; an
                    // empty Objects gives null.
                    foreach (GeometryObject geometryObject in qzdecgeometry.Objects)
                    {
                        Guid qzobjectid = geometryObject.ObjectId;
                        var qzFaces = geometryObject.GetParameter<IEnumerable<IFace>>("Faces");
                        // The fixed constant 2.0 is used for tpb regardless of the faces.
                        double tpb =2.0;
                        QzXbdg95 qzcalculators = new QzXbdg95(decInstance, qzmainlevelid, qzobjectid, qzFaces, tpb);
                        // The calculator is appended to the component before Calculate, then its
                        // Result is returned.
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
