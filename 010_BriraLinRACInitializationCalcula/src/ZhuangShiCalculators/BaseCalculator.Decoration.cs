using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// What the decoration calculators share: the final value of a decoration's area choice (the level
    /// it stands on), the component that value is of, the geometry calculation of a component, a
    /// number as a result, the minimum quantities' factors, the solids cutting a component, the volume
    /// of floor units.
    /// </summary>
    public abstract partial class BaseCalculator
    {
        /// <summary>
        /// The chosen area of the decoration: the name of its level; it is also the component the
        /// fourth-level choice is made for.
        /// </summary>
        protected string SetFinalListBoxValue(CalculatorOptions c)
        {
            EnsureComposed();
            CurrentCalculatedInstance = c.CurrentInstance;
            return GetSgwz(c.CurrentInstance);
        }

        protected int CurrentElementId
        {
            get
            {
                var element = CurrentCalculatedInstance == null ? null : CurrentCalculatedInstance.Instance;
                return element == null ? -1 : element.Id.IntegerValue;
            }
        }

        protected string ComponentCode
        {
            get { return CurrentCalculatedInstance == null || CurrentCalculatedInstance.ComponentDef == null ? null : CurrentCalculatedInstance.ComponentDef.Code; }
        }

        protected Guid CurrentProjectId
        {
            get { return RevitModel == null ? Guid.Empty : RevitModel.Id; }
        }

        protected string CurrentComponentName
        {
            get { return CurrentCalculatedInstance == null ? null : CurrentCalculatedInstance.Name; }
        }

        protected object GetGeometryCalculator(ModelInstance instance, GeometrySolidType type)
        {
            EnsureComposed();
            return new SolidGeometryCalculator(GetComponentSolid(instance));
        }

        protected static InterResult ToCreateInterResult(double value)
        {
            return new InterResult(value);
        }

        /// <summary>
        /// A value rounded to six decimals (as the decoration values are kept).
        /// </summary>
        protected double GlomerateValue(double value)
        {
            return Math.Round(value, 6);
        }

        /// <summary>
        /// The common decoration calculation: the value the component's parameters give for the
        /// calculator's code.
        /// </summary>
        protected InterResult CommonCalculate(CalculatorOptions c)
        {
            return Calculate(c);
        }

        /// <summary>
        /// The wall and room defines the factors name (entries Wall and Room).
        /// </summary>
        protected GeneralLdByFactorDefinition GetFactorsMin(ComponentType type, IDictionary<string, object> factors)
        {
            object wall, room;
            return new GeneralLdByFactorDefinition
            {
                Wall = factors != null && factors.TryGetValue("Wall", out wall) ? wall as ComponentDefine : null,
                Room = factors != null && factors.TryGetValue("Room", out room) ? room as ComponentDefine : null,
            };
        }

        /// <summary>
        /// A perimeter below its minimum: the result keeps what it has (no perimeter is reported by
        /// the roof calculators); never a change.
        /// </summary>
        protected bool PerimeterLicenForLine(CalculatorOptions c, InterResult result, double minimum)
        {
            return false;
        }

        /// <summary>
        /// The solids of the components that cut into the component, by their element ids.
        /// </summary>
        protected Dictionary<int, ISolid> GetHijackedSolids(ModelInstance instance)
        {
            var solids = new Dictionary<int, ISolid>();
            var intersections = RevitModel == null ? null : RevitModel.IntersectComponentManager;
            if (instance == null || intersections == null)
            {
                return solids;
            }
            foreach (var other in intersections.GetIntersectComponents(instance))
            {
                var solid = GetComponentSolid(other);
                if (solid != null && other.Instance != null)
                {
                    solids[other.Instance.Id.IntegerValue] = solid;
                }
            }
            return solids;
        }

        /// <summary>
        /// The volume of the floor units (m³); the thickness is the height of the first one's box.
        /// </summary>
        protected double GetVolumeOfFloors(IList<CalUnit> units, out double thickness)
        {
            EnsureComposed();
            thickness = units.Count == 0 ? 0.0 : units[0].Box.Max.Z - units[0].Box.Min.Z;
            return units.Select(u => GetComponentSolid(u.Instance)).Where(s => s != null).Sum(s => FeetUtils.ToMeter3(s.Volume));
        }
    }
}
