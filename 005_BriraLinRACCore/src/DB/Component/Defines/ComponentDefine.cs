using System;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    /// <summary>
    /// Base for components; subclasses set Id themselves, since this class assigns nothing and a
    /// missing assignment leaves Guid.Empty.
    /// </summary>
    public abstract class ComponentDefine
    {
        public Guid Id { get; set; }
        public Guid LayerId { get; set; }
        public ComponentType TypeId { get; set; }

        public abstract ComponentCategory GetCategory();
    }
}
