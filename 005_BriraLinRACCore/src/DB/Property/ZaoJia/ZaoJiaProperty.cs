/*
 * Describes one priced item with quantity, unit price and total, holding sub-items in a Children
 * list created empty on construction. Items are equal when Id, texts, quantity and unit price
 * match, and hashing uses Id alone.
 */
using BriraLin.GclZaojiaAPI.DB.Enum;
using System.Collections.Generic;
using System;
using PreEmptive.Attributes;

namespace BriraLin.RAC.Core.DB.Property.ZaoJia {
    [DotfuscatorDoNotRename]
    public class ZaoJiaProperty {

        /// <summary>
        /// 工料机的GUID
        /// </summary>
        [DotfuscatorDoNotRename]
        public Guid Id { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        [DotfuscatorDoNotRename]
        public string NumberText { get; set; }
        /// <summary>
        /// 工料机名称
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Name { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Feature { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Unit { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [DotfuscatorDoNotRename]
        public double Value { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        [DotfuscatorDoNotRename]
        public double UnitPrice { get; set; }
        /// <summary>
        /// 合价
        /// </summary>
        [DotfuscatorDoNotRename]
        public double Price { get; set; }
        /// <summary>
        /// 子项
        /// </summary>
        [DotfuscatorDoNotRename]
        public IList<ZaoJiaProperty> Children { get; private set; }
        /// <summary>
        /// 材料类型
        /// </summary>
        [DotfuscatorDoNotRename]
        public QuantityType Type { get; set; }

        /// <summary>
        /// Children has a private setter and is assigned only here, so it is never null; callers
        /// add sub-items to this list rather than replace it.
        /// </summary>
        public ZaoJiaProperty() {
            Children = new List<ZaoJiaProperty>();
        }


        public override bool Equals(object c)
        {
            if (c == null) return false;
            var e = c as ZaoJiaProperty;
            if (e == null) return false;
            // Price, Type and Children are not compared, and doubles are compared exactly, so a
            // Value of 2.0 and one of 1.9999999 differ.
            return Id == e.Id && NumberText == e.NumberText && Name == e.Name && Feature == e.Feature && Unit == e.Unit && Value == e.Value && UnitPrice == e.UnitPrice;
        }


        /// <summary>
        /// Hashing on Id alone agrees with Equals, since equal items always share the same Id.
        /// </summary>
        public override int GetHashCode() { return Id.GetHashCode(); }
    }
}
