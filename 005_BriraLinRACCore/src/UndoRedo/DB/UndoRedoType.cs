/*
 * Kinds of change an undo-redo record can describe: adding or removing a model instance, and
 * changing its Revit id, its define, or the profession properties of a define or an instance.
 */
namespace BriraLin.RAC.Core.UndoRedo.DB
{
    
    //注意：要求UndoRedoBag和命令共同使用相同的变化类型。因此UndoRedoBag定义了UndoRedo变化类型
    //            　　 而且命令里必须正确设置基于此定义的变化类型
    //如果数据类型已经在UndoRedo模块中被定义，直接使用对应的类型
    public enum UndoRedoType
    {
        AddModelInstance,//增加构件
        RemoveModelInstance,//删除构件
        ModifyModelInstanceRvtId,//修改构件与Revit关联的Id
        ModifyModelInstanceDefine,//修改构件的Define
        ModifyDefineProfessionProperty,//修改构件Define的专业默认属性
        ModifyInstanceProfessionProperty,//修改构件Instance的专业默认属性

        // Other spellings callers use for the same changes.
        Delete = RemoveModelInstance,
        /// <summary>
        /// Each alias, Delete included, has the same value as its target, so a switch cannot list
        /// both as case labels, and ModifyDefinePropName cannot be told apart from
        /// ModifyDefineProfessionProperty.
        /// </summary>
        MODIFY_MODEL_RVT_ID = ModifyModelInstanceRvtId,
        MODIFY_MODEL_DEF = ModifyModelInstanceDefine,
        DefineProfessionPropertyModified = ModifyDefineProfessionProperty,
        ModifyDefinePropName = ModifyDefineProfessionProperty,
        ModifyInstancePropertyValue = ModifyInstanceProfessionProperty,
    }
}
