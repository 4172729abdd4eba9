using System;
using System.Windows.Media;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// Runs the check window's work on the Revit application it was opened in.
    /// </summary>
    public class ActionRequestHandler
    {
        private readonly Application _application;

        public ActionRequestHandler(Application application)
        {
            _application = application;
        }

        public void Execute(Action<Application> action)
        {
            action(_application);
        }
    }

    /// <summary>
    /// The icon of a component type; this product has no icon art by component type, so none is
    /// given (the window then shows no icon).
    /// </summary>
    public class IconOperator
    {
        private static readonly IconOperator Instance = new IconOperator();

        public static IconOperator GetInstance()
        {
            return Instance;
        }

        public ImageSource GetIconSource(ComponentType type)
        {
            return null;
        }
    }

    /// <summary>A component's assembly (装配) property.</summary>
    public class AssemblyProperty : AnalysisProperty
    {
        public AssemblyProperty()
        {
            Name = "装配";
        }

        public int ID { get; set; }
    }

    /// <summary>A component's process (工艺) property.</summary>
    public class ProcessProperty : AnalysisProperty
    {
        public ProcessProperty()
        {
            Name = "工艺";
        }

        public int ID { get; set; }
    }

    /// <summary>
    /// What the check window reads off a component instance.
    /// </summary>
    public static class CheckComponentInstanceExtensions
    {
        /// <summary>
        /// The instance's property of the kind: its calculated value and text under the kind's name
        /// (empty when nothing was calculated for it).
        /// </summary>
        public static T GetProperty<T>(this ModelInstance instance) where T : AnalysisProperty, new()
        {
            var property = new T();
            var result = instance == null || instance.AnalysisStatus == null ? null : instance.AnalysisStatus.GetResult(property.Name);
            if (result != null)
            {
                property.Text = result.Text;
                property.Value = result.Value;
                property.ModelInstance = instance;
                property.InterResults.Add(result);
            }
            return property;
        }

        /// <summary>
        /// The instance's quantities as calculated by the deduction rules set for it (its analysis
        /// results).
        /// </summary>
        public static OutputQuantities CalculateQuantitiesUseSpecifyDeductionRules(this ModelInstance instance)
        {
            return new OutputQuantities(false) { Param = instance };
        }
    }
}
