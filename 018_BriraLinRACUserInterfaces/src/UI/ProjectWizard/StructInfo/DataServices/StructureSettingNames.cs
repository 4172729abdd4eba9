using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Service
{
    /// <summary>
    /// The storeys, component types and construct types of a structure setting as the names a
    /// structure info row shows (separated by ';'), and back.
    /// </summary>
    public static class StructureSettingNames
    {
        public const char Separator = ';';

        public static string ToNames(this IList<Layer> layers)
        {
            return layers == null ? string.Empty : string.Join(Separator.ToString(), layers.Select(l => l.Name));
        }

        /// <summary>
        /// The project's storeys named in the text, in the project's order.
        /// </summary>
        public static IList<Layer> ToLayers(this IProjLayerManager manager, string names)
        {
            var set = Split(names);
            return manager.Layers.Where(l => set.Contains(l.Name)).ToList();
        }

        public static string ToNames(this IComponentGroupManager manager, IList<ComponentType> types)
        {
            if (types == null)
                return string.Empty;
            return string.Join(Separator.ToString(), types.Select(t =>
            {
                var component = manager.GetComponent(t);
                return component != null ? component.Name : ((int)t).ToString();
            }));
        }

        /// <summary>
        /// The component types whose component class is named in the text.
        /// </summary>
        public static IList<ComponentType> ToComponentTypes(this IComponentGroupManager manager, string names)
        {
            var set = Split(names);
            return manager.ComponentClassesByTypes.Values.Where(c => set.Contains(c.Name)).Select(c => c.TypeId).Distinct().ToList();
        }

        public static string ToNames(this IComponentGroupManager manager, IList<ConstructTypeID> ids)
        {
            if (ids == null)
                return string.Empty;
            return string.Join(Separator.ToString(), ids.Select(id =>
            {
                var constructType = manager.GetConstructType(id);
                return constructType != null ? constructType.Name : ((int)id).ToString();
            }));
        }

        /// <summary>
        /// The construct types named in the text.
        /// </summary>
        public static IList<ConstructTypeID> ToConstructTypeIds(this IComponentGroupManager manager, string names)
        {
            var set = Split(names);
            return manager.ConstructTypes.Values.SelectMany(d => d.Values).SelectMany(l => l)
                .Where(c => set.Contains(c.Name)).Select(c => c.TypeId).Distinct().ToList();
        }

        private static HashSet<string> Split(string names)
        {
            return new HashSet<string>((names ?? string.Empty).Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()));
        }
    }
}
