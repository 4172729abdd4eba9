using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate
{
    /// <summary>
    /// Shared fields of reusable method templates. JudgeCondition holds the matching rule,
    /// IsDefault the default flag and IsParam the parameter flag.
    /// </summary>
    public abstract class MethodTemplateBase
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 构件类型
        /// </summary>
        public string ComponentName { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 判断式
        /// </summary>
        public string JudgeCondition { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// 属性类别
        /// </summary>
        public string PropType { get; set; }
        /// <summary>
        /// The mark of the template's prop type (its prop type's Type2).
        /// </summary>
        public string PropTypeMark { get; set; }
        /// <summary>
        /// ids
        /// </summary>
        public IList<int> Ids { get; set; }

        /// <summary>
        /// The template's place among the templates of its component (smaller first).
        /// </summary>
        public int Sorting { get; set; }

        /// <summary>
        /// 是否参数化
        /// </summary>
        public bool IsParam { get; set; }
        /// <summary>
        /// 是否为默认
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// The template's id among the templates offered to pick from.
        /// </summary>
        public int UniqueId
        {
            get { return Id; }
        }

        /// <summary>
        /// The choice of no template.
        /// </summary>
        public static readonly MethodTemplateBase NoTemplate = new NoMethodTemplate();

        private sealed class NoMethodTemplate : MethodTemplateBase
        {
            public NoMethodTemplate()
            {
                Id = -1;
            }
        }
    }
}
