/*
 * A bindable row for one feature of a QD item, and most of its behaviour goes through a static
 * IMethodHandler shared by all instances. SetHandler must run before any constructor that takes a
 * feature, because those constructors register the new row with Handler.ItemLengthIncrease under
 * its Id. IncreaseBySelf, DecreaseBySelf, EditValue and ReInitialize also go through the handler.
 * ReInitialize removes the row from the handler's QdFeatureDictionary and QdFeatures caches and
 * then clears its identity fields. MethodDataQdFeaturePreview is a read-only variant whose setters
 * throw and whose edit control is hidden.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.ServiceLocation;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// 定額因子
    /// </summary>
    public class MethodDataQdFeature : NotificationObject
    {
        /// <summary>
        /// Shared by every instance and every subclass, and set only through SetHandler because the
        /// setter is private.
        /// </summary>
        static public IMethodHandler Handler
        {
            get;
            private set;
        }
        static public void SetHandler(IMethodHandler handler) { Handler = handler; }
        /// <summary>
        /// 對應ItemFeature表FeatureID
        /// </summary>
        public int FeatureId
        {
            get;
            set;
        }

        public int Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 輸出
        /// </summary>
        public virtual bool IsOutput
        {
            get;
            set;
        }

        public virtual string Feature
        {
            get;
            set;
        }

        private string _featureValue;
        public virtual string FeatureValue
        {
            get { return _featureValue; }
            set { _featureValue = value; }
        }

        private string _mergeCondition;
        public virtual string MergeCondition
        {
            get { return _mergeCondition; }
            set { _mergeCondition = value; }
        }

        private string _qdNumberText;

        /// <summary>
        /// Editable rows show the edit control; the preview subclass overrides this to hide it.
        /// </summary>
        public virtual Visibility EditVisibility
        {
            get { return Visibility.Visible; }
        }

        public ICommand EditFeatureCommand
        {
            get;
            private set;
        }

        public DelegateCommand EditFeatureValueCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Runs once per instance from the parameterless constructor, which every other constructor
        /// chains to, so both commands exist before the instance is bound.
        /// </summary>
        private void ReInitializeCommands()
        {
            EditFeatureCommand = new DelegateCommand(this.EditDefinition);
            EditFeatureValueCommand = new DelegateCommand(this.EditValue);
        }
        private void EditDefinition()
        {
        }
        /// <summary>
        /// Reads FeatureValue as an integer and opens an input table grid through WindowCommands. A
        /// null value does nothing, and a value that is not a number shows a message and stops.
        /// </summary>
        private void EditValue()
        {
            if (FeatureValue == null)
            {
                return;
            }
            int count;
            if (!int.TryParse(FeatureValue, out count))
            {
                MessageBox.Show("因子值'" + FeatureValue + "'无效");
                return;
            }

            int returnvalue;

            // Values below 1, such as 0 or -3, go straight to the grid. Values of 1 or more first
            // need Handler.CanSelectQdFeatureValue to accept this row; if it refuses, the user is
            // told that no linked data was found.
            if (count < 1)
            {
                returnvalue = ServiceLocator.Current.GetInstance<WindowViewModelsImp.Commands.WindowCommands>().CallMethodIntputTableGridFeature(FeatureValue);
            }
            else
            {
                if (Handler.CanSelectQdFeatureValue(this))
                {
                    returnvalue = ServiceLocator.Current.GetInstance<WindowViewModelsImp.Commands.WindowCommands>().CallMethodIntputTableGridFeature(FeatureValue);
                }
                else
                {
                    MessageBox.Show("找不到记录因子值'" + FeatureValue + "'对应的关联数据，检查数据母库");
                    return;
                }
            }

            // A grid result of 1 leaves FeatureValue as it was; any other result replaces it, so a
            // result of 5 sets FeatureValue to "5".
            if (returnvalue != 1)
            {
                FeatureValue = returnvalue.ToString();
            }
        }

        public MethodDataQdFeature()
        {
            ReInitializeCommands();
        }

        /// <summary>
        /// 加因子
        /// </summary>
        public void IncreaseBySelf()
        {
            Handler.IncreaseQdFeature(this);
        }

        /// <summary>
        /// 减因子
        /// </summary>
        public void DecreaseBySelf()
        {
            Handler.DecreaseQdFeature(this);
        }

        /// <summary>
        /// Copies Id, Name, IsOutput, Feature, FeatureValue and MergeCondition into an instance
        /// built with the parameterless constructor, so the copy is not registered with the
        /// handler. FeatureId, the number text, the border texts and WorkContentItems are not
        /// copied.
        /// </summary>
        public MethodDataQdFeature CloneSelf()
        {
            MethodDataQdFeature result = new MethodDataQdFeature();

            result.Id = Id;
            result.Name = Name;
            result.IsOutput = IsOutput;
            result.Feature = Feature;
            result.FeatureValue = FeatureValue;
            result.MergeCondition = MergeCondition;
            return result;
        }

        /// <summary>
        /// 空因子时序號顯示
        /// </summary>
        /// <param name="value"></param>
        public void SetQdNumberText( string value)
        {
            _qdNumberText = value;
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        public void ReInitialize(ItemFeature feature)
        {
            // The passed feature's ItemId is the key for both handler caches, and
            // QdFeatureDictionary is expected to hold an entry for it because it is indexed
            // directly.
            var length = feature.ItemId;
            var dictionary = Handler.QdFeatureDictionary;
            var lengthDictionary = dictionary[length];
            // Removal uses this instance's FeatureId, which can differ from feature.FeatureId.
            lengthDictionary.Remove(FeatureId.ToString());
            if (Handler.QdFeatures.ContainsKey(length))
            {
                // Only the first cached entry that matches FeatureId, MergeCondition and SubQdName
                // is removed; any further matching entries stay in the list.
                var item = Handler.QdFeatures[length].FirstOrDefault(o => feature.FeatureId == o.FeatureId && feature.MergeCondition == o.MergeCondition && feature.SubQdName == o.SubQdName);
                if (item != null)
                {
                    Handler.QdFeatures[length].Remove(item);
                }
            }
            // Only the identity fields are cleared; FeatureValue, IsOutput and Feature keep their
            // values.
            FeatureId = 0;
            Id = 0;
            Name = null;
            MergeCondition = null;
        }

        /// <summary>
        /// FeatureValue becomes the feature's variable text, or null when FeatureVariable is null.
        /// </summary>
        public MethodDataQdFeature(ItemFeature feature)
            : this()
        {
            FeatureId = feature.FeatureId;
            FeatureValue = feature.FeatureVariable?.Variable;
            MergeCondition = feature.MergeCondition;
            Id = feature.ItemId;
            // Handler must already be set through SetHandler, or this call throws.
            Handler.ItemLengthIncrease(this, Id);
        }

        /// <summary>
        /// 用缓存因子建立
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="id"></param>
        public MethodDataQdFeature(ItemFeature feature,int id) : this()
        {
            FeatureId = feature.FeatureId;
            FeatureValue = feature.FeatureVariable?.Variable;
            MergeCondition = feature.MergeCondition;
            // Id comes from the caller rather than feature.ItemId, so a cached feature can be
            // attached to another item.
            Id = id;
            Handler.ItemLengthIncrease(this, Id);
        }
        public MethodDataQdFeature(MethodItemFeature feature)
            : this()
        {
            FeatureId = feature.FeatureId;
            // This constructor writes the backing fields instead of the virtual setters, so
            // MethodDataQdFeaturePreview can chain to it even though its overriding setters throw.
            _featureValue = feature.Variable;
            _mergeCondition = feature.MergeCondition;
            Id = feature.ItemId;
            Handler.ItemLengthIncrease(this, Id);
        }

        /// <summary>
        /// After the null, reference and type checks, the result comes from base.Equals, so no
        /// field values are compared here. Field-based matching is done by
        /// CompareWithMethodItemFeature.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj) == true)
            {
                return true;
            }

            var methodDataQdFeature = obj as MethodDataQdFeature;
            if (methodDataQdFeature == null)
            {
                return false;
            }

            return base.Equals(methodDataQdFeature);
        }

        public override int GetHashCode()
        {
            //GetHashCode()值不同, 當作不同QD
            return base.GetHashCode();
        }
        /// <summary>
        /// FeatureValue is compared with Variable as a plain string, so "1" and "01" do not match.
        /// </summary>
        public bool CompareWithMethodItemFeature(MethodItemFeature feature)
        {
            // Compares Id with feature.Id, not feature.ItemId as the constructors use.
            return (this.Id == feature.Id && this.FeatureId == feature.FeatureId && this.FeatureValue == feature.Variable);
        }

        /// <summary>
        /// The work contents the row may pick from.
        /// </summary>
        public System.Collections.Generic.List<string> WorkContentItems { get; set; }

        /// <summary>
        /// The feature's border texts (north, south, east, west, estimation) and their factors, as the
        /// feature rows show them.
        /// </summary>
        public string NorthBorder { get; set; }
        public string NorthFactorBorder { get; set; }
        public string SouthBorder { get; set; }
        public string SouthFactorBorder { get; set; }
        public string EastBorder { get; set; }
        public string EastFactorBorder { get; set; }
        public string WestBorder { get; set; }
        public string WestFactorBorder { get; set; }
        public string EstimationBorder { get; set; }
        public string EstimationFactorBorder { get; set; }
    }

    /// <summary>
    /// A read-only row for preview. Every overridden setter throws, so values can only come in
    /// through the base constructor or through base accessors.
    /// </summary>
    public class MethodDataQdFeaturePreview : MethodDataQdFeature
    {
        public override Visibility EditVisibility
        {
            get { return Visibility.Hidden; }
        }
        public override bool IsOutput
        {
            get 
            {
                // The stored flag is returned negated, so a feature with IsOut set to true shows
                // as false here.
                return !base.IsOutput;
            }
            set 
            {
                throw new Exception("預覽模式無法改變輸出設定");
            }
        }
        public override string Feature
        {
            get
            {
                return base.Feature;
            }
            set
            {
                throw new Exception("預覽模式無法改變定額名稱設定");
            }
        }
        public override string FeatureValue
        {
            get
            {
                return base.FeatureValue;
            }
            set
            {
                throw new Exception("預覽模式無法改變數量設定");
            }
        }
        public override string MergeCondition
        {
            get
            {
                return base.MergeCondition;
            }
            set
            {
                throw new Exception("預覽模式無法改變合併條件設定");
            }
        }
        public MethodDataQdFeaturePreview(MethodItemFeature feature):base(feature)
        {
            // Calling base.IsOutput and base.Feature reaches the base accessors directly, which
            // skips the overrides here that throw.
            base.IsOutput = feature.IsOut;
            base.Feature = feature.Feature;
        }
        static MethodDataQdFeaturePreview()
        {
        }
    }
}
