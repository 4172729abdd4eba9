using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The deduction relation table of one kind of component: the rows of a component and each
    /// component of the kind meeting it, with the volume (mm³) they share.
    /// </summary>
    public class RelationTable
    {
        private const double CubicMmPerCubicFoot = 304.8 * 304.8 * 304.8;
        private readonly ComponentType _kind;
        private readonly List<RelationDetail> _rows = new List<RelationDetail>();

        public RelationTable(ComponentType kind)
        {
            _kind = kind;
        }

        /// <summary>The rows worked out so far.</summary>
        public IList<RelationDetail> DeductionDetail
        {
            get { return _rows; }
        }

        /// <summary>The rows of the component (none without one): one per component of the kind meeting it that shares a part.</summary>
        public IList<RelationDetail> DeductionDependMother(ModelInstance component)
        {
            var rows = new List<RelationDetail>();
            if (component == null)
            {
                return rows;
            }
            foreach (var other in CurrentModel.GetIntersectComponents(component).Where(c => c.ComponentType == _kind))
            {
                var shared = component.Model.ElementUtilsCreateSolidSolid(component, other, BooleanOperationsType.Intersect);
                var volume = shared == null ? 0.0 : shared.Volume * CubicMmPerCubicFoot;
                if (volume > 0.0)
                {
                    rows.Add(new RelationDetail(component, other, volume));
                }
            }
            _rows.AddRange(rows);
            return rows;
        }
    }

    /// <summary>The relation tables of the wall, wall finish, floor finish, door and window kinds (rows kept as worked out).</summary>
    public static class MWall
    {
        private static readonly RelationTable Table = new RelationTable(ComponentType.Qiang);
        public static IList<RelationDetail> DeductionDetail { get { return Table.DeductionDetail; } }
    }

    public static class MWallSurface
    {
        private static readonly RelationTable Table = new RelationTable(ComponentType.QiangMian);
        public static IList<RelationDetail> DeductionDetail { get { return Table.DeductionDetail; } }
    }

    public static class MFloorSurface
    {
        private static readonly RelationTable Table = new RelationTable(ComponentType.DiMian);
        public static IList<RelationDetail> DeductionDetail { get { return Table.DeductionDetail; } }
    }

    public static class MDoor
    {
        private static readonly RelationTable Table = new RelationTable(ComponentType.Men);
        public static IList<RelationDetail> DeductionDetail { get { return Table.DeductionDetail; } }
    }

    public static class MWindow
    {
        private static readonly RelationTable Table = new RelationTable(ComponentType.Chuang);
        public static IList<RelationDetail> DeductionDetail { get { return Table.DeductionDetail; } }
    }

    /// <summary>The rows of a component and the floor beds (the floor finishes) meeting it.</summary>
    public static class MBackfillDeduct
    {
        public static IList<RelationDetail> DeductionDependMother(ModelInstance component) { return new RelationTable(ComponentType.DiMian).DeductionDependMother(component); }
    }

    /// <summary>The rows of a component and the floors (slabs) meeting it.</summary>
    public static class MFloorDeduct
    {
        public static IList<RelationDetail> DeductionDependMother(ModelInstance component) { return new RelationTable(ComponentType.Ban).DeductionDependMother(component); }
    }

    /// <summary>The rows of a component and the walls meeting it.</summary>
    public static class MWallDeduct
    {
        public static IList<RelationDetail> DeductionDependMother(ModelInstance component) { return new RelationTable(ComponentType.Qiang).DeductionDependMother(component); }
    }

    /// <summary>The rows of a component and the wall finishes meeting it.</summary>
    public static class MWallSurfaceDeduct
    {
        public static IList<RelationDetail> DeductionDependMother(ModelInstance component) { return new RelationTable(ComponentType.QiangMian).DeductionDependMother(component); }
    }

    /// <summary>The rows of a component and the roofs meeting it.</summary>
    public static class MWallRoof
    {
        public static IList<RelationDetail> DeductionDependMother(ModelInstance component) { return new RelationTable(ComponentType.WuMian).DeductionDependMother(component); }
    }

    /// <summary>The rows of a component and the skirtings meeting it.</summary>
    public class MWallBaseboard
    {
        private readonly RelationTable _table = new RelationTable(ComponentType.QiangQun);

        public ModelInstance CurrentMInstance { get; set; }

        public IList<RelationDetail> DeductionDetail
        {
            get { return _table.DeductionDetail; }
        }

        public void DeductionDependMother()
        {
            _table.DeductionDependMother(CurrentMInstance);
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The finish calculated (the options' base component). The engine names the components
        /// the calculator lists, one per call: the finish's rows are worked out with the first of
        /// them only (none with the others), so each is given once.
        /// </summary>
        protected ModelInstance FacePictureModel
        {
            get
            {
                if (Option == null || Option.DeductComponent == null)
                {
                    return Option == null ? null : Option.BaseComponent;
                }
                var named = Option.DeductComponent;
                var first = (GetDeductComponents(Option) ?? new List<ModelInstance>()).FirstOrDefault();
                Option.DeductComponent = named;
                return first != null && first.Id == named.Id ? Option.BaseComponent : null;
            }
        }
    }
}
