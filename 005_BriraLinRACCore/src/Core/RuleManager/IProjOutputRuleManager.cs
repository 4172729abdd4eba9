/*
 * Declares the project's output settings: the default Qd and De quantities combinations, the basic
 * conversion, and the combination and basic conversion items of each component type. The output
 * rule lookups take an isQd flag that picks the Qd or the De side. GetOutputRules can be asked by
 * type, by type and type class, by define or by instance.
 */
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// 工程输出设置管理
    /// </summary>
    public interface IProjOutputRuleManager
    {
        /// <summary>
        /// 默认清单算量组合项设置
        /// </summary>
        QuantitiesCombination QdQuantitiesCombination { get; }

        /// <summary>
        /// 默认补充子目算量组合项设置
        /// </summary>
        QuantitiesCombination DeQuantitiesCombination { get; }

        /// <summary>
        /// 基础转换设置
        /// </summary>
        BasicConversion BasicConversion { get; }

        #region 工程输出设置

        IList<QuantitiesCombinationItem> GetOutputRules( ComponentType type, bool isQd );

        IList<QuantitiesCombinationItem> GetOutputRules( ComponentType type, bool isQd, string typeClass );

        IList<QuantitiesCombinationItem> GetOutputRules( ComponentDefine define, bool isQd );

        IList<QuantitiesCombinationItem> GetOutputRules( ModelInstance instance, bool isQd );

        IList<QuantitiesCombinationItem> GetAttributeCombination( ComponentType type, bool isQd );

        #endregion 工程输出设置

        #region 基础转换

        /// <summary>
        /// Returns an int number for the next basic conversion item of the given component type.
        /// </summary>
        int GetNextBasicConversionNumber( ComponentType type );

        /// <summary>
        /// This method and the next both take a type and a combination item; this one lists all the
        /// basic conversion items and the next lists only the selected ones.
        /// </summary>
        IList<BasicConversionItem> GetAllBasicConversionItems( ComponentType type, QuantitiesCombinationItem item );

        IList<BasicConversionItem> GetSelectedBasicConversionItems( ComponentType type, QuantitiesCombinationItem item );

        #endregion 基础转换

        /// <summary>
        /// A single method covers both adding and modifying, and isAdd tells the two apart.
        /// </summary>
        void ModifyQuantitiesCombinationItem( ComponentType type, QuantitiesCombinationItem item, bool isAdd );

        void ModifyBasicConversionItem( ComponentType type, BasicConversionItem item );

        void Clear();

        void ClearOutputItems();

        /// <summary>
        /// Deletes an item by a cell value string and returns a bool for the result.
        /// </summary>
        bool DeleteBasicConversionItem( ComponentType type, string cellValue );

        /// <summary>
        /// Deletes an attribute combination item by its attribute text on the Qd or De side and
        /// returns a bool for the result.
        /// </summary>
        bool DeleteAttrCombineItem(ComponentType type, string attribute, bool isQd);
    }
}
