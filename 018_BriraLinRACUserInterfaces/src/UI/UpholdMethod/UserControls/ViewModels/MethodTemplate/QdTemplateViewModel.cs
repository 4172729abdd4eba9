/*
 * Adapts a QdMethodTemplate record to the shared TemplateBaseViewModel surface, mirroring the
 * De-side view model but with a different set of unused members. QdName, ComponentName, the date,
 * flags and type map onto the wrapped template, while MethodMaterials, MethodNote and
 * MethodReference read as empty and ignore writes. Name, description, judge condition and Ids
 * raise change notification after writing. QdMethodQdItems and Number are held only on this view
 * model and are never written into the template.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate
{
    /// <summary>
    /// 七段式方法
    /// </summary>
    public class QdTemplateViewModel :TemplateBaseViewModel
    {
        /// <summary>
        /// 七段式方法
        /// </summary>
        public QdMethodTemplate QdTemplate { get; private set; }
       
        /// <summary>
        /// Both constructors start QdMethodQdItems as an empty list, so callers can add items
        /// without a null check; it is not filled from the passed template.
        /// </summary>
        public QdTemplateViewModel(QdMethodTemplate qdTemplate)
        {
            QdTemplate = qdTemplate;
            QdMethodQdItems = new List<QdMethodQdItemViewModel>();
        }

        /// <summary>
        /// Creates a blank template for a new record.
        /// </summary>
        public QdTemplateViewModel()
        {
            QdTemplate = new QdMethodTemplate();
            QdMethodQdItems = new List<QdMethodQdItemViewModel>();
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
            get { return QdTemplate.QdDbName; }
            set { QdTemplate.QdDbName = value; }
        }

        /// <summary>
        /// 构件条件
        /// </summary>
        public override string ComponentName
        {
            get { return QdTemplate.ComponentName; }
            set { QdTemplate.ComponentName = value; }
        }

        /// <summary>
        /// 做法材料
        /// </summary>
        public override string MethodMaterials
        {
            // This kind keeps no materials: reads return an empty string and assigned values are
            // discarded.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public override string MethodNote
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 保存日期
        /// </summary>
        public override string MethodDate
        {
            // Shown with the current culture's short date format.
            get { return QdTemplate.CreatedDate.ToShortDateString(); }
            // The assigned value is ignored and the creation date becomes the current local time.
            set { QdTemplate.CreatedDate = DateTime.Now; }
        }

        /// <summary>
        /// 做法名称
        /// </summary>
        public override string MethodName
        {
            get { return QdTemplate.Name; }
            set
            {
                QdTemplate.Name = value;
                // Notifies bound views after the template's name is updated.
                RaisePropertyChanged("MethodName");
            }
        }

        /// <summary>
        /// 做法描述
        /// </summary>
        public override string MethodDescription
        {
            get { return QdTemplate.Description; }
            set
            {
                QdTemplate.Description = value;
                RaisePropertyChanged("MethodDescription");
            }
        }

        /// <summary>
        /// 判断条件
        /// </summary>
        public override string MethodJudgeCondition
        {
            get { return QdTemplate.JudgeCondition; }
            set
            {
                QdTemplate.JudgeCondition = value;
                RaisePropertyChanged("MethodJudgeCondition");
            }
        }

        /// <summary>
        /// 定额编号
        /// </summary>
        public override string MethodReference
        {
            // No reference number exists for this kind, so the value is always empty and writes do
            // nothing.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 做法ids
        /// </summary>
        public override IList<int> Ids
        {
            get { return QdTemplate.Ids; }
            set
            {
                // Replaces the template's id list, then announces the change so views rebind.
                QdTemplate.Ids = value;
                RaisePropertyChanged("Ids");
            }
        }

        /// <summary>
        /// 是否编辑公式
        /// </summary>
        public override bool IsParam
        {
            // Flag and type setters write through silently, without a change event.
            get { return QdTemplate.IsParam; }
            set { QdTemplate.IsParam = value; }
        }

        /// <summary>
        /// 是否系统做法
        /// </summary>
        public override bool IsDefault
        {
            get { return QdTemplate.IsDefault; }
            set { QdTemplate.IsDefault = value; }
        }

        /// <summary>
        /// 得耳法类型
        /// </summary>
        public override string PropType
        {
            get { return QdTemplate.PropType; }
            set { QdTemplate.PropType = value; }
        }

        /// <summary>
        /// 七段式做法集合
        /// </summary>
        public IList<QdMethodQdItemViewModel> QdMethodQdItems { get; set; }
    }
}
