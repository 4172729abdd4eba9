using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Models;

namespace BriraLin.RAC.ExtendedData
{
    /// <summary>
    /// The data a session keeps with its document: the plan window's list of plans (the session starts with the plans
    /// the user keeps, those of the plan manager, each in its file).
    /// </summary>
    public class ExtendedDocumentData
    {
        public ExtendedDocumentData()
            : this(MefContainer.Container.GetExportedValue<IMappingPlanManager>().GetAllPlans().Select(plan =>
            {
                var file = MappingPlanService.PlanFilePath(plan.PlanName);
                return new PlanTreeNode(plan.PlanName, Path.GetDirectoryName(file), file, plan.PlanName,
                    File.Exists(file) ? File.GetLastWriteTime(file) : default(System.DateTime), false, true, false);
            }).ToList())
        {
        }

        public ExtendedDocumentData(object docDataObject)
        {
            DocDataObject = docDataObject;
        }

        public object DocDataObject { get; private set; }
    }
}
