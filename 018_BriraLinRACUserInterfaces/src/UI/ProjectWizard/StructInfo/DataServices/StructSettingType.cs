namespace BriraLin.RAC.Core.Service
{
    /// <summary>
    /// Which of the project's structure setting lists the structure info screens read or write.
    /// </summary>
    public enum StructSettingType
    {
        /// <summary>
        /// 砼材料 (ProjectTclSetting)
        /// </summary>
        Tongcls,

        /// <summary>
        /// 砌体材料 (ProjectQtclSetting)
        /// </summary>
        Qtcls,

        /// <summary>
        /// 抗震等级 (ProjectKzdjSetting)
        /// </summary>
        Kzdjs,

        /// <summary>
        /// 节点/接头方法 (ProjectJdffSetting)
        /// </summary>
        Jdffs,

        /// <summary>
        /// 结构类型 (ProjectJglxSetting)
        /// </summary>
        Jglx
    }
}
