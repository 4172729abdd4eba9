using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// The project file's record of its linked models: their files, and the link whose instances take part in the
    /// calculation.
    /// </summary>
    public class ProjectFileDatum
    {
        private readonly IRevitModelManager _manager;

        public ProjectFileDatum(IRevitModelManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// The linked models' files, separated by ';'.
        /// </summary>
        public string LinkDocsPath { get; set; }

        /// <summary>
        /// The id of the link type whose instances take part in the calculation; empty for none.
        /// </summary>
        public string InitialLinkDoc { get; set; }

        /// <summary>
        /// Keeps the record in the active project model: the instances of the link type named take part in the
        /// calculation (each with its link model), the others leave it.
        /// </summary>
        public void Save()
        {
            var model = _manager.ActiveRevitModel;
            if (model == null || model.ModelDoc == null)
            {
                return;
            }
            var ids = model.ModelDoc.GetAllElements().OfType<IRevitLinkInstance>()
                .Where(instance => !string.IsNullOrEmpty(InitialLinkDoc) && instance.GetTypeId().ToString() == InitialLinkDoc)
                .Select(instance => instance.UniqueId).ToList();
            foreach (var removed in (model.AddLinkInstanceIds ?? new List<string>()).Except(ids).ToList())
            {
                model.DeleteLinkRevitModel(removed);
            }
            foreach (var id in ids)
            {
                model.CreateOrGetLinkRevitModel(id);
            }
            model.AddLinkInstanceIds = ids;
        }
    }
}
