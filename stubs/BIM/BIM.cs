// Stand-in for the BIM project-object library (no vendor source recalled; written from the callers in the
// parts): the working context's current project holds objects of the model's elements, each with named,
// typed parameters; objects are kept in memory for the session.
using System.Collections.Generic;
using System.Linq;

namespace BIM
{
    /// <summary>
    /// Where a project object comes from.
    /// </summary>
    public enum DocumentCategory
    {
        DocumentCategory_ModelElement
    }

    /// <summary>
    /// The type of a parameter's value.
    /// </summary>
    public enum ParameterType
    {
        ParameterType_Text_Single,
        ParameterType_Integer
    }

    /// <summary>
    /// The working context: the project its objects belong to.
    /// </summary>
    public class Context
    {
        private static readonly Context instance = new Context();

        private readonly Project currentProject = new Project();

        public static Context Instance
        {
            get { return instance; }
        }

        public Project CurrentProject
        {
            get { return currentProject; }
        }
    }

    /// <summary>
    /// A project's objects.
    /// </summary>
    public class Project
    {
        private readonly List<ProjectObject> objects = new List<ProjectObject>();

        /// <summary>
        /// The object of the element with the unique id, or null when the project has none.
        /// </summary>
        public ProjectObject GetObject_ByUniqueId_Safe(string uniqueId, DocumentCategory category)
        {
            return objects.FirstOrDefault(o => o.UniqueId == uniqueId && o.Category == category);
        }

        /// <summary>
        /// Keeps an object in the project.
        /// </summary>
        public void AddObject(ProjectObject projectObject)
        {
            objects.Add(projectObject);
        }
    }

    /// <summary>
    /// An object of the project: its element's unique id, its name and code, and its parameter values.
    /// </summary>
    public class ProjectObject
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string UniqueId { get; set; }

        public DocumentCategory Category { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// The values of the object's parameters by name.
        /// </summary>
        public IDictionary<string, object> Parameters
        {
            get { return parameters; }
        }
    }
}
