/*
 * Exported under key "YKL", this mirrors the XBDG calculator but uses QzXbdg94 and a different
 * fixed tpb. It reads MainLevelId and Geometry from the father instance and uses the first
 * geometry object's id and faces. It returns the Result of the new calculator after appending it
 * as a data source on the current component.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "YKL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanYkl : BaseCalculator,IInitializationCalculator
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
            // A null MainLevelId or null Geometry leads straight to the null return at the end.
            if (qzmainlevelid != null)
            {
                GeometryElement qzdecgeometry = fatherInstance.GetParameter<GeometryElement>("Geometry");

                if (qzdecgeometry != null)
                {
                    // Only the first geometry object reaches the calculator, since the body
                    // returns; with no objects the method returns null.
                    foreach (GeometryObject geometryObject in qzdecgeometry.Objects)
                    {
                        Guid qzobjectid = geometryObject.ObjectId;
                        var qzFaces = geometryObject.GetParameter<IEnumerable<IFace>>("Faces");
                        // The constant 1.5 is used for every object, whatever its faces.
                        double tpb = 1.5;
                        QzXbdg94 qzcalculators = new QzXbdg94(decInstance, qzmainlevelid, qzobjectid, qzFaces, tpb);
                        // Appending before Calculate ties the calculator to the component as a
                        // data source; Result is read afterwards.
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
