using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// The elements of a document by class.
    /// </summary>
    public static class DocumentCollectorExtensions
    {
        public static IList<T> FilteredElementCollector<T>(this Document document) where T : Element
        {
            return new Autodesk.Revit.DB.FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>().ToList();
        }
    }

    /// <summary>
    /// Which groups hand their families over to the model.
    /// </summary>
    public static class FamilyTransfer
    {
        /// <summary>
        /// A model group with family instances among its members: those families are components
        /// only once they stand in the model on their own.
        /// </summary>
        public static bool ISFamilyTransfer(Group group)
        {
            return group.Category != null && group.Category.Id.IntegerValue == (int)BuiltInCategory.OST_IOSModelGroups
                && group.GetMemberIds().Any(id => group.Document.GetElement(id) is FamilyInstance);
        }
    }

    /// <summary>
    /// The host's transfer of a group's members into the model.
    /// </summary>
    public static class Revit_2014_TransForm_H
    {
        /// <summary>
        /// Ungroups the group, so its members stand in the model on their own (in one transaction);
        /// true when it failed (the transaction is rolled back).
        /// </summary>
        public static bool transform_group(Document document, Group group)
        {
            using (var transaction = new Transaction(document, "族转移"))
            {
                transaction.Start();
                try
                {
                    group.UngroupMembers();
                    transaction.Commit();
                    return false;
                }
                catch (Exception)
                {
                    transaction.RollBack();
                    return true;
                }
            }
        }
    }
}
