using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Impl.CalculateEngine
{
    /// <summary>
    /// What the calculation engine reads around it: its settings, the host it runs in and the
    /// model it calculates. A setting never set is a new one (an empty array for an array).
    /// </summary>
    public static class BriraLinDevContext
    {
        private static readonly ConcurrentDictionary<Type, object> Settings = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// The model being calculated.
        /// </summary>
        public static IRevitModel CurrentModel { get; set; }

        public static T GetSettings<T>()
        {
            return (T)Settings.GetOrAdd(typeof(T), type => type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type));
        }

        public static void SetSettings<T>(T settings)
        {
            Settings[typeof(T)] = settings;
        }

        /// <summary>
        /// The setting for a component type; every type shares the one setting.
        /// </summary>
        public static T GetSettingsByType<T>(ComponentType componentType)
        {
            return GetSettings<T>();
        }

        public static bool IsHost(ModuleType moduleType)
        {
            return GetSettings<HostSystemTypeSettings>().HostType == moduleType;
        }

        /// <summary>
        /// Writes the calculated properties of the instances into the model's property manager when
        /// the request is run.
        /// </summary>
        public static ModelRequest UpdateModelInstanceProperties(this IRevitModel model, IEnumerable<ModelInstance> modelInstances)
        {
            return new ModelRequest(() =>
            {
                foreach (var modelInstance in modelInstances.Where(m => m != null && m.AnalysisStatus != null))
                {
                    foreach (var name in modelInstance.AnalysisStatus.Results.Keys.ToList())
                    {
                        model.ComponentPropertyMgr.ModifyInstanceProperty(modelInstance, modelInstance.AnalysisStatus.GetProperty(name), false);
                    }
                }
            });
        }
    }

    /// <summary>
    /// A change to the model, made when Run is called.
    /// </summary>
    public class ModelRequest
    {
        private readonly Action _action;

        public ModelRequest(Action action)
        {
            _action = action;
        }

        public void Run()
        {
            _action();
        }
    }

    /// <summary>
    /// Names the engine gives analysis properties and its progress text.
    /// </summary>
    public static class AnlaysisPropertyConst
    {
        /// <summary>
        /// The number of elements that pass through the instance.
        /// </summary>
        public const string POINTED_LIBS = "POINTED_LIBS";

        /// <summary>
        /// 1 when the instance stands against a column, else 0.
        /// </summary>
        public const string IS_BACK_OF_COLUMN = "IS_BACK_OF_COLUMN";

        /// <summary>
        /// 1 when the instance stands against a wall, else 0.
        /// </summary>
        public const string IS_BACK_OF_WALL = "IS_BACK_OF_WALL";

        public const string STEP_CALCULATE_PROGRESS = "正在计算";
    }

    /// <summary>
    /// A property item the engine calculates (unchecked) or takes as stored (checked).
    /// </summary>
    public class PointedElementSetting
    {
        public string RelatedPropertyItemName { get; set; }

        public bool IsChecked { get; set; }
    }

    /// <summary>
    /// Whether the outlines of the solids an instance intersects join its own for the calculators.
    /// </summary>
    public class OverlapConsiderationSettings
    {
        public bool IsChecked { get; set; }
    }

    /// <summary>
    /// Whether the calculators get boxes between the grid nodes around an instance.
    /// </summary>
    public class OpeningProtectionSettings
    {
        public bool IsChecked { get; set; }
    }

    /// <summary>
    /// Whether a pass-through adds the back-of-column and back-of-wall flags to the instances.
    /// </summary>
    public class AddOrSubtractSettings
    {
        public bool IsChecked { get; set; }
    }
}
