using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    public class ProjOutputFlexData : NotificationObject
    {
        /// <summary>
        /// Keeps the source combination item; it can be set only here, since the setter is private.
        /// </summary>
        public ProjOutputFlexData(QuantitiesCombinationItem qci)
        {
            QuantitiesCombinationItem = qci;
        }

        public ProjOutputFlexData()
        {

        }

        /// <summary>
        /// A row of the output screen over the output names it offers (name to name).
        /// </summary>
        public ProjOutputFlexData(IDictionary<string, string> outputMap)
        {
            OutputMap = outputMap;
        }

        public IDictionary<string, string> OutputMap { get; private set; }

        /// <summary>
        /// Whether the row is output: IsOutput.
        /// </summary>
        public bool Used
        {
            get { return IsOutput; }
            set { IsOutput = value; }
        }

        /// <summary>
        /// The row's component type: TypeId.
        /// </summary>
        public ComponentType Type
        {
            get { return TypeId; }
            set { TypeId = value; }
        }

        public OutPutState OutPutState { get; set; }
        public string Backup { get; set; }
        public IList<string> SubList { get; set; }
        public string ExpressionCalculRule { get; set; }
        public string ExpressionReadableRule { get; set; }

        private string code;

        public string Code
        {
            get { return code; }
            set { code = value; OnPropertyChanged(() => Code); }
        }


        /// <summary>
        /// Only Code, IsOutput, IsQd and TypeId raise change notifications; the other properties
        /// set here will not refresh a bound view.
        /// </summary>
        public string ComponentName { get; set; }
        public string Expression { get; set; }
        public string GroupSign { get; set; }
        public int Id { get; set; }
        private bool isOutput;

        public bool IsOutput
        {
            get { return isOutput; }
            set { isOutput = value; OnPropertyChanged(() => IsOutput); }
        }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Sxlx { get; set; }
        public bool IsAttributeCombination { get; set; }
        /// <summary>
        /// Null unless set by the caller, because neither constructor creates a list.
        /// </summary>
        public IList<int> ConversionIds { get; set; }
        public string BasicConverter { get; set; }

        private bool isQd;

        public bool IsQd
        {
            get { return isQd; }
            set
            {
                isQd = value;
                OnPropertyChanged(() => IsQd);
            }
        }

        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        public QuantitiesCombinationItem QuantitiesCombinationItem { get; private set; }

        private ComponentType typeId;

        /// <summary>
        /// 构件类别
        /// </summary>
        public ComponentType TypeId
        {
            get { return typeId; }
            set { typeId = value; OnPropertyChanged(() => TypeId); }
        }


        /// <summary>
        /// Plain flag with no notification; nothing in this class sets it.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>The output row's validity, floor spread and layer separation and its value.</summary>
        public bool Lawful { get; set; }
        public int FloorDiffusionMode { get; set; }
        public int LayerSeparationMode { get; set; }
        public string Value { get; set; }

        /// <summary>The basic conversion: the row's conversion, its combination's place (before or after
        /// balancing), tick, shared attribute and the value it splits by, and the conversion's scope.</summary>
        public BasicConversionData ProjBasicConversion { get; set; }
        public string LastPortion { get; set; }
        public bool IsCheckRow { get; set; }
        public string ShareAttribute { get; set; }
        public string ProjOutputValueSplit { get; set; }
        public int IfBIMOrEveryOperation { get; set; }

        /// <summary>An attribute combination row: its property, value type, unit, data type, shown state,
        /// whether it goes to Revit, the property's id, set and value expression, its combination's ids.</summary>
        public string PropertyName { get; set; }
        public BriraLin.RAC.Core.DB.Output.OutputRule.PropertyValueType PropertyDataType { get; set; }
        public string ValueUnit { get; set; }
        public string PropertyArray { get; set; }
        public bool ShowState { get; set; }
        public bool ValueToRevit { get; set; }
        public bool ShowStateComboBox { get; set; }
        public int PropertyId { get; set; }
        public string PSetName { get; set; }
        public int ValueExpressType { get; set; }
        public int QuantitiesCombinationID { get; set; }
        public int PropertyCombinationID { get; set; }
    }
}
