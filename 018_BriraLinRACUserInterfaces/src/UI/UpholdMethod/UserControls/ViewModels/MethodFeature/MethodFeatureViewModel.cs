/*
 * Wraps a QdMethodFeature model for data binding. Every property reads and writes the wrapped
 * model directly, and only some setters raise change notifications. FeatureName shows the id and
 * the feature text joined as "Id.Feature". On write, it keeps only the text after the first dot,
 * so the shown id prefix is never stored in Feature.
 */
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using System;
using System.Windows;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodFeature
{
    /// <summary>
    /// 做法特征ViewModel
    /// </summary>
    public class MethodFeatureViewModel : NotificationObject
    {
        /// <summary>
        /// 模型数据
        /// </summary>
        public QdMethodFeature QdMethodFeature { get; private set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string FeatureName
        {
            get
            {
                // For example, Id 3 with Feature "thick" displays as "3.thick".
                return string.Format("{0}.{1}", this.Id, this.QdMethodFeature.Feature);
            }
            set
            {
                // Null or empty input is ignored: the feature stays unchanged and no notification
                // is raised.
                if (string.IsNullOrEmpty(value))
                    return;
                try
                {
                    // Only the first dot splits the text: "3.a.b" stores "a.b", "abc" stores "abc"
                    // and ".x" stores "x". The part before the dot is dropped and is never parsed
                    // back into Id.
                    int dotIndex = value.IndexOf('.');
                    if (dotIndex < 0)
                    {
                        QdMethodFeature.Feature = value;
                    }
                    else
                    {
                        QdMethodFeature.Feature = value.Substring(dotIndex + 1, value.Length - dotIndex - 1);
                    }
                }
                catch
                {
                     
                }
                // Raised after every non-empty write, even when the stored text does not change.
                RaisePropertyChanged("FeatureName");
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            // This setter raises no notification, so a bound FeatureName does not refresh when
            // only Id changes.
            get { return this.QdMethodFeature.Id; }
            set { this.QdMethodFeature.Id = value; }
        }

        /// <summary>
        /// 排除
        /// </summary>
        public bool IsOut
        {
            get { return this.QdMethodFeature.IsOut; }
            set { this.QdMethodFeature.IsOut = value; RaisePropertyChanged("IsOut"); }
        }

        /// <summary>
        /// 合并条件
        /// </summary>
        public string MergeCondition
        {
            get { return this.QdMethodFeature.MergeCondition; }
            set { this.QdMethodFeature.MergeCondition = value; RaisePropertyChanged("MergeCondition"); }
        }

        /// <summary>
        /// MethodItemId
        /// </summary>
        public int MethodItemId
        {
            get { return this.QdMethodFeature.MethodItemId; }
            set { this.QdMethodFeature.MethodItemId = value; }
        }

        /// <summary>
        /// 变量
        /// </summary>
        public string Variable
        {
            get { return this.QdMethodFeature.Variable; }
            set { this.QdMethodFeature.Variable = value; RaisePropertyChanged("Variable"); }
        }

        /// <summary>
        /// FeatureId
        /// </summary>
        public int FeatureId
        {
            get { return this.QdMethodFeature.FeatureId; }
            set { this.QdMethodFeature.FeatureId = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MethodFeatureViewModel()
        {
            // A fresh empty model lets every getter work without a supplied model; the other
            // constructor keeps whatever instance it is given.
            this.QdMethodFeature = new QdMethodFeature();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MethodFeatureViewModel(QdMethodFeature qdMethodFeature)
        {
            this.QdMethodFeature = qdMethodFeature;
        }
    }
}
