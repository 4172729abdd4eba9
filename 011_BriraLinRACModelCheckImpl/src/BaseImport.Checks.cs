using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ModelCheck.Impl
{
    /// <summary>
    /// The other half of BaseImport: the structural grouping and the common (overlap) check of
    /// GetModelCheckResult, and the reading of a check item's limit.
    /// </summary>
    public partial class BaseImport
    {
        /// <summary>
        /// The common check GetModelCheckResult runs on each group.
        /// </summary>
        private OverlapCheck CommonCheck
        {
            get { return new OverlapCheck(this); }
        }

        /// <summary>
        /// The limit a check item sets (its accuracy); 0 when it has none.
        /// </summary>
        protected static double GetAccuracy(IModelCheckOption option)
        {
            double value;
            return double.TryParse(option.Accuracy, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : 0.0;
        }

        /// <summary>
        /// A length in internal units (feet) in millimetres.
        /// </summary>
        protected double Millimeters(double feet)
        {
            return this.UnitUtils.ConvertFromInternalUnits(feet, DisplayUnitType.DUT_MILLIMETERS);
        }

        /// <summary>
        /// Overlapping components of one list: two components of one kind on one layer whose solids
        /// share volume. Line-based components (walls, beams) count only when parallel, as walls that
        /// meet at a corner or a T share volume there by design.
        /// </summary>
        private class OverlapCheck
        {
            private readonly BaseImport owner;

            internal OverlapCheck(BaseImport owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// isOther: other (non-structural) components overlap only components of their own define;
            /// structural ones any component of their component type.
            /// </summary>
            internal IList<Information> Process(IList<ModelInstance> instances, bool isOther)
            {
                var result = new List<Information>();
                for (var i = 0; i < instances.Count; i++)
                {
                    var first = instances[i];
                    var candidates = isOther
                        ? this.owner.GetSameTypeAndLayerIntersectInstance(first)
                        : this.owner.Intersect.GetIntersects(first.Document, first);
                    foreach (var second in instances.Skip(i + 1).Where(candidates.Contains))
                    {
                        if (this.owner.GetComponentDefineNameId(first.ComponentDefine) != this.owner.GetComponentDefineNameId(second.ComponentDefine)
                            || !this.owner.IsSameLayer(first, second, first.Document))
                        {
                            continue;
                        }
                        if (this.owner.GetLocationInfor(first) == LocationInfor.Line && !this.owner.IsParallel(first, second))
                        {
                            continue;
                        }
                        var solid = this.owner.BooleanOperationsUtils.ExecuteBooleanOperation(first.Solid, second.Solid, BooleanOperationsType.Intersect);
                        if (solid == null || solid.Volume <= 0.0)
                        {
                            continue;
                        }
                        var box = solid.GetBoundingBox();
                        result.Add(new Information
                        {
                            Component = first,
                            OtherComponent = second,
                            OverlapLength = Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y)
                        });
                    }
                }
                return result;
            }
        }
    }

    /// <summary>
    /// What the checks ask the model manager about a define.
    /// </summary>
    public static class RevitModelManagerExtensions
    {
        /// <summary>
        /// Secondary structure: constructional columns, ring beams and lintels.
        /// </summary>
        private static readonly ComponentType[] SecondaryMemberTypes =
        {
            ComponentType.GouZaoZhu, ComponentType.QuanLiang, ComponentType.GuoLiang, ComponentType.YuZhiGuoLiang
        };

        /// <summary>
        /// Main structure: the component classes of foundations, columns, beams, slabs and walls.
        /// </summary>
        private static readonly ComponentGroupID[] StructureGroups =
        {
            ComponentGroupID.Group_JiChu, ComponentGroupID.Group_Zhu, ComponentGroupID.Group_Liang,
            ComponentGroupID.Group_Ban, ComponentGroupID.Group_Qiang
        };

        /// <summary>
        /// The structural group of a define: secondary members by type, main structure by the group
        /// of its component class (the project's component groups), the rest (and a type without a
        /// class) non-structural.
        /// </summary>
        public static StructurateFormat CheckIsStructurate(this IRevitModelManager manager, ComponentDefine componentDefine)
        {
            if (SecondaryMemberTypes.Contains(componentDefine.TypeId))
            {
                return StructurateFormat.SecondaryMemberModel;
            }
            var groups = MefContainer.Container.GetExportedValue<IComponentGroupManager>();
            var componentClass = groups.GetComponent(componentDefine.TypeId);
            return componentClass != null && StructureGroups.Contains(componentClass.GroupId)
                ? StructurateFormat.StrModel
                : StructurateFormat.NonStrModel;
        }
    }

    /// <summary>
    /// How a define's components are placed.
    /// </summary>
    public static class ComponentDefineExtensions
    {
        /// <summary>
        /// Components placed at a point: columns, piles and pile caps, doors, windows and openings,
        /// user points.
        /// </summary>
        private static readonly ComponentType[] PointBasedTypes =
        {
            ComponentType.DuJiChengTai, ComponentType.ZhuangJi, ComponentType.ZhuDun, ComponentType.Zhu,
            ComponentType.GouZaoZhu, ComponentType.NiuTuiZhu, ComponentType.ZhuMao, ComponentType.Men,
            ComponentType.Chuang, ComponentType.MenLianChuang, ComponentType.DaiXingChuang, ComponentType.DaiXingDong,
            ComponentType.PiaoChuang, ComponentType.LaoHuChuang, ComponentType.QiangDong, ComponentType.ZiDingYiDian
        };

        public static bool IsPointBased(this ComponentDefine define)
        {
            return PointBasedTypes.Contains(define.TypeId);
        }
    }

    /// <summary>
    /// Curve relations the checks use.
    /// </summary>
    public static class CommmonLib
    {
        /// <summary>
        /// Two lines are parallel when their directions are (anti)parallel; other curves are not
        /// compared.
        /// </summary>
        public static bool IsParallel(ICurve first, ICurve second)
        {
            var firstLine = first as ILine;
            var secondLine = second as ILine;
            if (firstLine == null || secondLine == null)
            {
                return false;
            }
            return firstLine.Direction.CrossProduct(secondLine.Direction).GetLength() < 1e-6;
        }
    }
}
