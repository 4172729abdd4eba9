/*
 * Gives the family rename tree its own node type; it adds no members to CheckableTreeNode.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels
{
    public class FamilyTreeNode : CheckableTreeNode
    {
    }
}
