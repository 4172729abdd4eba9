using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity;

namespace BriraLin.RAC.Core.ExteriorWallDatas
{
    /// <summary>
    /// What the exterior-wall window keeps for one storey of a model: the walls it judged or set
    /// (their extra data), those kept as exterior, and what it expects of them.
    /// </summary>
    public class WallExtraDataLayer
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public Guid UsedLayerId { get; set; }

        public List<ExpectExteriorWallData> ExpectExteriorWallDatas { get; set; }

        public IList<WallExtraData> ExteriorWallExtraDatas { get; set; }

        public List<CurveContrastData> CurveContrastDatas { get; set; }

        public List<ComponentContrastData> ComponentContrastDatas { get; set; }

        public IList<WallExtraData> WallExtraDatas { get; set; }
    }

    /// <summary>
    /// A wall the judgement expects to be exterior.
    /// </summary>
    public class ExpectExteriorWallData
    {
        public string WallUniqueId { get; set; }
    }

    /// <summary>
    /// A wall's line against the room boundary line it was compared with.
    /// </summary>
    public class CurveContrastData
    {
        public string WallUniqueId { get; set; }

        public string BoundaryUniqueId { get; set; }
    }

    /// <summary>
    /// A wall against the component it was compared with.
    /// </summary>
    public class ComponentContrastData
    {
        public string WallUniqueId { get; set; }

        public Guid ComponentId { get; set; }
    }

    /// <summary>
    /// The storeys' kept exterior-wall data of a model, and the fill patterns walls are coloured by.
    /// </summary>
    public static class ExteriorSearchHelper
    {
        private static readonly ConditionalWeakTable<IRevitModel, List<WallExtraDataLayer>> layers = new ConditionalWeakTable<IRevitModel, List<WallExtraDataLayer>>();

        /// <summary>
        /// The storeys' data of the model (the list the window adds a storey's data to).
        /// </summary>
        public static IList<WallExtraDataLayer> GetWallExtraLayers(ModelDocument document)
        {
            return layers.GetOrCreateValue(document.Model);
        }

        /// <summary>
        /// The id of the solid fill pattern of a colour (made the first time the colour is used).
        /// </summary>
        public static int GetWallColorCode(RevitProjectDocument document, byte r, byte g, byte b)
        {
            string name = string.Format("外墙着色_{0}_{1}_{2}", r, g, b);
            Document host = document.Document;
            var pattern = new FilteredElementCollector(host).OfClass(typeof(FillPatternElement)).Cast<FillPatternElement>()
                .FirstOrDefault(p => p.Name == name);
            if (pattern == null)
            {
                using (var transaction = new Transaction(host, "外墙着色填充"))
                {
                    transaction.Start();
                    pattern = FillPatternElement.Create(host, new FillPattern(name, true));
                    transaction.Commit();
                }
            }
            return pattern.Id.IntegerValue;
        }
    }
}
