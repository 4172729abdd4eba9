using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.DataEntity.BasicDataDataEntity;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// What a layout can choose from in the active model: its materials, the thicknesses of its
    /// walls, the sizes of the rules, and the beam family a ring beam is made of.
    /// </summary>
    public class LocalLayoutResourceProvider
    {
        private readonly BaseCommonProvider _provider;

        public LocalLayoutResourceProvider(BaseCommonProvider provider)
        {
            _provider = provider;
            BaseResourceProvider = new BaseResourceProvider(this);
        }

        public BaseResourceProvider BaseResourceProvider { get; private set; }

        /// <summary>
        /// The materials of the model, by name.
        /// </summary>
        public IDictionary<string, string> LayoutTypeMapMaterial
        {
            get
            {
                var materials = new SortedDictionary<string, string>(StringComparer.Ordinal);
                IDocument document = Document;
                if (document != null && _provider.CreationApplication != null)
                {
                    foreach (IElement material in _provider.CreationApplication.NewCollector(document).OfCategory(BuiltInCategory.OST_Materials).ToElements())
                    {
                        materials[material.Name] = material.Name;
                    }
                }
                return materials;
            }
        }

        /// <summary>
        /// The thicknesses of the model's walls (mm), smallest first.
        /// </summary>
        public IList<double> WallThickRange
        {
            get
            {
                return _provider.GetAllQiTiWallsInLayer(null).Select(w => Math.Round(_provider.GetWallWidth(w), 1)).Distinct().OrderBy(t => t).ToList();
            }
        }

        /// <summary>
        /// The sizes of the project's ring-beam rules that have a fixed width and a height.
        /// </summary>
        public IList<LayoutDistance> RuleSizes
        {
            get
            {
                var sizes = new List<LayoutDistance>();
                foreach (QuanLiangRuleData rule in _provider.QuanLiangRuleDatasProvider.GetSelectedLayerQuanLiangRuleDatas("All"))
                {
                    double width, height;
                    if (double.TryParse(rule.Width, NumberStyles.Float, CultureInfo.InvariantCulture, out width)
                        && double.TryParse(rule.Height, NumberStyles.Float, CultureInfo.InvariantCulture, out height)
                        && sizes.All(s => s.Width != width || s.Height != height))
                    {
                        sizes.Add(new LayoutDistance { Name = rule.Width + "x" + rule.Height, Width = width, Height = height });
                    }
                }
                return sizes;
            }
        }

        /// <summary>
        /// Gives each ring beam the beam family it is made of (the first structural framing
        /// family symbol of the model) and the type of its size. Throws when the model has no beam
        /// family to make ring beams of.
        /// </summary>
        public List<QuanLiangLayoutInfo> SetQuanLiangLayoutInfoResources(IList<QuanLiangLayoutInfo> layoutInfos)
        {
            var result = new List<QuanLiangLayoutInfo>();
            if (layoutInfos == null || layoutInfos.Count == 0)
            {
                return result;
            }
            IFamilySymbol beamSymbol = BeamSymbols().FirstOrDefault();
            if (beamSymbol == null)
            {
                throw new InvalidOperationException("模型中没有结构框架(梁)族, 请先载入梁族再布置圈梁.");
            }
            foreach (QuanLiangLayoutInfo info in layoutInfos)
            {
                info.ExecutableQuanLiang = new QuanLiangFamilyType(beamSymbol, info.JieKuan, info.JieGao);
                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// The structural framing (beam) family symbols of the model.
        /// </summary>
        public IList<IFamilySymbol> BeamSymbols()
        {
            IDocument document = Document;
            if (document == null || _provider.CreationApplication == null)
            {
                return new List<IFamilySymbol>();
            }
            return _provider.CreationApplication.NewCollector(document).OfCategory(BuiltInCategory.OST_StructuralFraming)
                .WhereElementIsElementType().ToElements().OfType<IFamilySymbol>().ToList();
        }

        private IDocument Document
        {
            get
            {
                if (_provider.RevitModelMgr != null && _provider.RevitModelMgr.Document != null)
                {
                    return _provider.RevitModelMgr.Document;
                }
                var wall = _provider.GetAllQiTiWallsInLayer(null).FirstOrDefault();
                return wall == null ? null : wall.Instance.Document;
            }
        }
    }

    /// <summary>
    /// The resources of a layout by kind (the sizes the rules give: LayoutDistance).
    /// </summary>
    public class BaseResourceProvider
    {
        private readonly LocalLayoutResourceProvider _owner;

        public BaseResourceProvider(LocalLayoutResourceProvider owner)
        {
            _owner = owner;
        }

        public IList<T> GetResources<T>() where T : class
        {
            return _owner.RuleSizes.OfType<T>().ToList();
        }
    }
}
