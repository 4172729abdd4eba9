/*
 * A plain holder of up to three matching criteria for a component: a Revit element type, a
 * built-in category and a component type id. Each constructor makes a different criterion its
 * required first argument. Every criterion that is not passed keeps a sentinel: null for Type,
 * BuiltInCategory.INVALID for the category and ComponentType.Null for TypeId.
 */
using System;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// 包含构件参数
    /// </summary>
    public class IntersectParameter
    {
        public BuiltInCategory BuiltInCategory { get; set; }
        public ComponentType TypeId { get; set; }
        public Type Type { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public IntersectParameter()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="revitType">构件类型</param>
        /// <param name="builtInCategory">构件分类</param>
        /// <param name="racType">族类型</param>
        public IntersectParameter(Type revitType, BuiltInCategory builtInCategory = BuiltInCategory.INVALID, ComponentType racType = ComponentType.Null)
        {
            // Passing only a type, as in new IntersectParameter(typeof(Wall)), leaves
            // BuiltInCategory at INVALID and TypeId at Null.
            Type = revitType;
            BuiltInCategory = builtInCategory;
            TypeId = racType;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="builtInCategory">构件分类</param>
        /// <param name="revitType">构件类型</param>
        /// <param name="racType">族类型</param>
        public IntersectParameter(BuiltInCategory builtInCategory, Type revitType = null, ComponentType racType = ComponentType.Null)
        {
            // With this overload Type stays null unless given, so code reading Type has to allow
            // for null.
            BuiltInCategory = builtInCategory;
            Type = revitType;
            TypeId = racType;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="racType">族类型</param>
        /// <param name="revitType">构件类型</param>
        /// <param name="builtInCategory">构件分类</param>
        public IntersectParameter(ComponentType racType, Type revitType = null, BuiltInCategory builtInCategory = BuiltInCategory.INVALID)
        {
            Type = revitType;
            BuiltInCategory = builtInCategory;
            TypeId = racType;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="racType">族类型</param>
        /// <param name="builtInCategory">构件分类</param>
        /// <param name="revitType">构件类型</param>
        public IntersectParameter(ComponentType racType, BuiltInCategory builtInCategory, Type revitType = null)
        {
            // Unlike the previous overload, both the component type and the category are required
            // here, and only the Revit type is optional.
            Type = revitType;
            BuiltInCategory = builtInCategory;
            TypeId = racType;
        }
    }
}
