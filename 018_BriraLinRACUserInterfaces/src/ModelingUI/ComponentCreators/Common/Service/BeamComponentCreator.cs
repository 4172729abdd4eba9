using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Structure;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service
{
    /// <summary>
    /// Makes a beam-like component (lintel, sill): a structural framing instance of the type named
    /// so (made from the model's beam family with the size's b and h when the model lacks it) under
    /// the curve, on the level, and the component of the project that stands for it, a child of
    /// its parent, named by the define name on the parent's layer. The caller opens the
    /// transaction.
    /// </summary>
    public static class BeamComponentCreator
    {
        public static ModelInstance Create(IDocument document, ICurve topCurve, IFamilySymbol baseSymbol, string typeName, double widthMm, double heightMm,
            ILevel level, ModelInstance parent, ComponentType type, string defineName, string material,
            IModelComponentManager components, ICreationApplication creation, IFeetUtils feet)
        {
            IFamilySymbol symbol = creation.NewCollector(document).OfCategory(BuiltInCategory.OST_StructuralFraming)
                .WhereElementIsElementType().ToElements().OfType<IFamilySymbol>().FirstOrDefault(s => s.Name == typeName);
            if (symbol == null)
            {
                symbol = baseSymbol.Duplicate(typeName) as IFamilySymbol;
                if (symbol == null)
                {
                    return null;
                }
                SetLength(symbol, "b", widthMm, feet);
                SetLength(symbol, "h", heightMm, feet);
            }
            if (!symbol.IsActive)
            {
                symbol.Activate();
            }
            IFamilyInstance beam = document.Create.NewFamilyInstance(topCurve, symbol, level, StructuralType.Beam);
            if (components == null)
            {
                return new ModelInstance { Instance = beam, RvtId = beam.UniqueId };
            }
            Guid layerId = parent == null || parent.ComponentDef == null ? Guid.Empty : parent.ComponentDef.LayerId;
            ModelDefine define = components.GetComponentDefine(layerId, defineName);
            if (define == null || define.TypeId != type)
            {
                define = components.CreateComponentDefine(defineName, layerId, type, material ?? string.Empty);
                components.AddComponentDefine(define);
            }
            ModelInstance component = components.CreateComponentInstance(beam.UniqueId, define);
            component.Instance = beam;
            component.Name = defineName;
            component.ChildrenIds = new List<Guid>();
            if (parent != null)
            {
                component.SetParent(parent);
                if (parent.ChildrenIds == null)
                {
                    parent.ChildrenIds = new List<Guid>();
                }
                parent.AddChild(component);
            }
            components.AddComponentInstance(component);
            return component;
        }

        private static void SetLength(IElement element, string name, double mm, IFeetUtils feet)
        {
            IParameter parameter = element.LookupParameter(name);
            if (parameter != null && mm > 0)
            {
                parameter.Set(feet == null ? mm / 304.8 : feet.MmTo(mm));
            }
        }

        /// <summary>
        /// The size part of a type name: width x height in mm.
        /// </summary>
        public static string Size(double widthMm, double heightMm)
        {
            return Math.Round(widthMm).ToString(CultureInfo.InvariantCulture) + "x" + Math.Round(heightMm).ToString(CultureInfo.InvariantCulture);
        }
    }
}
