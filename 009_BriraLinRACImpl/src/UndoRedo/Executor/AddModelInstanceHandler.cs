/*
 * Undoes and redoes the addition of a model instance. Undo finds the instance by its recorded id
 * and removes it from the component store under its space, speciality and profession names. It
 * then deletes the matching Revit element. Redo rebuilds the instance from the record, first
 * creating and registering a model definition for the category if none exists. Through
 * MapIDUpateFact it may also replace the record's id, so a later undo uses the new id.
 */
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using PvLogiciels.dotNetProtector.Runtime.Attributes;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.AddModelInstance)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SecureClass]
    public class AddModelInstanceHandler : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        public void Undo(IUndoRedoData data)
        {
            AddModelInstanceData addInstData = data as AddModelInstanceData;

            // The value stays -1 when no instance is found, and the element deletion below runs
            // only for ids above zero.
            int elementId = -1;

            //找到构件            
            var instance = ModelComponentManager.GetComponentInstance(addInstData.RvtIdOrGuid);
            if (null != instance)
            {
                // The element id is read before the instance is removed, so the Revit element can
                // still be deleted afterwards.
                elementId = instance.ElementId;
            }

            //如果构件存在，则删除模型中对应的构件
            if (instance != null)
            {
                ModelComponentManager.RemoveInstance(instance.ParentSpace.ParentProfession.Name, instance.ParentSpace.ParentSpeciality.Name, instance.ParentSpace.Name, instance.Id);
            }

            //从Revit删除构件
            if (elementId > 0)
            {
                RevitModelManager.RemoveSeletedElement(new int[] { elementId });
            }
        }

        public void Redo(IUndoRedoData data)
        {
            AddModelInstanceData addInstData = data as AddModelInstanceData;

            //如果构件信息不存在，则报告错误
            if (string.IsNullOrEmpty(addInstData.CategoryName))
            {
                // Records made by UndoRedoDataManager's insert handler carry an empty category
                // name, so their redo stops here.
                return;
            }

            //寻找构件参照的构件定义
            var modelDef = ModelComponentManager.GetModelDefinitionByCatagoryName(addInstData.CategoryName);

            //如果构件定义不存在，则创建之
            if (null == modelDef)
            {
                List<string> paramNameList = addInstData.ParameterNameList.ToList();
                List<string> paramValueList = addInstData.ParameterValueList.ToList();
                Dictionary<string, string> paramList = new Dictionary<string, string>();
                // Names and values are paired by index, so the value list needs at least as many
                // items as the name list. A repeated name makes Dictionary.Add throw.
                for (int paraIndex = 0; paraIndex < paramNameList.Count; paraIndex++)
                {
                    paramList.Add(paramNameList[paraIndex], paramValueList[paraIndex]);
                }

                modelDef = new ModelDefinitionForCategoryNameSD(addInstData.GuidCategoryName, addInstData.GuidParameterGroup, paramList, ConfigDataManager.SystemInfo);

                ModelComponentManager.AddComponentDefine(modelDef);
            }

            //如果有修改原标识的标记时，则将原标识附加到重做数据上
            if (MapIDUpateFact.IsUpdate())
            {
                // The new id is written into the record itself, so a following Undo looks the
                // instance up by that id.
                addInstData.RvtIdOrGuid = MapIDUpateFact.GetChangeID();
            }

            //重新构件构件实例
            var instance = new ModelInstance(addInstData.RevitType, addInstData.RvtIdOrGuid, modelDef, ConfigDataManager.SystemInfo);

            // The definition is fetched again by category name after any registration above, and
            // the instance is added under this lookup's result.
            var result = ModelComponentManager.GetModelDefinitionByCatagoryName(addInstData.CategoryName);

            ModelComponentManager.AddModelInstance(addInstData.ParentProfession, addInstData.ParentSpeciality, addInstData.ParentSpace, result, instance);
        }
    }
}
