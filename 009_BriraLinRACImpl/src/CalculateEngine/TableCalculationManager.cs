/*
 * Calculates the analysis properties of table instances in the open Revit model, as a shared MEF
 * part whose managers and calculator factory are injected through Import properties.
 * CalculateAllTableInstance walks every table instance in the current model.
 * CalculateTableInstance gathers one AnalysisProperty per supported property: unfrozen tables are
 * recalculated between filter-cache clears, and frozen ones are read through
 * GetPropertyFromProjectInfo. The public GetProperty wraps a key in a PropertyItem and returns the
 * updated ComponentProperty, while the private overload turns any exception into a property
 * carrying the error message.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using System;
using System.Linq;
using RAC.Domain.Exceptions;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.Impl.CalculateEngine
{
    [Export(typeof(ITableCalculationManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class TableCalculationManager : ITableCalculationManager
    {
        private IRevitModelManager revitModelManager;

        /// <summary>
        /// MEF sets this during composition; the methods below use its Document and CurrentModel.
        /// </summary>
        [Import]
        internal IRevitModelManager RevitModelManager
        {
            get { return this.revitModelManager; }
            set { this.revitModelManager = value; }
        }
        private IComponentGroupManager componentGroupManager;

        [Import]
        internal IComponentGroupManager ComponentGroupManager
        {
            get { return this.componentGroupManager; }
            set { this.componentGroupManager = value; }
        }

        private ITableCalculatorFactory tableCalculatorFactory;

        [Import]
        internal ITableCalculatorFactory TableCalculatorFactory
        {
            get
            {
                return this.tableCalculatorFactory;
            }
            set
            {
                this.tableCalculatorFactory = value;
            }
        }

        #region 方法
        /// <summary>
        /// 计算所有的表实例
        /// </summary>
        public void CalculateAllTableInstance()
        {
            // Fails with a user-facing exception before CurrentModel is touched when no document
            // is open.
            if (this.RevitModelManager.Document == null)
            {
                throw new PromptRACException("没有打开Revit模型,属性计算不起作用");
            }
            // Copies the instances into a list first, so the loop counts a fixed set.
            IList<ComponentInstance> tableInstances = this.RevitModelManager.CurrentModel.TableComponentManager.GetAllComponentInstances().Cast<ComponentInstance>().ToList();

            for (int i = 0; i < tableInstances.Count; i++)
            {
                // The returned property list is not kept here.
                this.CalculateTableInstance(tableInstances[i] as TableInstance);
            }
        }

        /// <summary>
        /// 计算表实例属性
        /// </summary>
        /// <param name="tableInstance"></param>
        /// <returns></returns>
        public IList<AnalysisProperty> CalculateTableInstance(TableInstance tableInstance)
        {
            IList<AnalysisProperty> analysisPropertys = new List<AnalysisProperty>();
            IList<PropertyItem> supportedProperty = tableInstance.SupportedProperty;

            // Unfrozen tables are recalculated, and frozen tables only read their stored values.
            if (!tableInstance.IsFrozened)
            {
                // Clearing the filter cache before and after the loop means this pass starts from
                // fresh filter results and leaves none of its own cached results behind.
                tableInstance.FilterAdapter.ClearCache();
                for (int i = 0; i < supportedProperty.Count; i++)
                {
                    
                    // An item whose result is null or not an AnalysisProperty is dropped by the
                    // as-cast and the null check.
                    AnalysisProperty analysisProperty = this.GetProperty(tableInstance, supportedProperty[i].Key, false) as AnalysisProperty;
                    if (analysisProperty != null)
                    {
                        analysisPropertys.Add(analysisProperty);
                    }
                }

                tableInstance.FilterAdapter.ClearCache();
            }
            else
            {
                for (int i = 0; i < supportedProperty.Count; i++)
                {
                    // Frozen tables bypass the filter cache and the exception handling of the
                    // private GetProperty.
                    AnalysisProperty analysisProperty = this.GetPropertyFromProjectInfo(tableInstance, supportedProperty[i], false);
                    if (analysisProperty != null)
                    {
                        analysisPropertys.Add(analysisProperty);
                    }
                }
            }
            return analysisPropertys;
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="tableInstance"></param>
        /// <param name="key"></param>
        /// <param name="modifiedWithCalculate">是否为重新计算数据设置新的"修改方式", 如果属性不是REVIT和FILTER设置, 那么当TRUE, 一定删除原有属性, 如果FALSE, 将优先从原属性获取数据</param>
        /// <returns></returns>
        public ComponentProperty GetProperty(TableInstance tableInstance, string key, bool modifiedWithCalculate)
        {
            // Only the key is carried into a new PropertyItem; other data on a caller's item is
            // not used.
            AnalysisProperty analysisProerty = this.GetProperty(tableInstance, new PropertyItem(key), modifiedWithCalculate);
            if (analysisProerty != null)
            {
                // Brings the analysis result up to date and returns it as a ComponentProperty; a
                // null result gives null.
                return analysisProerty.UpdateAndReturnProperty();
            }

            return null;
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="tableInstance"></param>
        /// <param name="propertyItem"></param>
        /// <param name="modifiedWithCalculate"></param>
        /// <returns></returns>
        private AnalysisProperty GetProperty(TableInstance tableInstance, PropertyItem propertyItem, bool modifiedWithCalculate)
        {

            try
            {
                // Table instances and virtual instances pass true, and every other instance passes
                // false.
                if (tableInstance.IsTableInstance())
                {
                    return this.GetPropertyFromProjectInfo(tableInstance, propertyItem, true);
                }

                if (tableInstance.Source == InstanceSource.Virtul)
                {
                    return this.GetPropertyFromProjectInfo(tableInstance, propertyItem, true);
                }

                return this.GetPropertyFromProjectInfo(tableInstance, propertyItem, false);
            }
            catch (System.Exception ex)
            {
                // The failure becomes a result marked false, carrying the exception text, so
                // CalculateTableInstance keeps going with the remaining properties.
                AnalysisProperty analysisProperty = new AnalysisProperty(tableInstance, propertyItem, false);
                analysisProperty.AddMessage(ex.Message);
                return analysisProperty;

            }
        }
        #endregion
    }

}
