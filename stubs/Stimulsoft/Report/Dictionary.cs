// Stand-in for Stimulsoft.Report.Dictionary (no vendor source recalled; written from the callers
// in the parts): the report's variables and its lists of data sources.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Stimulsoft.Report.Dictionary
{
    public enum StiVariableInitBy
    {
        /// <summary>The variable's Value is its value.</summary>
        Value,
        /// <summary>The variable's Value is an expression ({name} parts) read when rendering.</summary>
        Expression
    }

    public class StiVariable
    {
        object valueObject;

        internal StiVariable(string category, string name, object value)
            : this(category, name, name, string.Empty, value == null ? typeof(object) : value.GetType(), value == null ? null : value.ToString(), false)
        {
            this.valueObject = value;
        }

        public StiVariable(string category, string name, string alias, string description, Type type, string value, bool readOnly)
        {
            this.Category = category;
            this.Name = name;
            this.Alias = alias;
            this.Description = description;
            this.Type = type;
            this.Value = value;
            this.ReadOnly = readOnly;
        }

        public string Category { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; }
        public bool ReadOnly { get; set; }
        public StiVariableInitBy InitBy { get; set; }

        /// <summary>The value as text (or, initialised by expression, the expression).</summary>
        public string Value { get; set; }

        /// <summary>The value as an object; unset, the Value text.</summary>
        public object ValueObject
        {
            get { return this.valueObject ?? this.Value; }
            set { this.valueObject = value; this.Value = value == null ? null : value.ToString(); }
        }
    }

    public class StiVariablesCollection : List<StiVariable>
    {
        /// <summary>The variable of this name; null when there is none.</summary>
        public StiVariable this[string name]
        {
            get { return this.FirstOrDefault(v => v.Name == name); }
        }


        /// <summary>Adds a variable of this name and value (replacing one of the same name).</summary>
        public void Add(string name, object value)
        {
            this.RemoveAll(v => v.Name == name);
            this.Add(new StiVariable(string.Empty, name, value));
        }
    }

    /// <summary>
    /// A data source the report reads: a name and the data registered under it.
    /// </summary>
    public class StiDataSource
    {
        public StiDataSource(string name, string alias, object data)
        {
            this.Name = name;
            this.Alias = alias;
            this.Data = data;
        }

        public string Name { get; private set; }
        public string Alias { get; private set; }
        public object Data { get; private set; }
    }

    public class StiDataSourcesCollection : List<StiDataSource>
    {
        public StiDataSource this[string name]
        {
            get { return this.FirstOrDefault(d => d.Name == name); }
        }
    }

    /// <summary>
    /// A data source over a DataTable.
    /// </summary>
    public class StiDataTableAdapterSource : StiDataSource
    {
        public StiDataTableAdapterSource(string name, DataTable source)
            : base(name, name, source)
        {
            this.Source = source;
        }

        public DataTable Source { get; set; }
    }

    /// <summary>
    /// A database connection a template names.
    /// </summary>
    public class StiDatabase
    {
        public StiDatabase(string name, string connectionString)
        {
            this.Name = name;
            this.ConnectionString = connectionString;
        }

        public string Name { get; private set; }
        public string ConnectionString { get; private set; }
    }

    public class StiDictionary
    {
        public StiDictionary()
        {
            this.Variables = new StiVariablesCollection();
            this.DataSources = new StiDataSourcesCollection();
            this.Databases = new List<StiDatabase>();
            this.Resources = new Dictionary<string, byte[]>();
        }

        public StiVariablesCollection Variables { get; private set; }

        /// <summary>The data sources the template declares (registered data is the report's DataStore).</summary>
        public StiDataSourcesCollection DataSources { get; private set; }

        public List<StiDatabase> Databases { get; private set; }

        /// <summary>Files (images, fonts ...) the template carries, by name.</summary>
        public Dictionary<string, byte[]> Resources { get; private set; }
    }
}
