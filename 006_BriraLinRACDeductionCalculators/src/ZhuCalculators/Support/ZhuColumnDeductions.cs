using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>The names of the parts of a brick-concrete column.</summary>
    public static class ZhuHunCons
    {
        /// <summary>The child part of a component.</summary>
        public const string Child = "Child";
    }

    /// <summary>Finds the parts the column calculators work on.</summary>
    public static class CalculatorAssist
    {
        public static ZhuHunAssist ZhuHun
        {
            get { return new ZhuHunAssist(); }
        }
    }

    public class ZhuHunAssist
    {
        /// <summary>The entity's first child part (null without one).</summary>
        public ModelInstance RequireEntityWithChildType(ModelInstance entity, string childType)
        {
            return entity == null ? null : entity.Children.FirstOrDefault();
        }
    }

    /// <summary>Compares instances by Id.</summary>
    public class ModelInstanceEqualComparar : IEqualityComparer<ModelInstance>
    {
        public bool Equals(ModelInstance x, ModelInstance y)
        {
            return ReferenceEquals(x, y) || (x != null && y != null && x.Id == y.Id);
        }

        public int GetHashCode(ModelInstance obj)
        {
            return obj == null ? 0 : obj.Id.GetHashCode();
        }
    }

    /// <summary>A family instance of the Revit model as a model instance (the model keeps none apart).</summary>
    public class FamilyInstance : ModelInstance
    {
    }

    /// <summary>An architectural wall of the Revit model as a model instance (the model keeps none apart).</summary>
    public class ModelRvtArchnitecturWallInstance : ModelInstance
    {
        /// <summary>The box of the wall's base line (the wall itself).</summary>
        public ModelInstance WallBaseLineBoundingBox
        {
            get { return this; }
        }
    }

    /// <summary>A structural foundation of the Revit model as a model instance (the model keeps none apart).</summary>
    public class ModelRvtStructuralFoundationInstance : ModelInstance
    {
    }

    public partial class BaseZhuDeductionCalculator
    {
        /// <summary>
        /// Whether the entity is to be declared by hand (it has a plan angle, Angle1 or Angle2, set);
        /// the note is the message.
        /// </summary>
        protected bool NeedToSpecialDeclare(ModelInstance entity, InterResult o, out string info, string message)
        {
            info = message;
            return entity != null && (entity.GetNamedNumber("Angle1") != 0.0 || entity.GetNamedNumber("Angle2") != 0.0);
        }

        /// <summary>Whether the entity is a constructional column (else the note is the message).</summary>
        protected bool NeedBase(ModelInstance entity, InterResult o, out string info, string message)
        {
            var ok = entity != null && entity.ComponentType == ComponentType.GouZaoZhu;
            info = ok ? null : message;
            return ok;
        }

        /// <summary>The column deduction: the foundations it reaches into.</summary>
        protected void HandleZhuCal(CalculatorOptions i, InterResult o)
        {
            DedcutCompoent(i, o, null, false);
        }

        /// <summary>The tie column deduction (as the column deduction).</summary>
        protected void HandleZhu(CalculatorOptions i, InterResult o)
        {
            HandleZhuCal(i, o);
        }

        /// <summary>Deducts, for each component, its area on the column times the block height (mm³).</summary>
        protected void CubeByBW_L_R_T_B(IEnumerable<ModelInstance> components, double blockHeight, InterResult o)
        {
            var host = Option == null ? null : Option.BaseComponent;
            foreach (var c in components ?? Enumerable.Empty<ModelInstance>())
            {
                DeductionDicVal(null, host == null ? 0.0 : GetDeductArea(host, c) * blockHeight, o);
            }
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>Deducts, for each component, its volume inside the host.</summary>
        protected void CubeByThickness_L_R_T_B(IEnumerable<ModelInstance> components, InterResult o)
        {
            var host = Option == null ? null : Option.BaseComponent;
            foreach (var c in components ?? Enumerable.Empty<ModelInstance>())
            {
                DeductionDicVal(null, host == null ? 0.0 : GetDeductVolume(host, c), o);
            }
        }

        /// <summary>Fills the list with the given components that can be deducted.</summary>
        protected void RemoveDeductComponents_visitor(ref List<ModelInstance> list, IList components)
        {
            list.AddRange((components ?? new List<ModelInstance>()).OfType<ModelInstance>().Where(IsDeductComponent));
        }
    }
}
