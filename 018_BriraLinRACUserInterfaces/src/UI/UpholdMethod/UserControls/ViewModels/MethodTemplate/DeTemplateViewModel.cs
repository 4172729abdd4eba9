/*
 * Adapts a DeMethodTemplate record to the shared TemplateBaseViewModel surface so it can be shown
 * and edited alongside other template kinds. Most properties read and write straight through to
 * the wrapped template, so edits land on that object at once. MethodName, MethodDescription,
 * MethodJudgeCondition, MethodReference and Ids also raise change notification. QdName is a
 * placeholder that reads as empty and ignores writes, and Number is stored only on the view model.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate
{
    /// <summary>
    /// 得耳法模板对象
    /// </summary>
    public class DeTemplateViewModel: TemplateBaseViewModel
    {
        /// <summary>
        /// 得耳法模板对象
        /// </summary>
        public DeMethodTemplate DeMethodTemplate { get; private set; }

        /// <summary>
        /// Wraps an existing template, so every property edit made through this view model changes
        /// that same object.
        /// </summary>
        public DeTemplateViewModel(DeMethodTemplate deMethodTemplate)
        {
            DeMethodTemplate = deMethodTemplate;
        }

        /// <summary>
        /// Starts from a new, blank template when a record is being created from scratch.
        /// </summary>
        public DeTemplateViewModel()
        {
            DeMethodTemplate = new DeMethodTemplate();
        }

        /// <summary>
        /// 编号
        /// </summary>
        public override int Number { get; set; }

        /// <summary>
        /// 七段式名称
        /// </summary>
        public override string QdName
        {
            // This kind has no such name: reads give an empty string and assigned values are
            // dropped.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 构件条件
        /// </summary>
        public override string ComponentName
        {
            // Writes go straight to the wrapped template with no change notification, so bound
            // views are not told of the new value.
            get { return DeMethodTemplate.ComponentName; }
            set { DeMethodTemplate.ComponentName = value; }
        }

        /// <summary>
        /// 做法材料
        /// </summary>
        public override string MethodMaterials
        {
            get { return DeMethodTemplate.Materials; }
            set { DeMethodTemplate.Materials = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public override string MethodNote
        {
            get { return DeMethodTemplate.Note; }
            set { DeMethodTemplate.Note = value; }
        }


        /// <summary>
        /// 保存日期
        /// </summary>
        public override string MethodDate
        {
            // Formats the stored date with the current culture's short date pattern, so the same
            // date can read differently on different machines.
            get { return DeMethodTemplate.CreatedDate.ToShortDateString(); }
            // The incoming text is ignored; any assignment, even null, stamps the current local
            // time into the template's creation date.
            set { DeMethodTemplate.CreatedDate = DateTime.Now; }
        }

        /// <summary>
        /// 做法名称
        /// </summary>
        public override string MethodName
        {
            get { return DeMethodTemplate.Name; }
            set
            {
                DeMethodTemplate.Name = value;
                // The change event lets bound views refresh after the template field is updated;
                // the string passed must match the property name exactly.
                RaisePropertyChanged("MethodName");
            }
        }

        /// <summary>
        /// 做法描述
        /// </summary>
        public override string MethodDescription
        {
            get { return DeMethodTemplate.Description; }
            set
            {
                DeMethodTemplate.Description = value;
                RaisePropertyChanged("MethodDescription");
            }
        }

        /// <summary>
        /// 判断条件
        /// </summary>
        public override string MethodJudgeCondition
        {
            get { return DeMethodTemplate.JudgeCondition; }
            set
            {
                DeMethodTemplate.JudgeCondition = value;
                RaisePropertyChanged("MethodJudgeCondition");
            }
        }

        /// <summary>
        /// 定额编号
        /// </summary>
        public override string MethodReference
        {
            get { return DeMethodTemplate.Reference; }
            set
            {
                DeMethodTemplate.Reference = value;
                RaisePropertyChanged("MethodReference");
            }
        }

        /// <summary>
        /// 做法ids
        /// </summary>
        public override IList<int> Ids
        {
            // Returns whatever list the template holds; the setter replaces that list and then
            // notifies listeners of the Ids property.
            get { return DeMethodTemplate.Ids; }
            set
            {
                DeMethodTemplate.Ids = value;
                RaisePropertyChanged("Ids");
            }
        }

        /// <summary>
        /// 是否编辑公式
        /// </summary>
        public override bool IsParam
        {
            // Like ComponentName, this and the remaining flag and type setters update the template
            // without raising a change event.
            get { return DeMethodTemplate.IsParam; }
            set { DeMethodTemplate.IsParam = value; }
        }

        /// <summary>
        /// 是否系统做法
        /// </summary>
        public override bool IsDefault
        {
            get { return DeMethodTemplate.IsDefault; }
            set { DeMethodTemplate.IsDefault = value; }
        }

        /// <summary>
        /// 得耳法类型
        /// </summary>
        public override string PropType
        {
            get { return DeMethodTemplate.PropType; }
            set { DeMethodTemplate.PropType = value; }
        }

        
    }
}
