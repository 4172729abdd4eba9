using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ModelEntity.Layer;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models
{
    /// <summary>
    /// A row of the storey grid: per key (a category and a view type, e.g. "WallsAreaPlanData") the
    /// elements the row counts and the views it shows them in.
    /// </summary>
    public abstract class FlexGridElementItem : NotificationObject
    {
        private readonly IDictionary<string, FlexGridElementData> datas = new Dictionary<string, FlexGridElementData>();

        /// <summary>
        /// The row's data under a key, made empty on first use.
        /// </summary>
        public FlexGridElementData this[string key]
        {
            get
            {
                FlexGridElementData data;
                if (!datas.TryGetValue(key, out data))
                {
                    datas.Add(key, data = new FlexGridElementData());
                }
                return data;
            }
        }

        /// <summary>
        /// The keys the row has data under.
        /// </summary>
        public ICollection<string> DataKeys
        {
            get { return datas.Keys; }
        }

        /// <summary>
        /// The template component the row's storey was made from.
        /// </summary>
        public abstract string TemplateComponentID { get; }

        /// <summary>
        /// Whether the row's storey is a structural storey.
        /// </summary>
        public abstract bool IsStructLayer { get; }
    }

    /// <summary>
    /// The elements a storey row counts under one key: per view (its unique id) the layer filter
    /// the view shows them through (none when the view shows them all), and the counts of walls and
    /// columns, architectural and structural.
    /// </summary>
    public class FlexGridElementData
    {
        private readonly IDictionary<string, LayerFilter> isVisible = new Dictionary<string, LayerFilter>();

        public IDictionary<string, LayerFilter> IsVisible
        {
            get { return isVisible; }
        }

        public int Wall { get; set; }

        public int Column { get; set; }

        public int StructureWall { get; set; }

        public int StructureColumn { get; set; }
    }
}
