/*
 * Holds one quantity row: text fields, a numeric Work, and two conversion strings that together
 * produce the DisplayWork text, plus the WorkItemData components assigned to the row. Setters
 * return early on an unchanged value and otherwise call Set. Work, DeConversion and
 * AssignConversion also notify DisplayWork because it is computed from them. The assigned
 * components sit in a plain list wrapped by the ListCollectionView WorkItemDatas, created in the
 * constructor. AddWorkItems appends to that list and refreshes the view.
 */
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using System;
using System.Collections.Generic;
using System.Windows.Data;
namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// 清单的定额
    /// </summary>
    public class QdDeWorkData : DisplayObject
    {

        public QdDeWorkData() {
            // The list initializer runs before this body, so the view wraps the same list instance
            // that AddWorkItems later grows.
            _WorkItemDatas = new ListCollectionView(_OriginalWorkItems);
        }

        /// <summary>
        /// 定额编号
        /// </summary>
        public string DeNumberText {
            get => _DeNumberText;
            set {
                if (_DeNumberText == value) return;
                Set(nameof(DeNumberText), ref _DeNumberText, value);
            }
        }

        private string _DeNumberText;


        /// <summary>
        /// 定额名称
        /// </summary>
        public string ProjectName {
            get => _ProjectName;
            set {
                if (_ProjectName == value) return;
                Set(nameof(ProjectName), ref _ProjectName, value);
            }
        }

        /// <summary>
        /// 工程量
        /// </summary>
        public double Work {
            get => _Work;
            set {
                if (_Work == value) return;
                Set(nameof(Work), ref _Work, value);
                // DisplayWork depends on Work, so bindings to the formatted text are told to
                // update as well.
                InvokePropertyChanged(nameof(DisplayWork));
            }
        }

        /// <summary>
        /// 定额单位
        /// </summary>
        public string DeUnit {
            get => _DeUnit;
            set {
                if (_DeUnit == value) return;
                Set(nameof(DeUnit), ref _DeUnit, value);
            }
        }

        /// <summary>
        /// With DeConversion "3", no AssignConversion and Work 2, the text is "0.6667", since the
        /// result keeps at most four decimals. With no DeConversion, Work 5 shows as "5".
        /// </summary>
        public string DisplayWork {
            get {
                if (DeConversion == null) {
                    return Work.ToString("0.####");
                } else {
                    if (AssignConversion == null) {
                        // A DeConversion that is not numeric text makes Convert.ChangeType throw.
                        // A value of "0" produces an infinite or NaN value rather than an
                        // exception.
                        return (Work / (double)Convert.ChangeType(DeConversion, typeof(double))).ToString("0.####");
                    } else {
                        // With both conversion strings set, the computation is handed entirely to
                        // QdConverstUtil.Convert, and only its result is formatted here.
                        return QdConverstUtil.Convert(Work, DeConversion, AssignConversion).ToString("0.####");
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


        private string _DeUnit;
        private string _ProjectName;
        private double _Work;
        private string _DeConversion;

        private string _AssignConversion;
        private string _FZBH;

        /// <summary>
        /// 实际构件分配的集合
        /// </summary>
        public List<WorkItemData> OriginalWorkItems {
            get => _OriginalWorkItems;
            // Kept private because WorkItemDatas is bound to the list present at construction.
            // Swapping the list would detach the view from the data.
            private set => _OriginalWorkItems = value;
        }

        /// <summary>
        /// 添加实际构件
        /// </summary>
        public void AddWorkItems(List<WorkItemData> _WorkItems) {
            // A null argument makes AddRange throw before the refresh is reached. Duplicate items
            // are appended as they are.
            OriginalWorkItems.AddRange(_WorkItems);
            // The list does not raise change notifications, so the view is refreshed after it has been modified.
            WorkItemDatas.Refresh();
        }
        private List<WorkItemData> _OriginalWorkItems = new List<WorkItemData>();

        public ListCollectionView WorkItemDatas => _WorkItemDatas;

        private ListCollectionView _WorkItemDatas;
    }
}
