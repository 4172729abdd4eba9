using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The values of one component as a node of named entries (the property codes): an entry reads
    /// the component's calculated result under its name and writes it there; a component without an
    /// analysis status keeps its entries on the node. Material is the node the component's material is
    /// calculated into: its entries are the component's.
    /// </summary>
    public class CalculationNode
    {
        private readonly IDictionary<string, NodeEntry> _entries = new Dictionary<string, NodeEntry>();
        private CalculationNode _material;

        public CalculationNode(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        /// <summary>
        /// The entry of a name (made on first use).
        /// </summary>
        public NodeEntry this[string name]
        {
            get
            {
                NodeEntry entry;
                if (!_entries.TryGetValue(name, out entry))
                {
                    entry = new NodeEntry(this, name);
                    _entries[name] = entry;
                }
                return entry;
            }
        }

        public NodeEntry L { get { return this["L"]; } }
        public NodeEntry LXL { get { return this["LXL"]; } }
        public NodeEntry LZX { get { return this["Lzx"]; } }
        public NodeEntry Bd { get { return this["Bd"]; } }
        public NodeEntry PD { get { return this["PD"]; } }
        public NodeEntry SL { get { return this["SL"]; } }
        public NodeEntry SQ { get { return this["Sq"]; } }
        public NodeEntry SR { get { return this["SR"]; } }
        public NodeEntry SZ { get { return this["Sz"]; } }
        public NodeEntry U { get { return this["U"]; } }
        public NodeEntry V { get { return this["Vm"]; } }
        public NodeEntry HLB { get { return this["HLB"]; } }
        public NodeEntry XLDG { get { return this["XLDG"]; } }
        public NodeEntry YXMS { get { return this["YXMS"]; } }
        public NodeEntry ADJUST { get { return this["ADJUST"]; } }

        /// <summary>
        /// The node the component's material is calculated into (its entries are the component's).
        /// </summary>
        public CalculationNode Material
        {
            get { return _material ?? (_material = new CalculationNode(Instance)); }
        }
    }

    /// <summary>
    /// One named value of a node.
    /// </summary>
    public class NodeEntry
    {
        private readonly CalculationNode _node;
        private object _value;

        internal NodeEntry(CalculationNode node, string name)
        {
            _node = node;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Set while the value is asked for: the entry then reads as yes (nothing is stored).
        /// </summary>
        public bool IsAsked { get; set; }

        public object Value
        {
            get { return IsAsked ? true : Written; }
            set
            {
                _value = value;
                var status = _node.Instance == null ? null : _node.Instance.AnalysisStatus;
                if (status != null)
                {
                    status.SetResult(Name, ResultOf(value));
                }
            }
        }

        /// <summary>
        /// The value written (the component's result under the entry's name, else the node's own).
        /// </summary>
        private object Written
        {
            get
            {
                var status = _node.Instance == null ? null : _node.Instance.AnalysisStatus;
                var result = status == null ? null : status.GetResult(Name);
                if (result == null)
                {
                    return _value;
                }
                return result.Text ?? (object)result.Value;
            }
        }

        /// <summary>
        /// The value written as a result under the entry's name; blank without one.
        /// </summary>
        public InterResult ToResult()
        {
            var value = Written;
            return value == null ? InterResult.Blank : ResultOf(value);
        }

        private InterResult ResultOf(object value)
        {
            return value is string ? new InterResult(Name, (string)value) : new InterResult(Name, System.Convert.ToDouble(value));
        }
    }

    /// <summary>
    /// The functions a node calculation calls: whether a value reads as yes, and a prompt to the user
    /// (kept in Prompts).
    /// </summary>
    public class CalculationFunctions
    {
        private readonly List<string> _prompts = new List<string>();

        public IList<string> Prompts
        {
            get { return _prompts; }
        }

        /// <summary>
        /// True for true, a number other than 0, and the texts "true", "1" and "是".
        /// </summary>
        public bool IsBoolean(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            if (value is double || value is int || value is float || value is long || value is decimal)
            {
                return System.Convert.ToDouble(value) != 0.0;
            }
            var text = value as string;
            return text != null && (text.Trim().ToLowerInvariant() == "true" || text.Trim() == "1" || text.Trim() == "是");
        }

        public void Prompt(string message)
        {
            _prompts.Add(message);
        }
    }

    /// <summary>
    /// The attributes of the component being calculated as the beam calculators ask for them.
    /// </summary>
    public class ComponentAttribute
    {
        private readonly ModelInstance _instance;

        public ComponentAttribute(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The place of the beam among the beams of its component (its parent's children); 0 alone.
        /// </summary>
        public int GetIndexOfLiang()
        {
            return _instance == null ? 0 : _instance.IndexOf();
        }
    }
}
