/*
 * Two MEF-exported initialization calculators for Ban components, keyed "VCG" and "SCCG", fill in
 * a slab's net volume and surface area and then build a direct-shape element from its profile
 * boundary. Calculate first passes each property to solve through GetValueFromCache, then calls
 * engineEvaluation with four keys; a non-null result from it ends the call early. Otherwise the
 * measured volume and area are written into the props, and slab thickness and gradient decide how
 * the boundary solid is extruded. The resulting shape is added to the options' created elements
 * and stored on the props. The two classes differ only in their keys, constructor values and in
 * how volume and area are stored: CalBanVcg converts them through FamilyWrapper by family
 * category, CalBanSccg stores them as returned.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.InitializationCalculators.BanCalculators {
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Ban, "VCG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CalBanVcg : BaseCalculator, IInitializationCalculator {
        #region IInitializationCalculator 成员
        /// <summary>
        /// Does nothing unless c.Props is an InitializationProps. Every path returns the empty
        /// InterResult f, except when engineEvaluation yields a result; the real output is the
        /// writes into the props and into c.CreatedElements.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c) {
            var e = c.Props as InitializationProps;
            var f = new InterResult();
            if(e == null)
                return f;
            foreach(PropertyPackage i in e.PropertiesToSolve) {
                if(GetValueFromCache(i))
                    continue;
            }
            // A non-null engine result is returned as is, so no quantities are written and no
            // shape is created in that case.
            var r = engineEvaluation(c, new String[] { "OD", "S", "B", "A" });
            if(r != null)
                return r;
            // Volume and area go through FamilyWrapper converters keyed by the property and the
            // family category before being stored.
            e.GetProp(BanProps.TotalNetVolume).Value = FamilyWrapper.ConvertVolume(BanProps.TotalNetVolume, e.FamilyCategory, c.WrapperHelper.GetElementVolume(c.WrapperHelper.UpDown.GetUnit()));
            e.GetProp(BanProps.TotalNetSurfaceArea).Value = FamilyWrapper.ConvertFormwork(BanProps.TotalNetSurfaceArea, e.FamilyCategory, c.WrapperHelper.GetElementSurfacesArea());
            #region 根据对象判断生成对应构件
            {
                double g = e.GetProp(BanProps.SlabThickness).Value;
                double q = e.GetProp(BanProps.SlabGradient).Value;
                GeometrySolid i = e.GetProp(BanProps.LayerProfileBoundary).Value;
                // With no profile boundary no element is created and SpaceElementInstance is left
                // unchanged.
                if(i != null) {
                    DirectShape v;
                    // A slab with no thickness becomes a flat floor shape of height 0, with no
                    // extrusion path or profile plane.
                    if(g == 0)
                        v = c.WrapperHelper.CreateVolumeDirectShape(i.ToInstance(), BuiltInCategory.OST_Floors, new CreateParamCore() {
                            Height = 0
                        });
                    else {
                        // a and g2 are the start and end of the extrusion path; they also give the
                        // two translations from which the profile plane is built.
                        XYZ a;
                        XYZ g2;
                        if(q == 0) {
                            double thickness = e.GetProp(BanProps.SlabThickness).Value;
                            a = new XYZ(0, 0, 0);
                            g2 = new XYZ(0, 0, thickness);
                        } else {
                            // The gradient tilts the path in X by g*q/1000 on each side. Example:
                            // g=200, q=5 gives a=(-1,0,0) and g2=(1,0,200), so the top is shifted
                            // 2 units in X over a rise of 200.
                            a = new XYZ(-g * q / 1000, 0, 0);
                            g2 = new XYZ(g * q / 1000, 0, g);
                        }
                        Transform n = Transform.CreateTranslation(a);
                        Transform transform = Transform.CreateTranslation(g2);
                        // The boundary solid is extruded along the line from a to g2 on this plane
                        // as a slanted generic-model shape.
                        SketchPlane sketchPlane = CreateProfilePlane(n, transform);
                        DirectShape d = c.WrapperHelper.CreateVolumeDirectShape(i.ToInstance(), BuiltInCategory.OST_GenericModel, new CreateParamCore() {
                            IsSlanted = true,
                            ExtrusionPathCurve = Line.CreateBound(a, g2),
                            PlaneOfProfile = sketchPlane
                        }) as DirectShape;
                        // For positive thickness the slanted solid is wrapped again as a floor
                        // shape of height g. For negative thickness the generic-model shape itself
                        // is kept.
                        if(g > 0) {
                            Solid l = d.Geometry;
                            v = c.WrapperHelper.CreateVolumeDirectShape(new GeometrySolid(l).ToInstance(), BuiltInCategory.OST_Floors, new CreateParamCore() {
                                Height = g
                            }, false);
                        } else
                            v = d;
                    }
                    // Whichever shape was chosen is both registered in c.CreatedElements and
                    // stored on the props as SpaceElementInstance.
                    c.CreatedElements.Add(v);
                    e.GetProp(ConcreteProps.SpaceElementInstance).Value = v;
                }
            }
            #endregion
            return f;
        }
        #endregion
        /// <summary>
        /// The classification code and component name set here identify the component this
        /// calculator handles.
        /// </summary>
        public CalBanVcg() {
            this.ClassificationCode = "0101030104030201010%";
            this.ComponentName = "清水混凝土平板";
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Ban, "SCCG")]
    public partial class CalBanSccg : BaseCalculator, IInitializationCalculator {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c) {
            var e = c.Props as InitializationProps;
            var f = new InterResult();
            if(e == null)
                return f;
            foreach(PropertyPackage i in e.PropertiesToSolve) {
                if(GetValueFromCache(i))
                    continue;
            }
            var r = engineEvaluation(c, new String[] { "OD", "S", "B", "A" });
            if(r != null)
                return r;
            // Unlike CalBanVcg, volume and area are stored exactly as WrapperHelper returns them,
            // with no family-category conversion.
            e.GetProp(BanProps.TotalNetVolume).Value = c.WrapperHelper.GetElementVolume(c.WrapperHelper.UpDown.GetUnit());
            e.GetProp(BanProps.TotalNetSurfaceArea).Value = c.WrapperHelper.GetElementSurfacesArea();
            #region 根据对象判断生成对应构件
            {
                double g = e.GetProp(BanProps.SlabThickness).Value;
                double q = e.GetProp(BanProps.SlabGradient).Value;
                GeometrySolid i = e.GetProp(BanProps.LayerProfileBoundary).Value;
                if(i != null) {
                    DirectShape v;
                    // Same geometry rules as CalBanVcg. Zero thickness gives a flat floor shape.
                    // Nonzero thickness gives a shape extruded along a path tilted by
                    // thickness*gradient/1000 in X on each side.
                    if(g == 0)
                        v = c.WrapperHelper.CreateVolumeDirectShape(i.ToInstance(), BuiltInCategory.OST_Floors, new CreateParamCore() {
                            Height = 0
                        });
                    else {
                        XYZ a;
                        XYZ g2;
                        if(q == 0) {
                            double thickness = e.GetProp(BanProps.SlabThickness).Value;
                            a = new XYZ(0, 0, 0);
                            g2 = new XYZ(0, 0, thickness);
                        } else {
                            a = new XYZ(-g * q / 1000, 0, 0);
                            g2 = new XYZ(g * q / 1000, 0, g);
                        }
                        Transform n = Transform.CreateTranslation(a);
                        Transform transform = Transform.CreateTranslation(g2);
                        SketchPlane sketchPlane = CreateProfilePlane(n, transform);
                        DirectShape d = c.WrapperHelper.CreateVolumeDirectShape(i.ToInstance(), BuiltInCategory.OST_GenericModel, new CreateParamCore() {
                            IsSlanted = true,
                            ExtrusionPathCurve = Line.CreateBound(a, g2),
                            PlaneOfProfile = sketchPlane
                        }) as DirectShape;
                        // Positive thickness turns the slanted shape into a floor of height g;
                        // negative thickness keeps the generic-model shape.
                        if(g > 0) {
                            Solid l = d.Geometry;
                            v = c.WrapperHelper.CreateVolumeDirectShape(new GeometrySolid(l).ToInstance(), BuiltInCategory.OST_Floors, new CreateParamCore() {
                                Height = g
                            }, false);
                        } else
                            v = d;
                    }
                    c.CreatedElements.Add(v);
                    e.GetProp(ConcreteProps.SpaceElementInstance).Value = v;
                }
            }
            #endregion
            return f;
        }
        #endregion
        /// <summary>
        /// This calculator differs from CalBanVcg only in its export key, these two values and the
        /// unconverted quantities.
        /// </summary>
        public CalBanSccg() {
            this.ClassificationCode = "0101030104030201020%";
            this.ComponentName = "素混凝土平板";
        }
    }
}
