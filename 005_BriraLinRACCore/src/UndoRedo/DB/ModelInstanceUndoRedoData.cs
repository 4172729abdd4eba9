using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.UndoRedo.DB
{
    /// <summary>
    /// The kind of Revit element a recorded instance stands for.
    /// </summary>
    public enum RevitModelInstanceType
    {
        UNKNOW
    }

    /// <summary>
    /// An undo record of a model instance: the instance (by id), its element's kind and category, and
    /// where it sits (its module, discipline, profession, speciality and space).
    /// </summary>
    public abstract class ModelInstanceUndoRedoData : IUndoRedoData
    {
        public int Counter { get; set; }

        public abstract UndoRedoType Type { get; set; }

        public RevitModelInstanceType RevitType { get; set; }

        public Guid RvtIdOrGuid { get; set; }

        public string CategoryName { get; set; }

        public string ParentProfession { get; set; }

        public string ParentSpeciality { get; set; }

        public string ParentSpace { get; set; }

        public string ParentDiscipline { get; set; }

        public string ParentModule { get; set; }
    }

    /// <summary>
    /// An instance added: what it takes to make it again (its category's parameters and groups).
    /// </summary>
    public class AddModelInstanceData : ModelInstanceUndoRedoData
    {
        public AddModelInstanceData()
        {
            ParameterNameList = new List<string>();
            ParameterValueList = new List<string>();
        }

        public override UndoRedoType Type
        {
            get { return UndoRedoType.AddModelInstance; }
            set { }
        }

        public IList<string> ParameterNameList { get; private set; }

        public IList<string> ParameterValueList { get; private set; }

        public string GuidCategoryName { get; set; }

        public string GuidParameterGroup { get; set; }
    }

    /// <summary>
    /// An instance's element changed: the old and the new element's id (-1 for none).
    /// </summary>
    public class ModifyModelInstanceRvtIdData : ModelInstanceUndoRedoData
    {
        public override UndoRedoType Type
        {
            get { return UndoRedoType.ModifyModelInstanceRvtId; }
            set { }
        }

        public int OldRvtId { get; set; }

        public int NewRvtId { get; set; }
    }

    /// <summary>
    /// A discipline property of an instance edited: the property (by its type), its old and new
    /// values and the view it was edited in.
    /// </summary>
    public class ModifyInstanceProfessionPropertyData : IUndoRedoData
    {
        public int Counter { get; set; }

        public UndoRedoType Type
        {
            get { return UndoRedoType.ModifyInstanceProfessionProperty; }
            set { }
        }

        public Guid RvtIdOrGuid { get; set; }

        public string ProfessionPropertyType { get; set; }

        public bool ViewMode { get; set; }

        public ProfessionProperty NewValue { get; set; }

        public ProfessionProperty OldValue { get; set; }
    }
}
