/*
 * The definition-side method item, reporting Mode.De and adding a friend flag and three conversion
 * strings. Like the base fields, these strings are length-checked when read. Equality first needs
 * the other object to be a MethodItemDe. It then needs the base's four text fields and all three
 * conversions to match, while IsFromFriend stays out. GetHashCode continues the base hash with the
 * same 397 step over the three conversions.
 */
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Framework.Utils;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem
{
    public class MethodItemDe:MethodItemBase
    {
        #region 字段

        private bool _isFromFriend;
        private string _codeConversions;
        private string _assignedConversion;
        private string _translatedConversions;

        #endregion

        #region 属性

        public override Mode Mode
        {
            get { return Mode.De; }
        }

        public bool IsFromFriend
        {
            get { return _isFromFriend; }
            set { _isFromFriend = value; }
        }

        public string CodeConversions
        {
            get { return Guard.CheckMaxLength(_codeConversions, 255, "CodeConversions"); }
            set { _codeConversions = value; }
        }

        public string AssignedConversion
        {
            get { return Guard.CheckMaxLength(_assignedConversion, 255, "AssignedConversion"); }
            set { _assignedConversion = value; }
        }

        public string TranslatedConversions
        {
            get { return Guard.CheckMaxLength(_translatedConversions, 255, "TranslatedConversions"); }
            set { _translatedConversions = value; }
        }

        #endregion

        #region 函数

        public override bool Equals(object obj)
        {
            if(ReferenceEquals(this,obj)) return true;
            var target=obj as MethodItemDe;
            // An object that is only a base-typed item, or another subclass, gives false here even
            // when the base fields match.
            if(target==null) return false;
            var result = base.Equals(target) &&
            CodeConversions == target.CodeConversions &&
            AssignedConversion == target.AssignedConversion &&
            TranslatedConversions == target.TranslatedConversions;
            return result;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starting from the base hash keeps the rule that equal items hash equal, since
                // Equals also requires base equality.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ (CodeConversions != null ? CodeConversions.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (AssignedConversion != null ? AssignedConversion.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TranslatedConversions != null ? TranslatedConversions.GetHashCode() : 0);
                return hashCode;
            }
        }
        #endregion
    }
}
