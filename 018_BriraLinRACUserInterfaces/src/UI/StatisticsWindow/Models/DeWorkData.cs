/*
 * Holds one work-quantity row of an export table together with the component items assigned to it.
 * Each setter returns early on an unchanged value and otherwise calls Set. DeWork, DeConversion
 * and AssignConversion feed the computed DisplayWork text, so each of their setters also notifies
 * DisplayWork. The assigned items live in a plain list, and a ListCollectionView wraps that list
 * from construction on. AddWorkItems grows the list in place and refreshes the view, so items are
 * added through it rather than by replacing the list.
 */
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using System;
using System.Collections.Generic;
using System.Windows.Data;
namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// 工程量导出显示对象
    /// </summary>
    public class DeWorkData : DisplayObject
    {

        public DeWorkData() {
            // The field initializer for _OriginalWorkItems has already run here, so the view wraps
            // that exact list instance. Items must be added to that instance for the view to show
            // them.
            _WorkItems = new ListCollectionView(_OriginalWorkItems);
        }

        /// <summary>
        /// 定额编号
        /// </summary>
        public int Number {
            get => _Number;
            set {
                // Unlike the other setters, this one assigns the field itself and notifies through
                // InvokePropertyChanged instead of calling Set.
                if (_Number == value)
                    return;

                _Number = value;
                InvokePropertyChanged(nameof(Number));
            }
        }

        /// <summary>
        /// 定额号
        /// </summary>
        public string DeNumberText {
            get => _DeNumberText;
            set {
                if (_DeNumberText == value) return;
                Set(nameof(DeNumberText), ref _DeNumberText, value);
            }
        }

        /// <summary>
        /// 定额名称
        /// </summary>
        public string DeName {
            get => _DeName;
            set {
                if (_DeName == value) return;
                Set(nameof(DeName), ref _DeName, value);
            }
        }

        /// <summary>
        /// 定额单位
        /// </summary>
        public string Unit {
            get => _Unit;
            set {
                if (_Unit == value) return;
                Set(nameof(Unit), ref _Unit, value);
            }
        }

        /// <summary>
        /// 定额工程量
        /// </summary>
        public double DeWork {
            get => _DeWork;
            set {
                if (_DeWork == value) return;
                Set(nameof(DeWork), ref _DeWork, value);
                // DisplayWork is derived from DeWork, so it is notified too. The DeConversion and
                // AssignConversion setters do the same.
                InvokePropertyChanged(nameof(DisplayWork));
            }
        }

        /// <summary>
        /// Formats the quantity with at most four decimals and no trailing zeros, taking one of
        /// three paths. With no DeConversion, DeWork is shown as is. With a DeConversion alone,
        /// DeWork is divided by it. With both strings set, the value goes through
        /// QdConverstUtil.Convert.
        /// </summary>
        public string DisplayWork {
            get {
                if (DeConversion == null) {
                    return DeWork.ToString("0.####");
                } else {
                    if (AssignConversion == null) {
                        // DeConversion is parsed as a double and used as the divisor: DeWork 12.5
                        // with "100" gives 0.125, shown as "0.125". Text that is not a number
                        // makes Convert.ChangeType throw, and "0" yields an infinite or NaN result
                        // instead of an exception.
                        return (DeWork / (double)Convert.ChangeType(DeConversion, typeof(double))).ToString("0.####");
                    } else {
                        return QdConverstUtil.Convert(DeWork, DeConversion, AssignConversion).ToString("0.####");
                    }
                }
            }
        }

        /// <summary>
        /// 定额换算
        /// </summary>
        public string DeConversion {
            get => _DeConversion;
            set {
                if (_DeConversion == value) return;
                Set(nameof(DeConversion), ref _DeConversion, value);
                InvokePropertyChanged(nameof(DisplayWork));
            }
        }

        /// <summary>
        /// 分配换算
        /// </summary>
        public string AssignConversion {
            get => _AssignConversion;
            set {
                if (_AssignConversion == value) return;
                Set(nameof(AssignConversion), ref _AssignConversion, value);
                InvokePropertyChanged(nameof(DisplayWork));
            }
        }

        /// <summary>
        /// 分组编码
        /// </summary>
        public string FZBH {
            get => _FZBH;
            set {
                if (_FZBH == value) return;
                Set(nameof(FZBH), ref _FZBH, value);
            }
        }



        private int _Number;
        private string _DeNumberText;

        private string _DeName;

        private string _Unit;

        private double _DeWork;

        private string _DeConversion;

        private string _AssignConversion;
        private string _FZBH;

        /// <summary>
        /// 实际分配的构件对象
        /// </summary>
        public List<RealWorkItemData> OriginalWorkItems {
            get => _OriginalWorkItems;
            // The setter is private and the view keeps the list it was built with, so assigning a
            // new list here would leave WorkItems showing the old one.
            private set => _OriginalWorkItems = value;
        }

        /// <summary>
        /// Items are appended unchanged and duplicates are kept. The backing list does not raise
        /// change notifications, so the view is refreshed after it has grown.
        /// </summary>
        public void AddWorkItems(List<RealWorkItemData> _WorkItems) {
            // AddRange throws ArgumentNullException on a null list. An empty list leaves the items
            // unchanged, but the view is still refreshed.
            OriginalWorkItems.AddRange(_WorkItems);
            WorkItems.Refresh();
        }
        private List<RealWorkItemData> _OriginalWorkItems = new List<RealWorkItemData>();


        /// <summary>
        /// Read-only view over OriginalWorkItems for binding, created once in the constructor.
        /// </summary>
        public ListCollectionView WorkItems => _WorkItems;
        private ListCollectionView _WorkItems;

    }
}
