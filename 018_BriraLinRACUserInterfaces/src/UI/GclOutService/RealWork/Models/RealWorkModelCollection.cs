/*
 * Groups RealWorkModel rows and method items under shared descriptive fields for one work entry.
 * Equality and hashing use only GroupNumber, so collections with equal group numbers match as set
 * members or dictionary keys even when every other field differs.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;
using WCF = System.Windows.Forms;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models
{
    public class RealWorkModelCollection
    {
        public string ComponentName { get; set; }
        public string Code { get; set; }
        public string WorkName { get; set; }
        public string WorkExpression { get; set; }
        public string Unit { get; set; }
        public string Convesion { get; set; }
        public string GroupNumber { get; set; }
        public ComponentType ComponentType { get; set; }
        public List<MethodItemBase> RealWorkMethods { get; set; }
        public List<RealWorkModel> RealWorkModels { get; set; }

        public override bool Equals(object obj)
        {
            // A null argument fails the `is` test and returns false; subclass instances pass.
            if (!(obj is RealWorkModelCollection))
            {
                return false;
            }
            var modelCollection = obj as RealWorkModelCollection;
            // Two null GroupNumbers compare equal, so all collections without a group number match
            // each other.
            if (this.GroupNumber == modelCollection.GroupNumber)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Null maps to 0, which stays consistent with Equals treating null group numbers as
            // equal.
            return this.GroupNumber == null ? 0 : this.GroupNumber.GetHashCode();
        }
    }
}
