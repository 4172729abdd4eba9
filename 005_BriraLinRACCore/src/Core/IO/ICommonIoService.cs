using System;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.ModelMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface ICommonIoService
    {
        /// <summary>
        /// Each loaded record is handed to the callback instead of being returned as a collection.
        /// </summary>
        void LoadQdMethodTemplate(IDbOperator dbOperator, Action<QdMethodTemplate> addTemplate);
        void LoadQdMethodQdItem(IDbOperator dbOperator, Action<QdMethodQdItem> addTemplate);
        void LoadQdMethodDeItem(IDbOperator dbOperator, Action<QdMethodDeItem> addTemplate);
        void LoadQdMethodFeature(IDbOperator dbOperator, Action<QdMethodFeature> addTemplate);

        void LoadDeMethodTemplate(IDbOperator dbOperator, Action<DeMethodTemplate> addTemplate);
        void LoadDeMethodDeItem(IDbOperator dbOperator, Action<DeMethodDeItem> addTemplate);

        void SaveModelMappingData(IDbOperator dbOperator, ModelMappingData data);
        void SaveMappingPlanItem(IDbOperator dbOperator, MappingPlanItem data);
        /// <summary>
        /// Fills the passed object in place rather than returning a new one.
        /// </summary>
        void LoadModelMappingData(IDbOperator dbOperator, ModelMappingData data);
        void LoadMappingPlanItem(IDbOperator dbOperator, MappingPlanItem data);
        /// <summary>
        /// Get and Load both yield the default plan item; they are separate members with different
        /// names.
        /// </summary>
        MappingPlanItem GetDefaultPlanItem();
        MappingPlanItem LoadDefaultPlanItem();
        void LoadDefaultMappingData(ModelMappingData data);

        /// <summary>
        /// Save and Load pairs share the same data type, so the same object can round-trip.
        /// </summary>
        void SaveComponentMappingResult(IDbOperator dbOperator, ComponentMappingResult data);
        void LoadComponentMappingResult(IDbOperator dbOperator, ComponentMappingResult data);

        void SaveComponentMappingRule(IDbOperator dbOperator, ComponentMappingRule data);
        void LoadComponentMappingRule(IDbOperator dbOperator, ComponentMappingRule data);

        /// <summary>
        /// The file dialogs' filter of mapping plan files.
        /// </summary>
        string ConvertComponentMappingDialogFilter { get; }

        /// <summary>
        /// The plan of that name (the plan manager's) written into the plan file.
        /// </summary>
        void SessionSave(string fileName, string databaseName);

        /// <summary>
        /// The plan a plan file holds, named by the file.
        /// </summary>
        MappingPlanItem LoadComponentMapping(string fileName);

        /// <summary>
        /// The current project's mapping rules written into a plan file.
        /// </summary>
        void ExportComponentMappingFile(string fileName);
    }
}
