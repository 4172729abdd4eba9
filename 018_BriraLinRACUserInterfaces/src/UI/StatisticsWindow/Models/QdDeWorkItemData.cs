/*
 * Holds one assigned row of a quantity entry, with the same number, name, unit, numeric Work and
 * two conversion strings as the owning row but no component list. Each setter returns early on an
 * unchanged value and otherwise calls Set. Work, DeConversion and AssignConversion also notify
 * DisplayWork, which is recomputed from those three values on each read.
 */
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using System;
namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{

    /// <summary>
    /// 清单定额分配构件对象
    /// </summary>
    public class QdDeWorkItemData : DisplayObject
    {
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
                // Raised in addition to Work because DisplayWork is computed from it and has no
                // setter of its own.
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
        /// There are three cases. Without DeConversion, Work is shown directly. With DeConversion
        /// alone, Work is divided by its numeric value, so Work 10 with "4" gives "2.5". With both
        /// strings set, QdConverstUtil.Convert supplies the value. The output keeps at most four
        /// decimals.
        /// </summary>
        public string DisplayWork {
            get {
                if (DeConversion == null) {
                    return Work.ToString("0.####");
                } else {
                    if (AssignConversion == null) {
                        // Non-numeric DeConversion text makes Convert.ChangeType throw when the
                        // property is read, and "0" gives an infinite or NaN result.
                        return (Work / (double)Convert.ChangeType(DeConversion, typeof(double))).ToString("0.####");
                    } else {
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
                // AssignConversion only matters once DeConversion is non-null, yet both setters
                // notify DisplayWork, so a change to either reaches the display.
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




        private string _DeNumberText;

        private string _DeUnit;

        private string _ProjectName;


        private double _Work;

        private string _DeConversion;

        private string _AssignConversion;
    }
}
