using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// An analysis property calculated for any instance (a table instance too), with its outcome.
    /// </summary>
    public partial class AnalysisProperty
    {
        private IList<string> _messages;

        public AnalysisProperty(ComponentInstance instance, PropertyItem propertyItem, bool isSucceed)
            : this(propertyItem == null ? null : propertyItem.Code)
        {
            Instance = instance;
            ModelInstance = instance as ModelInstance;
            PropertyItem = propertyItem;
            Name = propertyItem == null ? null : propertyItem.Name;
            IsSucceed = isSucceed;
        }

        /// <summary>
        /// The instance the property was calculated for.
        /// </summary>
        public ComponentInstance Instance { get; set; }

        public PropertyItem PropertyItem { get; set; }

        public bool IsSucceed { get; set; }

        /// <summary>
        /// What went wrong in the calculation.
        /// </summary>
        public IList<string> Messages
        {
            get { return _messages ?? (_messages = new List<string>()); }
        }

        public void AddMessage(string message)
        {
            Messages.Add(message);
        }

        /// <summary>
        /// Keeps the property on its table instance under its name and returns it.
        /// </summary>
        public ComponentProperty UpdateAndReturnProperty()
        {
            var tableInstance = Instance as TableInstance;
            if (tableInstance != null && Name != null)
            {
                tableInstance.Results[Name] = this;
            }
            return this;
        }
    }
}
