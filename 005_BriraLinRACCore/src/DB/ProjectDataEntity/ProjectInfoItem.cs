using System;
using System.Collections.Generic;
using PreEmptive.Attributes;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    ///  项目基本信息
    /// </summary>
    [DotfuscatorDoNotRename]
    public class ProjectInfoItem
    {
        /// <summary>
        /// 唯一编号
        /// </summary>
        [DotfuscatorDoNotRename]
        public int Id { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Name { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Unit { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        [DotfuscatorDoNotRename]
        public Enum.DataType DataType { get; set; } 
        /// <summary>
        /// 列表选择文本呢
        /// </summary>
        [DotfuscatorDoNotRename]
        public IList<string> PickList { get; set; }
        /// <summary>
        /// 验证表达式
        /// </summary>
        [DotfuscatorDoNotRename]
        public string ValidateExpr { get; set; }
        /// <summary>
        /// 验证未通过是的提示信息
        /// </summary>
        [DotfuscatorDoNotRename]
        public string InvalidMsg { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        [DotfuscatorDoNotRename]
        public string DefVal { get; set; } 
        /// <summary>
        /// 备注
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Remark { get; set; }
        /// <summary>
        /// 是否工程特征信息
        /// </summary>
        [DotfuscatorDoNotRename]
        public bool IsPrjCharacter { get; set; } 
        /// <summary>
        /// 排序号
        /// </summary>
        [DotfuscatorDoNotRename]
        public int SortNum { get; set; }
        /// <summary>
        /// 特殊用途说明 
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Explain { get; set; }
        /// <summary>
        /// 是否必填项
        /// </summary>
        [DotfuscatorDoNotRename]
        public bool IsRequired { get; set; }
        /// <summary>
        /// 是否显示给调价人员
        /// </summary>
        [DotfuscatorDoNotRename]
        public bool ShowOut { get; set; } 
        /// <summary>
        /// 特殊类型
        /// </summary>
        [DotfuscatorDoNotRename]
        public int SpeciType { get; set; }
        /// <summary>
        /// 排序标准（0-排序号，1-编号）
        /// </summary>
        [DotfuscatorDoNotRename]
        public string SortStandard { get; set; }

        /// <summary>
        /// The category the attribute is shown under.
        /// </summary>
        public int CategoryFlag { get; set; }

        public ProjectInfoItem()
        {
        }

        /// <summary>
        /// An item of a group of project information kept by number (the strata's values), with its value.
        /// </summary>
        public ProjectInfoItem(int infoCode)
        {
            InfoCode = infoCode;
        }

        /// <summary>
        /// The item's number within its group.
        /// </summary>
        public int InfoCode { get; set; }

        /// <summary>
        /// The item's value in the project.
        /// </summary>
        public string ProValue { get; set; }
    }
}
