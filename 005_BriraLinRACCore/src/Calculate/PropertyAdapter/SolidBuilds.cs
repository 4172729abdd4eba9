using System;
using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Solids a calculator builds and moves or joins afterwards. The wrappers move no solid, so each solid built
    /// here keeps how it was built and is built again under the move; and the Boolean operation it is meant for.
    /// </summary>
    public static class SolidBuilds
    {
        private static readonly ConditionalWeakTable<ISolid, Func<ITransform, ISolid>> Builds =
            new ConditionalWeakTable<ISolid, Func<ITransform, ISolid>>();

        /// <summary>
        /// Builds the solid (under no transform) and keeps how, to build it again under a transform.
        /// </summary>
        public static ISolid Build(Func<ITransform, ISolid> build)
        {
            var solid = build(null);
            if (solid != null)
            {
                Builds.Remove(solid);
                Builds.Add(solid, build);
            }
            return solid;
        }

        private static readonly ConditionalWeakTable<ISolid, object> Operations = new ConditionalWeakTable<ISolid, object>();

        /// <summary>
        /// Marks the solid for the Boolean operation it is to be joined by.
        /// </summary>
        public static ISolid WithOperation(ISolid solid, BooleanOperationsType operation)
        {
            if (solid != null)
            {
                Operations.Remove(solid);
                Operations.Add(solid, operation);
            }
            return solid;
        }

        /// <summary>
        /// The Boolean operation the solid is marked for; Union where none.
        /// </summary>
        public static BooleanOperationsType OperationOf(ISolid solid)
        {
            object operation;
            return solid != null && Operations.TryGetValue(solid, out operation) ? (BooleanOperationsType)operation : BooleanOperationsType.Union;
        }

        /// <summary>
        /// The solid moved by the transform: built again from its moved profile.
        /// </summary>
        public static ISolid CreateTransform(this ISolid solid, ITransform transform)
        {
            Func<ITransform, ISolid> build;
            if (solid == null)
            {
                return null;
            }
            if (!Builds.TryGetValue(solid, out build))
            {
                throw new NotSupportedException("The solid was not built from a profile here and can't be moved.");
            }
            return Build(t => build(t == null ? transform : t.Multiply(transform)));
        }

    }
}
