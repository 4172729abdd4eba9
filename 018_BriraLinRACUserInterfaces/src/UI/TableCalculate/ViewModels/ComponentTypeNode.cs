/*
 * Builds the fixed set of component-type tree nodes and turns a chosen node into a concrete
 * component node. GenerateComponentTypeNodes makes one node per hard-coded id, each with a fresh
 * Guid, the type looked up by that id, and its English caption. Create maps the node's type id to
 * a class name through GetComponentName and builds that class by reflection. The id array and the
 * switch must list the same ids, or a node can be offered that Create cannot build.
 */
#region Using directives

using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelComponent.Reinforcements;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels
{
  public class ComponentTypeNode : SelectableTreeNode
  {
    public ComponentType ComponentType { get; set; }
    public string ComponentTypeName { get; set; }

    /// <summary>
    /// Returns a new list on each call, so the Guids differ between calls and nodes cannot be
    /// matched across two generated lists by Id.
    /// </summary>
    public static IList<ComponentTypeNode> GenerateComponentTypeNodes()
    {
      IList<ComponentTypeNode> retList = new List<ComponentTypeNode>();

      // Order here is the order of the returned list; each id needs a case in GetComponentName.
      int[] componentTypeIds = new int[] { 14, 102, 103, 104, 105, 106, 107,
                                                   108, 109, 110, 111, 112, 113, 114, 115, 116, 117,
                                                   118, 119, 120, 121, 122, 123, 124, 126, 132, 133,
                                                   141, 142, 144, 145, 149, 150, 151, 152, 153, 156,
                                                   157, 167, 168, 169, 170, 171, 172, 512, 513, 514,
                                                   515, 524, 525, 533, 535, 536, 537, 550 };

      foreach (int item in componentTypeIds)
      {
        // The id is looked up twice, once for the type and once for its caption.
        retList.Add(new ComponentTypeNode { Id = Guid.NewGuid(), ComponentType = ComponentType.FindById(item), ComponentTypeName = ComponentType.FindById(item).CaptionEng });
      }      

      return retList;
    }


    /// <summary>
    /// The chosen class must have a constructor taking the layer id, the isNew flag and the units
    /// info, in that order, or CreateInstance cannot match it.
    /// </summary>
    public ComponentNodes.ComponentNode Create(Guid layerId, bool isNew = false)
    {
      // Type.GetType with a namespace-qualified name and no assembly name searches only the
      // calling assembly and the core library, so the class must live in this assembly. For id 141
      // this resolves the ComponentNodes class named Beam.
      return Activator.CreateInstance(Type.GetType("BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes." + GetComponentName(this)), new object[] { layerId, isNew, ((IUnitsController)this).UnitsInfo }) as ComponentNode;
    }

    /// <summary>
    /// The returned string is the short class name inside the ComponentNodes namespace, not a
    /// display caption.
    /// </summary>
    private string GetComponentName(ComponentTypeNode c)
    {
      switch (c.ComponentType.Id)
      {
        case 14: return "Concrete";
        case 102: return "ConcreteFormwork";
        case 103: return "ConcreteReinforcement";
        case 104: return "CastInPlace";
        case 105: return "PrecastConcrete";
        case 106: return "PrecastConcreteFormwork";
        case 107: return "PrecastConcreteReinforcement";
        case 108: return "ConcretePreStressing";
        case 109: return "Master";
        case 110: return "Secondary";
        case 111: return "PreInsulation";
        case 112: return "HeatInsulation";
        case 113: return "ExtWallsIncloud";
        case 114: return "FloorSlab";
        case 115: return "Wall";
        case 116: return "InternalWall";
        case 117: return "GroundSlab";
        case 118: return "Decking";
        case 119: return "Masonry";
        case 120: return "Astylar";
        case 121: return "Strip";
        case 122: return "InsulationMat";
        case 123: return "Covering";
        case 124: return "InsulationCovering";
        case 126: return "IndependentColuumns";
        case 132: return "AccessibilityCovering";
        case 133: return "HeatInsulationCovering";
        case 141: return "Beam";
        case 142: return "ReinforcedConcreteBeam";
        case 144: return "LintelBeam";
        case 145: return "TransomBeams";
        case 149: return "Column";
        case 150: return "RC_Column";
        case 151: return "Truss";
        case 152: return "Girder";
        case 153: return "HybridColumns";
        case 156: return "ConstructionJoint";
        case 157: return "Expansion";
        case 167: return "SteelStructures";
        case 168: return "SteelBeam";
        case 169: return "SteelColumn";
        case 170: return "BeamConnection";
        case 171: return "ColumnConnection";
        case 172: return "PostInstall";
        case 512: return "PlumbingFacilities";
        case 513: return "Water";
        case 514: return "WaterPipe";
        case 515: return "WaterFittings";
        case 524: return "Sewers";
        case 525: return "HeatingAndCooling";
        case 533: return "HeatSupply";
        case 535: return "HeatPipe";
        case 536: return "HeatInsulationHeatPipe";
        case 537: return "Fittings";
        case 550: return "Coating";
        // Ids with no case give an empty name, so Create then looks up the bare namespace prefix
        // as a type name.
        default: return "";
      }
    }

  }
}
