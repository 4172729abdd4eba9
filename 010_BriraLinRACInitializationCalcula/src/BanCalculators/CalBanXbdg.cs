/*
 * Exported under key "XBDG": it reads MainLevelId and Geometry from the father instance and takes
 * the faces of the first geometry object. It then feeds them, with a fixed tpb, into a QzXbdg91,
 * which is appended to the current component as a data source. That calculator's Result is
 * returned.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "XBDG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanXbdg : BaseCalculator,IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
                
            //开始计算
            //当前模型实例   
            var decInstance = c.Component as ModelInstance;
            // The assert checks the cast only in Debug builds; release builds continue without it.
            Debug.Assert(decInstance != null);
            ModelInstance fatherInstance = c.FatherInstance as ModelInstance;//父亲构件                       

            //料石，计算tpb
            string qzmainlevelid = fatherInstance.GetParameter<string>("MainLevelId");
                // Without a level id, or without geometry below, nothing is built and the method
                // returns null.
                if (qzmainlevelid != null)
                {
                    GeometryElement qzdecgeometry = fatherInstance.GetParameter<GeometryElement>("Geometry");

                    if (qzdecgeometry != null)
                    {
                        // The body returns on the first object, so later geometry objects are
                        // never visited; an empty Objects yields null.
                        foreach (GeometryObject geometryObject in qzdecgeometry.Objects)
                        {


                            Guid qzobjectid = geometryObject.ObjectId;
                            var qzFaces = geometryObject.GetParameter<IEnumerable<IFace>>("Faces");
                            // tpb is the fixed constant 1.2 here, independent of the faces, which
                            // are still passed on to QzXbdg91.
                            double tpb = 1.2;
                            QzXbdg91 qzcalculators = new QzXbdg91(decInstance, qzmainlevelid, qzobjectid, qzFaces, tpb);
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
