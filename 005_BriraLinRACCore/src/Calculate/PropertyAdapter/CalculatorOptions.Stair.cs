using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the stair calculators read and write: the result of the member calculated, how a value is
    /// set on the component (SetPropertyValue, by default as its result), an empty result, where the
    /// component stands among its parent's children, the services of the document, the calculator's
    /// defaults, the components mapped with it, and the value types not enforced.
    /// </summary>
    public partial class CalculatorOptions
    {
        private Func<string, object, InterResult> _setPropertyValue;

        public ResultMember ResultMember
        {
            get
            {
                var code = PropertyItem == null ? null : PropertyItem.Code;
                var result = code == null || CurrentInstance == null || CurrentInstance.AnalysisStatus == null ? null : CurrentInstance.AnalysisStatus.GetResult(code);
                return new ResultMember(result ?? InterResult.Blank);
            }
        }

        /// <summary>
        /// Sets a value on the component under a name (its result) and gives the result.
        /// </summary>
        public Func<string, object, InterResult> SetPropertyValue
        {
            get { return _setPropertyValue ?? SetResultValue; }
            set { _setPropertyValue = value; }
        }

        public InterResult EmptyResult
        {
            get { return InterResult.Blank; }
        }

        public ExtraInformation ExtraInformation
        {
            get { return new ExtraInformation(CurrentInstance == null ? 0 : CurrentInstance.IndexOf()); }
        }

        public BaseServices BaseServices
        {
            get { return new BaseServices(); }
        }

        public CalculatorDefaults Caculator
        {
            get { return new CalculatorDefaults(this); }
        }

        /// <summary>
        /// The components mapped with the current one: it and its children.
        /// </summary>
        public IEnumerable<MappingComponent> MappingComponents
        {
            get
            {
                var components = new List<MappingComponent> { new MappingComponent(CurrentInstance) };
                components.AddRange(AssociationComponent.Children.Select(i => new MappingComponent(i)));
                return components;
            }
        }

        /// <summary>
        /// The value types a stair calculation does not enforce; none unless set.
        /// </summary>
        public Array NoEnforceValueTypes { get; set; }

        private InterResult SetResultValue(string name, object value)
        {
            var result = value is string || value == null
                ? new InterResult(name, (string)value)
                : new InterResult(name, Convert.ToDouble(value));
            if (CurrentInstance != null && CurrentInstance.AnalysisStatus != null)
            {
                CurrentInstance.AnalysisStatus.SetResult(name, result);
            }
            return result;
        }
    }

    public class ResultMember
    {
        public ResultMember(InterResult value)
        {
            Value = value;
        }

        public InterResult Value { get; private set; }
    }

    /// <summary>
    /// Where the component stands among the structures of its parent.
    /// </summary>
    public class ExtraInformation
    {
        public ExtraInformation(int structureIndex)
        {
            StructureIndex = structureIndex;
        }

        public int StructureIndex { get; private set; }
    }

    /// <summary>
    /// The services of the document a calculation reads geometry from.
    /// </summary>
    public class BaseServices
    {
        public BaseServices()
        {
            RetDocSrv = new DocumentGeometryService();
        }

        public DocumentGeometryService RetDocSrv { get; private set; }
    }

    /// <summary>
    /// The document's elements by unique id; the geometry kept in it by solid id (this product keeps
    /// none, so there is none).
    /// </summary>
    public class DocumentGeometryService
    {
        public object GetGeoValueBySidIndex(object solidId, int index)
        {
            return null;
        }

        public BriraLin.RvtWrapper.Core.DB.IElement GetElement(string uniqueId)
        {
            var manager = BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
            var document = manager == null ? null : manager.Document;
            return document == null || uniqueId == null ? null : document.GetElement(uniqueId);
        }
    }

    /// <summary>
    /// A calculator's default values: the component's value under a code, else the default given.
    /// </summary>
    public class CalculatorDefaults
    {
        private readonly CalculatorOptions _options;

        public CalculatorDefaults(CalculatorOptions options)
        {
            _options = options;
        }

        public double GetCalculatorDefaultValue(string code, double defaultValue)
        {
            var value = _options.GetValue(code, true);
            return value is double ? (double)value : defaultValue;
        }
    }

    /// <summary>
    /// A component mapped in a calculation.
    /// </summary>
    public class MappingComponent
    {
        public MappingComponent(ModelInstance component)
        {
            Component = component;
        }

        public ModelInstance Component { get; private set; }
    }
}
