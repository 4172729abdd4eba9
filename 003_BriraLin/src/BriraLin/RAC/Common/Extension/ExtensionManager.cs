/*
 * Maps each FileExtensionType to a FileExtension that holds an extension and, for most entries, a
 * description. The static constructor builds the map once, and two static getters read it. Callers
 * pass a type and get back its extension string or its description. The private field is assigned
 * only in Initial, so the map does not change after it is built.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Common.Extension
{
    /// <summary>
    /// 单例的扩展名称和描述管理器
    /// </summary>
    public static class ExtensionManager
    {
        /// <summary>
        /// 构建扩展名称和描述管理器
        /// </summary>
        static ExtensionManager()
        {
            // The static constructor runs once, before the first getter call, so the map is filled
            // before anything reads it.
            Initial();
        }

        /// <summary>
        /// 初始化 
        /// </summary>
        private static void Initial()
        {
            // The null guard stops a second call from rebuilding the map.
            if (ReferenceEquals(fileExtensions, null))
            {
                IDictionary<FileExtensionType, FileExtension> dict = new Dictionary<FileExtensionType, FileExtension>();
                // Types missing from the map make the getters throw KeyNotFoundException.
                dict.Add(FileExtensionType.Document, new FileExtension(".bimc", "工程文件"));
                dict.Add(FileExtensionType.JieGuoKu, new FileExtension(".mdb", "计算结果库"));
                dict.Add(FileExtensionType.MappingPlan, new FileExtension(".mpn", "映射方案"));
                dict.Add(FileExtensionType.MappingRule, new FileExtension(".db", "映射规则"));
                // These three entries take their extension from other classes and use the
                // one-argument FileExtension constructor, so no description is passed for them.
                dict.Add(FileExtensionType.ExtensionRacGml, new FileExtension(RacGmlReadWrite.GetFileExtension()));
                dict.Add(FileExtensionType.ExtensionRvt, new FileExtension(SaveAsOptions.DefaultExtenstion));
                dict.Add(FileExtensionType.ExtensionRfa, new FileExtension(LoadAsFamilyOptions.DefaultExtenstion));
                dict.Add(FileExtensionType.MethodExtensionName, new FileExtension("mth", "做法文件"));
                dict.Add(FileExtensionType.ExpertData, new FileExtension(".mth", "做法文件"));
                dict.Add(FileExtensionType.Zip, new FileExtension(".mth", "做法文件"));
                dict.Add(FileExtensionType.Excel, new FileExtension(".xls", "Excel文件"));
                // The field is set only after every Add has succeeded. If Add throws inside the
                // static constructor, for example on a duplicate key, the failure surfaces as a
                // TypeInitializationException when the class is next used.
                fileExtensions = dict;
            }
        }

        /// <summary>
        /// 文件扩展名数据
        /// </summary>
        private static IDictionary<FileExtensionType, FileExtension> fileExtensions;

        /// <summary>
        /// 获取指定扩展类型的扩展名称
        /// </summary>
        /// <param name="type">扩展类型</param>
        /// <returns>该扩展类型的名称</returns>
        public static string GetExtensionName(FileExtensionType type)
        {
            return fileExtensions[type].ExtensionName;
        }

        /// <summary>
        /// 获取指定扩展类型的扩展描述
        /// </summary>
        /// <param name="type">扩展类型</param>
        /// <returns>该扩展类型的描述</returns>
        public static string GetExtensionDescription(FileExtensionType type)
        {
            return fileExtensions[type].ExtensionDescription;
        }
    }
}
