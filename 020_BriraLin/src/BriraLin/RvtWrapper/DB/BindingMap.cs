/*
 * Exposes a native binding map to wrapper callers. Each method converts its wrapper definition,
 * binding or parameter group to native values through Convert.getRevitObject, forwards them to the
 * native map and returns the native result unchanged. RevitBindingMap is re-read from the
 * inherited native object on every call.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class BindingMap : BriraLin.RvtWrapper.DB.APIObject, BriraLin.RvtWrapper.Core.DB.IBindingMap
    {
        /// <summary>
        /// 获取RevitBindingMap
        /// </summary>
        public Autodesk.Revit.DB.BindingMap RevitBindingMap
        {
            get
            {
                // Yields null when the stored native object is not a BindingMap.
                return this.RvtAPIObject as Autodesk.Revit.DB.BindingMap;
            }
        }

        #region Public Functions
        /// <summary>
        /// 重新插入
        /// </summary>
        public bool ReInsert(BriraLin.RvtWrapper.Core.DB.IDefinition definition, BriraLin.RvtWrapper.Core.DB.IBinding binding, BriraLin.RvtWrapper.Core.DB.BuiltInParameterGroup group)
        {
            // Definition and binding are converted with as, so a result of another type reaches
            // the native call as null.
            var rDef = BriraLin.RvtWrapper.Convert.getRevitObject(definition) as Autodesk.Revit.DB.Definition;
            var rBinding= BriraLin.RvtWrapper.Convert.getRevitObject(binding) as Autodesk.Revit.DB.Binding;
            // The group is unboxed with a direct cast, so a conversion result that is not a native
            // BuiltInParameterGroup throws InvalidCastException here.
            var rGroup = (Autodesk.Revit.DB.BuiltInParameterGroup)BriraLin.RvtWrapper.Convert.getRevitObject(group);
            return this.RevitBindingMap.ReInsert(rDef, rBinding, rGroup);
        }
        /// <summary>
        /// 插入
        /// </summary>
        public bool Insert(BriraLin.RvtWrapper.Core.DB.IDefinition definition, BriraLin.RvtWrapper.Core.DB.IBinding binding, BriraLin.RvtWrapper.Core.DB.BuiltInParameterGroup group)
        {
            // Same three conversions as ReInsert; only the native method called differs.
            var rDef = BriraLin.RvtWrapper.Convert.getRevitObject(definition) as Autodesk.Revit.DB.Definition;
            var rBinding = BriraLin.RvtWrapper.Convert.getRevitObject(binding) as Autodesk.Revit.DB.Binding;
            var rGroup = (Autodesk.Revit.DB.BuiltInParameterGroup)BriraLin.RvtWrapper.Convert.getRevitObject(group);
            return this.RevitBindingMap.Insert(rDef, rBinding, rGroup);
        }
        /// <summary>
        /// 是否包含定义
        /// </summary>
        public bool Contains(BriraLin.RvtWrapper.Core.DB.IDefinition definition)
        {
            var coreObj = BriraLin.RvtWrapper.Convert.getRevitObject(definition) as Autodesk.Revit.DB.Definition;
            // Only the definition is converted; no binding or group is involved.
            return this.RevitBindingMap.Contains(coreObj);
        }

        #endregion
    }
}
