/*
 * Wraps a section-level method item for the UI. Constructors bind it to a MethodItemQd and a
 * method manager, and property setters write edits back to that item and save.
 * CompareWithMethodItemQd refreshes the row from the SQLite store and merges referenced and part
 * properties. EditCommandExecute merges model sub-components after the component dialog is
 * accepted. A static handler installed through SetHandler is shared by all instances, both for
 * duplicate-number checks and for expression value lookup.
 */
using System;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    ///     分部方案数据对象
    /// </summary>
    public partial class MethodDataQd : MethodDataBase
    {
        /// <summary>
        ///     方案处理类
        /// </summary>
        public static IMethodHandler Handler { get; private set; }

        public static ISatisfyExpression SatisfyExpressionHelper { get; private set; }
        /// <summary>
        /// Replaces the shared handler and builds a fresh SatisfyExpression whose value lookup is
        /// the handler's GetObjectValue. The argument must be non-null because that method is bound
        /// at once. Call this before editing numbers, or duplicate checks are skipped.
        /// </summary>
        public static void SetHandler(IMethodHandler value)
        {
            Handler = value;

            SatisfyExpressionHelper = new SatisfyExpression();
            ((SatisfyExpression)SatisfyExpressionHelper).GetValue = value.GetObjectValue;


        }
        #region 属性

        /// <summary>
        /// Always hidden for this row type, whatever the item's state.
        /// </summary>
        public override Visibility EditVisibility => Visibility.Hidden;

        #region 基本属性

        /// <summary>
        ///     编号
        /// </summary>
        public event Action<MethodDataBase> MethodDataQdNumberTextChanged;

        public override string NumberText
        {
            get { return Get<string>(() => this.NumberText); }
            // Nothing is stored while MethodItem is null. When the handler reports the number as
            // already used for this item, the assignment is ignored, so the old number stays.
            // Otherwise the view-model value and the item are updated together, listeners are
            // told, and the change is saved at once.
            set
            {
                if (MethodItem != null)
                {
                    if (Handler != null && Handler.ExistNumber(value, MethodItem))
                    {

                    }
                    else
                    {
                        Set(() => this.NumberText, value);
                        MethodItem.NumberText = value;
                        MethodDataQdNumberTextChanged?.Invoke(this);
                        Save();
                    }
                }

            }
        }


        /// <summary>
        ///     对应一个后台方案组件代码
        /// </summary>
        public override string Code
        {
            get { return Get<string>(() => this.Code); }
            set { Set(() => this.Code, value); }
        }



        #endregion

        #region 关联属性

        /// <summary>
        /// 计体子项的单位转换
        /// </summary>
        public override string AssignConversion
        {
            get { return Get<string>(() => this.AssignConversion); }
            set { Set(() => this.AssignConversion, value); }
        }


        

        /// <summary>
        ///     用于控制甬道，等编辑属性
        /// </summary>
        public bool CodeDisable
        {
            // Bindable flag that other code toggles to enable or disable editing.
            get { return Get<bool>(() => this.CodeDisable); }
            set { Set(() => this.CodeDisable, value); }
        }


        /// <summary>
        ///     存放data子项
        /// </summary>
        public List<MethodDataBase> MethodDatas { get; } = new List<MethodDataBase>();

        /// <summary>
        /// Set only through SetQdFeature, so QdFeature stays null until a view model is attached.
        /// </summary>
        private QdFeaturesControlViewModel _qdFeature;

        public QdFeaturesControlViewModel QdFeature
        {
            get { return _qdFeature; }
        }

        public void SetQdFeature(QdFeaturesControlViewModel qdFeature)
        {
            _qdFeature = qdFeature;
        }
    #endregion

        #endregion

        #region 构造函数

        public MethodDataQd()
        {

        }

        /// <summary>
        /// Chains to the two-argument constructor, using the factory's shared method manager.
        /// </summary>
        public MethodDataQd(MethodItemQd item) : this(item, MethodHandlers.QdInstanceMethodFactory.Instance.Methods)
        {

        }

        public MethodDataQd(MethodItemQd item, IMethodManager control)
        {
            MethodItem = item;
            MethodManager = control;
        }



        /// <summary>
        /// Builds the item through DuplicateQdItem, then sets i as the display id and j as the
        /// stored id. For example, (q, 3, 17) gives ShowId 3 and Id 17 under the factory's shared
        /// manager.
        /// </summary>
        public MethodDataQd(ItemQd qdItem, int i, int j)
        {
            var item = MethodItemQd.DuplicateQdItem(qdItem);
            item.ShowId = i;
            item.Id = j;
            MethodItem = item;
            MethodManager = MethodHandlers.QdInstanceMethodFactory.Instance.Methods;
        }

        public bool CompareWithMethodItemQd(MethodItemQd methodItemQd,bool connectDb=true)
        {
            if (connectDb)
            {
                SqliteService.Instance.UpdateGclItemInfo(methodItemQd);
                // Goes through the NumberText setter, so it can save and raise the change event,
                // and is skipped when the handler reports a duplicate. Code is then set to the
                // same number text.
                NumberText = methodItemQd.NumberText;
                ProjectName = methodItemQd.Name;
                Code = methodItemQd.NumberText;
                IsMobilization = methodItemQd.IsMobilization;
                IsDone = methodItemQd.IsDone;
                ComponentsConversion = methodItemQd.ComponentsConversion;
                UserUnitConversionCoefficient = methodItemQd.UserUnitConversion;
                IsMobilization = methodItemQd.IsMobilization;
                UpdateIsFinishAndProcess();

                // Only properties that point at another record and have a positive Id are resolved
                // against the reference table.
                var result = methodItemQd.Properties.Where(p => (p.ReferencePropertyId != null) && p.Id.Value > 0);
                foreach (var ipp in result)
                {
                    var refInfo = SqliteService.Instance.GetReferenceValue(ipp.ReferenceTableName, "Id", ipp.ReferencePropertyId, ipp.ReferenceFieldName);
                    // References with no record or a blank field value are left unmerged.
                    if (refInfo != null && !string.IsNullOrWhiteSpace(refInfo.Field))
                    {
                        MethodPropertyReference pr = new MethodPropertyReference()
                        {
                            Id = refInfo.PropertyId,
                            ReferencePropertyId = ipp.ReferencePropertyId,
                            ReferenceTableName = ipp.ReferenceTableName,
                            ReferenceFieldName = ipp.ReferenceFieldName,
                            ValueType = ipp.ValueType,
                            Unit = ipp.Unit,
                            UnitId = ipp.UnitId,
                            Expression = ipp.Expression,
                            Code = ipp.Code,
                            VarCode = ipp.VarCode,
                            IsReadOnly = true

                        };
                        MethodPropertyBasicData referencedValue = new MethodPropertyBasicData();

                        // The referenced field is evaluated against the current work package and
                        // the WorkPackageDataRow results of the available quantity table.
                        referencedValue.SetExpressionOrValue("Value", refInfo.Field, WorkPackageViewModel.WorkPackage, CalculationPanelViewModel.AvailableQuantityTable.Results.OfType<WorkPackageDataRow>());

                        
                        pr.PropertyValue = referencedValue;


                        // Merging returns the property now held by the item. If that is not a
                        // MethodPropertyReference, the cast gives null and the code, var code and
                        // value updates are skipped.
                        var ref_property = MergeQDreference(MethodItem, pr);

                        var p = ref_property as MethodPropertyReference;//面向继承，其实方案属性是没有继承关系的
                                                            //不然实体类装饰器界面和weappDoc的序列化会失效

                        if (p != null)
                        {
                            p.Code = ipp.Code;
                            p.VarCode = ipp.VarCode;
                            p.IsReadOnly = true;

                            UpdateExpressionOrValue(ipp, refInfo.Field, p);
                        }



                        // After the reference value changes, the variable property with the same
                        // VarCode is recalculated. SingleOrDefault requires VarCodes in the list
                        // to be unique, since two matches would throw.
                        var varProperty = MethodVarPropertyList.SingleOrDefault(mp => mp.VarCode == pr.VarCode);
                        if (varProperty != null)
                        {
                            var xp = CalculateProperty(varProperty);
                            

                            if (xp != null)
                            {
                                UpdateExpressionOrValue(xp, xp.Value);
                            }
                        }
                    }
                }

                // Reapplied from the item after the reference merges, before the part properties
                // are merged.
                UserUnitConversionCoefficient = methodItemQd.UserUnitConversion;
                foreach (var ipp in methodItemQd.PartProperties.Where(p => (p.ReferencePropertyId != null) && p.Id.Value > 0))
                {
                    var refInfo = SqliteService.Instance.GetReferenceValue(ipp.ReferenceTableName, "Id", ipp.ReferencePropertyId, ipp.ReferenceFieldName);
                    if (refInfo != null && !string.IsNullOrWhiteSpace(refInfo.Field))
                    {
                        MergeQDPartProperty(ipp as MethodPropertyReference);
                    }




                }

                // Component parameters are rebuilt from the merged item before the single final
                // save.
                InitCompParams(MethodItem);
                Save();
            }
            return true;
        }

        #endregion

        public DelegateCommand EditCommand { get; private set; }

        public void EditCommandExecute()
        {
            ICompView compView = CompViewModel.CompView;
            // With no component view the result is null and nothing is merged or recalculated. A
            // cancelled dialog leaves everything unchanged too.
            bool? dialogResult = compView != null ? compView.ShowDialog() : null;
            if (dialogResult == true)
            {
                CompViewModel.IsDirty = false;

                // The ToArray snapshot means MergeSubComponent does not run while MethodDatas
                // itself is being enumerated. Only children that the UI factory classes as models
                // are merged.
                foreach (MethodDataBase modelData in MethodDatas.Where(x => UIFactoryHelper.MethodDataIsModel(x)).ToArray())
                {
                    MergeSubComponent(modelData);
                }

                // Runs once, after all sub-components are merged, so totals reflect every change.
                ReCalculation();
            }
        }




    }
}
