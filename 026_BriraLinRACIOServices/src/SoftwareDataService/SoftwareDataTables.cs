namespace BriraLin.RAC.IOServices.SoftwareDataService
{
    /// <summary>
    /// The queries SoftwareConfigService runs against the software configuration database
    /// (CoreSetting.DatabaseConfigPath); the columns are the ones its loaders read.
    /// </summary>
    internal static class DbSql
    {
        public const string PrmRules = "SELECT * FROM ParameterRule ORDER BY Id";
        public const string DedQtyRule = "SELECT * FROM QuantityRule ORDER BY Id";
        public const string DedRule = "SELECT * FROM DeductionRule ORDER BY nOrder, Id";
        public const string PriorityDetail = "SELECT * FROM PriorityDetail ORDER BY Id";
        public const string PropertyGIDTable = "SELECT * FROM PropertyGroup ORDER BY GID";
        public const string ComponentGIDTable = "SELECT * FROM ComponentGroup ORDER BY ShowOrder";
        public const string ComponentType = "SELECT * FROM ComponentClass WHERE UsedFlag = @UsedFlag ORDER BY OrderIndex";
        public const string AllProperties = "SELECT * FROM ComponentProperty WHERE UsedFlag = @UsedFlag ORDER BY TypeId, OrderIndex";
        public const string AllPropertyShow = "SELECT * FROM PropertyShow ORDER BY ID";
        public const string AllZhuJiProperties = "SELECT * FROM ZhuangJiProperty";
        public const string AllConstructType = "SELECT * FROM ConstructType ORDER BY AutoId";
        public const string LocalRules = "SELECT * FROM LocalRule ORDER BY RuleID";
        public const string MeasureItem = "SELECT * FROM MeasureItem ORDER BY NID";
        public const string ModelCheckData = "SELECT * FROM ModelCheckItem";
        public const string ProjProperty = "SELECT * FROM ProjectAttribute ORDER BY SortNum";
        public const string ProjMiscSoilInfo = "SELECT * FROM Stratum ORDER BY Id";
        public const string StructureSetCl = "SELECT * FROM StructureCl ORDER BY Id";
        public const string StructureJdff = "SELECT * FROM StructureJdff ORDER BY Id";
        public const string StructureKz = "SELECT * FROM StructureKz ORDER BY Id";
    }

    /// <summary>
    /// Values the configuration database uses.
    /// </summary>
    internal static class By
    {
        /// <summary>
        /// A quantity rule's material or plane position that is not restricted.
        /// </summary>
        public const string NotSelect = "不选";
    }

    /// <summary>
    /// Subfolders of CoreSetting.UserFolder.
    /// </summary>
    internal static class UserFolderSubFolders
    {
        /// <summary>
        /// The user's model-mapping plans, one SQLite file per plan.
        /// </summary>
        public const string MappingPlanSubFolder = "MappingPlan";
    }

    /// <summary>
    /// Where the work-method templates (MethodOfWork_{template}.db) lie: under CoreSetting.RulesFolder as shipped,
    /// under CoreSetting.UserFolder as the user changed them.
    /// </summary>
    internal static class MethodTemplateConstant
    {
        public const string QdMethodTemplateFolder = "Method";
        public const string UserQdMethodTemplateFolder = "Method";
    }

    /// <summary>
    /// Subfolders of CoreSetting.RulesFolder holding the calculation databases (CalDb_{template}.db) and the default
    /// deduction and parameter rules (DefaultCondition_{template}.db).
    /// </summary>
    internal static class CostInitialConstant
    {
        public const string QdCalDbFolder = "CalDb";
        public const string UserDefaultMethodStartModelPosition = "DefaultCondition";
    }

    /// <summary>
    /// Codes of the project information that names the bill templates of a project.
    /// </summary>
    internal static class ProjectInfoTextType
    {
        public const string DefBillTemplate = "DefBillTemplate";
        public const string QdBillTemplate = "QdBillTemplate";
    }
}
