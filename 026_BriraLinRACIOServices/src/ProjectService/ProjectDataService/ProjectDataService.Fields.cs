/*
 * Names the columns of the component define, table, group and instance tables. Each value equals a
 * placeholder in SqlInfo's inserts without its @. For example, FieldName_Instance_ChildrenId is
 * "ChildrenIds", which matches @ChildrenIds in the ModelInstance insert.
 */
namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// Columns (and parameter names) of the component define and instance tables. A define and an instance row
    /// keep their own Guid in "Id" and their link instance in "LinkInstanceId".
    /// </summary>
    public partial class ProjectDataService
    {
        private const string FieldName_Component_Id = "Id";
        private const string FieldName_Component_LinkInstanceId = "LinkInstanceId";
        private const string FieldName_Component_ParentId = "ParentId";

        /// <summary>
        /// The modal RevitId and LinkInstanceId are aliases of the component constants, so a modal
        /// define's Revit id is written to the same "Id" column. Changing FieldName_Component_Id
        /// changes both names.
        /// </summary>
        private const string FieldName_Modal_RevitId = FieldName_Component_Id;
        private const string FieldName_Modal_LinkInstanceId = FieldName_Component_LinkInstanceId;
        private const string FieldName_Modal_TypeId = "TypeId";
        private const string FieldName_Modal_RvtId = "RvtId";
        private const string FieldName_Modal_LayerId = "LayerId";
        private const string FieldName_Modal_Mode = "Mode";

        /// <summary>
        /// Table and group rows also key on "Id", but through their own constants, so these can
        /// change without touching FieldName_Component_Id.
        /// </summary>
        private const string FieldName_Table_Id = "Id";
        private const string FieldName_Table_TypeId = "TypeId";
        private const string FieldName_Table_LayerId = "LayerId";

        private const string FieldName_Group_Id = "Id";
        private const string FieldName_Group_RvtId = "RvtId";
        private const string FieldName_Group_LinkInstanceId = "LinkInstanceId";
        private const string FieldName_Group_Member = "Members";

        private const string FieldName_Instance_ModelDefineId = "ModelDefineId";
        private const string FieldName_Instance_CreatorId = "CreatorId";
        private const string FieldName_Instance_ChildrenId = "ChildrenIds";
        private const string FieldName_Instance_ComponentStatus = "ComponentStatus";
        private const string FieldName_Instance_HashValue = "HashValue";
    }
}
