using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using BIM;
using ParameterType = BIM.ParameterType;

namespace BriraLin.RAC.UserInterfaces.RvtWrappers
{
    /// <summary>
    /// The project object of a model element: the parameters the add-in records on it.
    /// </summary>
    public class RvtElement : ProjectObject
    {
        private readonly List<RvtParameter> _pending = new List<RvtParameter>();

        /// <summary>
        /// A parameter of the element with its value, recorded once it is saved.
        /// </summary>
        public RvtParameter AddParameter(string name, ParameterType type, object value)
        {
            var parameter = new RvtParameter(this, name, type, value);
            _pending.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Records the parameters added and not saved yet.
        /// </summary>
        internal void SavePending()
        {
            foreach (var parameter in _pending.ToArray())
            {
                parameter.Save();
            }
        }

        internal void Saved(RvtParameter parameter)
        {
            _pending.Remove(parameter);
            Parameters[parameter.Name] = parameter.Value;
        }
    }

    /// <summary>
    /// A named, typed value of a project object.
    /// </summary>
    public class RvtParameter
    {
        private readonly RvtElement _owner;

        public RvtParameter(RvtElement owner, string name, ParameterType type, object value)
        {
            _owner = owner;
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; private set; }

        public ParameterType Type { get; private set; }

        public object Value { get; private set; }

        /// <summary>
        /// Records the value on its object.
        /// </summary>
        public void Save()
        {
            _owner.Saved(this);
        }
    }

    public static class RacModelObjectExtensions
    {
        /// <summary>
        /// A new project object of the category's elements in the project, with the name and code given and the
        /// parameters the initializer adds.
        /// </summary>
        public static T CreateObject_RacModelObject<T>(this Category category, string name, string code, Project project, Action<T> initialize) where T : RvtElement, new()
        {
            var projectObject = new T { Name = name, Code = code, Category = DocumentCategory.DocumentCategory_ModelElement };
            initialize(projectObject);
            projectObject.SavePending();
            project.AddObject(projectObject);
            return projectObject;
        }
    }
}
