using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>
        /// The work the calculation runs in: the document its solids are built in.
        /// </summary>
        public CalculationWork Work
        {
            get { return new CalculationWork(); }
        }

        /// <summary>
        /// The pass the calculation runs in: 1 while a component's net sizes are worked out, else 0.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The calculator of the component's inner values.
        /// </summary>
        public InnerCalculator InterCalculator
        {
            get { return new InnerCalculator(); }
        }
    }

    /// <summary>
    /// Works a component's inner values out ahead of its own: this model keeps no inner values apart from the
    /// component's parameters, so the result stays as the caller read it.
    /// </summary>
    public class InnerCalculator
    {
        public void CalculateFirst(object properties, DB.Property.InterResult result)
        {
        }
    }

    public class CalculationWork
    {
        /// <summary>
        /// The data references the work reads by name: each names the component's parameter it reads.
        /// </summary>
        public DataReferenceMap GetDataReferenceMap()
        {
            return new DataReferenceMap();
        }

        public CalculationDocument Document
        {
            get { return new CalculationDocument(); }
        }
    }

    public partial class CalculationDocument
    {
        public SolidCreator SolidCreator
        {
            get { return new SolidCreator(); }
        }
    }

    /// <summary>
    /// Builds simple solids (internal units) with the wrappers' geometry services.
    /// </summary>
    public class SolidCreator
    {
        /// <summary>
        /// A box from the origin: the length along X, the thickness along Y, the height along Z.
        /// </summary>
        public ISolid CreateCuboidSolid(double length, double thickness, double height)
        {
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            var corners = new[] { XYZ.Zero, new XYZ(length, 0, 0), new XYZ(length, thickness, 0), new XYZ(0, thickness, 0) };
            var curves = new List<ICurve>();
            for (var i = 0; i < corners.Length; i++)
            {
                curves.Add(app.NewLineBound(corners[i], corners[(i + 1) % corners.Length]));
            }
            return SolidBuilds.Build(t => MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>()
                .CreateExtrusionGeometry(new List<ICurveLoop> { app.NewCurveLoop(t == null ? curves : curves.Select(c => c.CreateTransformed(t)).ToList()) },
                    t == null ? XYZ.BasisZ : t.OfVector(XYZ.BasisZ), height));
        }

        /// <summary>
        /// A ball of the given diameter centred on the origin: a half disc turned about Z.
        /// </summary>
        public ISolid CreateSphere(double diameter)
        {
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            var r = diameter / 2;
            var curves = new List<ICurve>
            {
                app.NewArc(new XYZ(0, 0, -r), new XYZ(0, 0, r), new XYZ(r, 0, 0)),
                app.NewLineBound(new XYZ(0, 0, r), new XYZ(0, 0, -r))
            };
            var frame = app.NewFrame(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
            return MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>()
                .CreateRevolvedGeometry(frame, new List<ICurveLoop> { app.NewCurveLoop(curves) }, 0, 2 * Math.PI);
        }
    }

    /// <summary>
    /// The parameter a data reference reads: the parameter of the reference's name.
    /// </summary>
    public class DataReferenceMap
    {
        public string this[string reference]
        {
            get { return reference; }
        }
    }
}
