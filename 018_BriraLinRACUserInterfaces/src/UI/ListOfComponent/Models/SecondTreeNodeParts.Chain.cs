using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models
{
    /// <summary>
    /// The defines (parts) of a component class on a layer, walked one at a time: IsDefChecked is
    /// the tick of the current part, MoveNext goes on to the next one (null after the last, which
    /// starts the walk again at the first).
    /// </summary>
    public partial class SecondTreeNodeParts
    {
        private readonly List<ModelDefine> _parts = new List<ModelDefine>();
        private readonly List<bool> _checked = new List<bool>();
        private int _current;

        /// <summary>
        /// The component class's id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The component class's name.
        /// </summary>
        public string Name { get; set; }

        public IList<ModelDefine> Parts
        {
            get { return _parts; }
        }

        public void AddPart(ModelDefine define, bool isChecked)
        {
            _parts.Add(define);
            _checked.Add(isChecked);
        }

        /// <summary>
        /// The current part is ticked (false when there are no parts).
        /// </summary>
        public bool IsDefChecked
        {
            get { return _current < _checked.Count && _checked[_current]; }
            set
            {
                if (_current < _checked.Count)
                {
                    _checked[_current] = value;
                }
            }
        }

        public SecondTreeNodeParts MoveNext()
        {
            if (++_current < _parts.Count)
            {
                return this;
            }
            _current = 0;
            return null;
        }
    }
}
