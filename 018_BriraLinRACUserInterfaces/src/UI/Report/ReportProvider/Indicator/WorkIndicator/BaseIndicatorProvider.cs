#region Header

//系统指标统计

#endregion

using System;
using System.Collections.Generic;
using BriraLin.ClientCore;
using BriraLin.Framework.Attribute;
using BriraLin.Framework.Database;
using BriraLin.Framework.Utility;
using BriraLin.RAC.UserInterfaces.ProjectData.Nodes;
using BriraLin.RAC.UserInterfaces.Properties;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Models;
using BriraLin.RvtWrapper.Core;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Indicator.WorkIndicator
{
    /// <summary>
    /// 系统指标基类
    /// </summary>
    public abstract class BaseIndicatorProvider : BaseRuntimeReportProvider
    {
        #region 属性

        /// <summary>
        /// 建筑面积
        /// </summary>
        protected Double BuildingArea;

        #endregion

        #region 类

        /// <summary>
        /// 统计项
        /// </summary>
        protected class IndicatorItem
        {
            /// <summary>
            /// Backing field for ComponentName, one of the three values that Equals and GetHashCode
            /// use to identify an item; it holds whatever string the caller assigns, null included.
            /// </summary>
            private string _ComponentName;
            /// <summary>
            /// 专业
            /// </summary>
            public string ComponentName
            {
                get
                {
                    return _ComponentName;
                }
                set
                {
                    _ComponentName = value;
                }
            }

            /// <summary>
            /// Backing field for WorkName, the second identity value; values are compared as
            /// ordinal, case-sensitive strings, so names differing only in case make separate
            /// items.
            /// </summary>
            private string _WorkName;
            /// <summary>
            /// 工序名称
            /// </summary>
            public string WorkName
            {
                get
                {
                    return _WorkName;
                }
                set
                {
                    _WorkName = value;
                }
            }

            /// <summary>
            /// Backing field for GroupNumber, the third identity value; unlike LayerIndicatorItem,
            /// this type also separates items by group.
            /// </summary>
            private string _GroupNumber;
            /// <summary>
            /// 组号
            /// </summary>
            public string GroupNumber
            {
                get
                {
                    return _GroupNumber;
                }
                set
                {
                    _GroupNumber = value;
                }
            }

            /// <summary>
            /// Backing field for TongGcl; it is not part of equality, so two items that differ only
            /// in this amount compare equal.
            /// </summary>
            private double _TongGcl;
            /// <summary>
            /// 通工作量
            /// </summary>
            public double TongGcl
            {
                get
                {
                    return _TongGcl;
                }
                set
                {
                    _TongGcl = value;
                }
            }

            /// <summary>
            /// Backing field for MuBanGcl; like TongGcl it is left out of Equals and GetHashCode
            /// and can change without changing the item's identity.
            /// </summary>
            private double _MuBanGcl;
            /// <summary>
            /// 模板工作量
            /// </summary>
            public double MuBanGcl
            {
                get
                {
                    return _MuBanGcl;
                }
                set
                {
                    _MuBanGcl = value;
                }
            }

            /// <summary>
            /// 重写Equals
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            {
                // The "as" cast yields null for null or for any other type, so Equals returns
                // false for those instead of throwing.
                var tmp = obj as IndicatorItem;
                // Equality uses only GroupNumber, ComponentName and WorkName; for example two
                // items with the same three strings but TongGcl 3.5 and 7.0 compare equal.
                return tmp != null && GroupNumber == tmp.GroupNumber && ComponentName == tmp.ComponentName && WorkName == tmp.WorkName;
            }

            /// <summary>
            /// 重写GetHashCode
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // The hash text joins the three identity strings with "\r\n", so ("A","B","1")
                // hashes "A\r\nB\r\n1" and "AB"+"C" stays distinct from "A"+"BC"; null formats as
                // empty, so null and "" share a hash, which Equals still tells apart; changing
                // these strings while the item sits in a hashed collection makes it unfindable
                // there.
                return string.Format("{0}\r\n{1}\r\n{2}", ComponentName, WorkName, GroupNumber).GetHashCode();
            }
        }

        /// <summary>
        /// 分布工程统计
        /// </summary>
        protected class LayerIndicatorItem
        {
            /// <summary>
            /// The constructor creates the dictionary so LayerIndicators is never null on a new
            /// item, and the private setter means no caller can replace it afterwards.
            /// </summary>
            public LayerIndicatorItem()
            {
                LayerIndicators = new Dictionary<string, LayerIndicator>();
            }

            /// <summary>
            /// Backing field for ComponentName, which together with WorkName alone decides equality
            /// for this type.
            /// </summary>
            private string _ComponentName;
            /// <summary>
            /// 专业
            /// </summary>
            public string ComponentName
            {
                get
                {
                    return _ComponentName;
                }
                set
                {
                    _ComponentName = value;
                }
            }

            private string _WorkName;
            /// <summary>
            /// 工序名称
            /// </summary>
            public string WorkName
            {
                get
                {
                    return _WorkName;
                }
                set
                {
                    _WorkName = value;
                }
            }


            /// <summary>
            /// 分布工程统计项
            /// </summary>
            public class LayerIndicator
            {
                /// <summary>
                /// Backing field for LayerName; LayerIndicator does not override Equals, so two
                /// instances are equal only when they are the same object.
                /// </summary>
                private string _LayerName;
                /// <summary>
                /// 分布工程名称
                /// </summary>
                public string LayerName
                {
                    get
                    {
                        return _LayerName;
                    }
                    set
                    {
                        _LayerName = value;
                    }
                }

                /// <summary>
                /// Backing field for this layer entry's TongGcl, separate from the item-level
                /// TongGcl; nothing here keeps the two in step.
                /// </summary>
                private double _TongGcl;
                /// <summary>
                /// 通工作量
                /// </summary>
                public double TongGcl
                {
                    get
                    {
                        return _TongGcl;
                    }
                    set
                    {
                        _TongGcl = value;
                    }
                }

                /// <summary>
                /// Backing field for this layer entry's MuBanGcl, which likewise is not linked to
                /// the item-level MuBanGcl.
                /// </summary>
                private double _MuBanGcl;
                /// <summary>
                /// 模板工作量
                /// </summary>
                public double MuBanGcl
                {
                    get
                    {
                        return _MuBanGcl;
                    }
                    set
                    {
                        _MuBanGcl = value;
                    }
                }
            }

            /// <summary>
            /// Backing field for the item-level TongGcl, excluded from equality like the other
            /// amounts.
            /// </summary>
            private double _TongGcl;
            /// <summary>
            /// 通工作量
            /// </summary>
            public double TongGcl
            {
                get
                {
                    return _TongGcl;
                }
                set
                {
                    _TongGcl = value;
                }
            }

            /// <summary>
            /// Backing field for the item-level MuBanGcl, also excluded from equality and hashing.
            /// </summary>
            private double _MuBanGcl;
            /// <summary>
            /// 模板工作量
            /// </summary>
            public double MuBanGcl
            {
                get
                {
                    return _MuBanGcl;
                }
                set
                {
                    _MuBanGcl = value;
                }
            }

            /// <summary>
            /// Backing field for TongQd, a free string that Equals and GetHashCode ignore.
            /// </summary>
            private String _TongQd;
            /// <summary>
            /// 桶清单
            /// </summary>
            public String TongQd
            {
                get
                {
                    return _TongQd;
                }
                set
                {
                    _TongQd = value;
                }
            }

            /// <summary>
            /// Entries are keyed by string with the default ordinal, case-sensitive comparer; Add
            /// with a key already present throws ArgumentException, while the indexer setter
            /// overwrites it.
            /// </summary>
            public IDictionary<string, LayerIndicator> LayerIndicators { get; private set; }

            /// <summary>
            /// 重写Equals
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            {
                // As in IndicatorItem, the cast turns null or another type into false rather than
                // an exception.
                var tmp = obj as LayerIndicatorItem;
                // There is no group number here, so items with matching ComponentName and WorkName
                // are equal no matter what TongQd, amounts or LayerIndicators they hold.
                return tmp != null && ComponentName == tmp.ComponentName && WorkName == tmp.WorkName;
            }

            /// <summary>
            /// 重写GetHashCode
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // Hashing matches Equals by using only the two identity strings joined with
                // "\r\n", for example ("A","B") gives "A\r\nB"; null and empty format alike.
                return string.Format("{0}\r\n{1}", ComponentName, WorkName).GetHashCode();
            }
        }

        #endregion


    }
}
