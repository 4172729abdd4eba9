namespace BriraLin.RAC.Core.DB.Enum
{
    /// Q 模式 工程量模式
    /// D 模式 部件模式

    /// 五种模式
    /// A模式 = Q模式
    public enum Mode
    {
        /// <summary>
        /// Mode_De is 0 and so is the default.
        /// </summary>
        Mode_De = 0,
        Mode_Qd = 1,
        Mode_Kc = 2,

        // Other spellings callers use for the same modes: 定额 (De), 清单/Bill (Qd), 勘察 (Kc).
        De = Mode_De,
        DE = Mode_De,
        定额 = Mode_De,
        Qd = Mode_Qd,
        QD = Mode_Qd,
        Bill = Mode_Qd,
        清单 = Mode_Qd,
        // The bill's rules as the project parameter rules name them (造价, cost).
        ZAO = Mode_Qd,
        Kc = Mode_Kc,
        KC = Mode_Kc,
        KanCha = Mode_Kc,
        // The calculation data's other mode beside 勘察 (KanCha): 档案, the quota's.
        DangAn = Mode_De,
        // A quota (定额) item that replaces within a bill template.
        替换 = Mode_De,
        // The three rule sets the project file stores deduction rules under: 定额 (quota), 手填 (filled by
        // hand, the bill's) and 未匹配 (unmatched, the survey's).
        手填 = Mode_Qd,
        未匹配 = Mode_Kc,
        // How a method item takes part in its template (the method screens show and export them): 合并 (Merge)
        // against code conversion, 定 (Htj, fixed by the library) against 自 (own), 减 (Subtraction) against
        // 加. Items of this product's templates carry none of them, so each is a value of its own.
        Merge = 3,
        Htj = 4,
        Subtraction = 5,
        // The rule recovery's names: the quota's (Ration) deduction and parameter rules, and the bill's
        // deduction rules of the third set (Kc).
        Ration = Mode_De,
        RationDeduct = Mode_De,
        RationParam = Mode_De,
        BillDeduct = Mode_Kc,
        // How imported rules join the project's: added to them (the deduction rule import's default).
        AddMode = 6,
        // Imported rules made from the model's own components (the deduction rule import's other way).
        modelMode = 7,
        // A rule row's edit state on the rule screens: none, added, changed, deleted.
        Null = -1,
        Insert = 8,
        Update = 9,
        Delete = 10,
        // Applying a basic conversion to every instance (no attribute combination chosen).
        Instance = 11,
    }

    /// <summary>
    /// A模式下工程数据的输出方式
    /// </summary>
    public enum ENOutputMode
    {
        /// <summary>
        /// Both Q mode outputs give physical quantities; they differ in which drawing mode produced
        /// the result.
        /// </summary>
        QModePhysicalQuantityQ = 0,//工程物理量 绘制工程量模式下的结果
        QModePhysicalQuantityD = 1,//工程物理量 绘制部件工程量下的结果
        DMode      = 2,//部件模式下的结果
    }

    /// <summary>
    /// Unit_Null = 0 is the default; length, area and volume units come first, then count and
    /// weight.
    /// </summary>
    public enum Unit
    {
        Unit_Null = 0,
        Unit_MM = 1,
        Unit_CM = 2,
        Unit_DM = 3,
        Unit_M = 4,
        Unit_M2 = 5,
        Unit_M3 = 6,
        Unit_N = 7,
        Unit_Kg = 8
    }

    /// <summary>
    /// 原来版本时间管理器里面的类
    /// 
    /// 进度模式
    /// </summary>
    public enum TimeMode
    {
        /// <summary>
        /// Real gets the implicit value 1.
        /// </summary>
        Schedule = 0,
        Real
    }

    public enum TimeFilterType
    {
        TaskTimeFilter = 0,
        SpecificTimeFilter,
        // The shorter spellings the project-file filter code uses.
        Task = TaskTimeFilter,
        Specific = SpecificTimeFilter
    }

    /// <summary>
    /// 属性类型
    /// 
    /// 是否是碎石混凝土 砌体
    /// </summary>
    public enum PropertyType
    {
        /// <summary>
        /// Masonry gets the implicit value 1.
        /// </summary>
        Concrete = 0,
        Masonry
    }

    /// <summary>
    /// 工程项目数据类型
    /// 
    /// 项目、工程量、定额、信息价、组价方案
    /// </summary>
    public enum ProjectInfoType
    {
        ProjectSettings = 0, // 工程设置
        ProjectProfile = 1, // 工程概况
        CalDefinition = 2,  // 计算书定义
        EarthDefinition = 3, // 挖填方计算书
        TenderCover = 4, // 标书封面
        Other = 5
    }
}
