using BriraLin.Framework;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.DataServices.Services
{
    /// <summary>
    /// The mapping plans the user keeps (the plan manager's, each in its file).
    /// </summary>
    public class ComponentMappingDataManager
    {
        private static readonly ComponentMappingDataManager instance = new ComponentMappingDataManager();

        public static ComponentMappingDataManager Inatance
        {
            get { return instance; }
        }

        /// <summary>
        /// A plan read from a file becomes one of the user's plans.
        /// </summary>
        public void DataContractObjectToDataObject(MappingPlanItem document)
        {
            MefContainer.Container.GetExportedValue<MappingPlanService>().AddPlan(document);
        }
    }
}
