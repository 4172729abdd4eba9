/*
 * Describes one concrete component instance as collected in QdDeWorkData.OriginalWorkItems. It
 * holds the component's name and code, its layer and unit, the instance quantity with its
 * calculation expression, and the instance and element identifiers. Every settable property
 * returns early when the new value equals the current one and otherwise hands the change to Set.
 */
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using System;
namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// 真实构件对象
    /// </summary>
    public class WorkItemData : DisplayObject
    {
        /// <summary>
        /// 构件名称
        /// </summary>
        public string ComponentName {
            get => _ComponentName;
            set {
                if (_ComponentName == value) return;
                Set(nameof(ComponentName), ref _ComponentName, value);
            }
        }

        /// <summary>
        /// 构件编码
        /// </summary>
        public string ComponentBh {
            get => _ComponentBh;
            set {
                if (_ComponentBh == value) return;
                Set(nameof(ComponentBh), ref _ComponentBh, value);
            }
        }

        /// <summary>
        /// 分层
        /// </summary>
        public string Layer {
            get => _Layer;
            set {
                if (_Layer == value) return;
                Set(nameof(Layer), ref _Layer, value);
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit {
            get => _Unit;
            set {
                if (_Unit == value) return;
                Set(nameof(Unit), ref _Unit, value);
            }
        }

        /// <summary>
        /// 实例工程量
        /// </summary>
        public double InstanceWork {
            get => _InstanceWork;
            set {
                // The double comparison is exact, so a value that differs only in its last bits
                // still counts as a change.
                if (_InstanceWork == value) return;
                Set(nameof(InstanceWork), ref _InstanceWork, value);
            }
        }

        /// <summary>
        /// Formats the quantity field with at most four decimals and no trailing zeros, so 3.14159
        /// shows as "3.1416" and 2.0 as "2".
        /// </summary>
        public string DisplayWork {
            get => _InstanceWork.ToString("0.####");
        }

        /// <summary>
        /// 计算表达式
        /// </summary>
        public string CalculateExpression {
            get => _CalculateExpression;
            set {
                if (_CalculateExpression == value) return;
                Set(nameof(CalculateExpression), ref _CalculateExpression, value);
            }
        }

        /// <summary>
        /// 实例Id
        /// </summary>
        public Guid InstanceId {
            get => _InstanceId;
            set {
                // Guid equality compares the full value, so reassigning an equal Guid never
                // reaches Set.
                if (_InstanceId == value) return;
                Set(nameof(InstanceId), ref _InstanceId, value);
            }
        }

        /// <summary>
        /// 构件Id
        /// </summary>
        public int ElementId {
            get => _ElementId;
            set {
                if (_ElementId == value) return;
                Set(nameof(ElementId), ref _ElementId, value);
            }
        }


        private string _ComponentName;

        private string _ComponentBh;

        private string _Layer;

        private string _Unit;


        private double _InstanceWork;

        private string _CalculateExpression;

        private Guid _InstanceId;

        private int _ElementId;

    }
}
