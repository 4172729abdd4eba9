using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
    /// <summary>
    /// The kinds of component the model-improve commands tell apart.
    /// </summary>
    public enum RacComponentCategory
    {
        Other,
        Column,
        InstanceStructuralBeam,
        Wall,
        Floor
    }

    /// <summary>
    /// The component types of the product, with the kind each is and the Revit element class its
    /// elements are of.
    /// </summary>
    public static class ComponentTypes
    {
        /// <summary>
        /// Every component type once (the enum's other spellings left out).
        /// </summary>
        public static IEnumerable<ComponentType> Enums
        {
            get { return Enum.GetValues(typeof(ComponentType)).Cast<ComponentType>().Where(t => t != ComponentType.Null).Distinct(); }
        }

        extension(ComponentType type)
        {
            public RacComponentCategory Category
            {
                get
                {
                    switch (type)
                    {
                        case ComponentType.Zhu:
                        case ComponentType.GouZaoZhu:
                        case ComponentType.NiuTuiZhu:
                            return RacComponentCategory.Column;
                        case ComponentType.Liang:
                        case ComponentType.AnLiang:
                        case ComponentType.QuanLiang:
                        case ComponentType.GuoLiang:
                        case ComponentType.YuZhiGuoLiang:
                            return RacComponentCategory.InstanceStructuralBeam;
                        case ComponentType.Qiang:
                        case ComponentType.RenFangQiang:
                            return RacComponentCategory.Wall;
                        case ComponentType.Ban:
                        case ComponentType.YuZhiBan:
                            return RacComponentCategory.Floor;
                        default:
                            return RacComponentCategory.Other;
                    }
                }
            }

            /// <summary>
            /// The Revit class of the type's elements: walls and floors are host objects of their
            /// own class, the rest are family instances.
            /// </summary>
            public Type Key
            {
                get
                {
                    switch (type.Category)
                    {
                        case RacComponentCategory.Wall:
                            return typeof(Wall);
                        case RacComponentCategory.Floor:
                            return typeof(Floor);
                        default:
                            return typeof(FamilyInstance);
                    }
                }
            }
        }
    }
}
