/*
 * Holds the fixed Chinese messages the activation request form shows when a field fails a check,
 * one constant per field rule, named as field_rule. Each text states its own limits, so a changed
 * limit needs its message changed by hand.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    /// <summary>
    /// The tips of the activation request form's checks.
    /// </summary>
    internal static class ApplyActivateLang
    {
        public const string username_CanNotBeEmptyTip = "请输入用户名";
        public const string password_CanNotBeEmptyTip = "请输入密码";
        /// <summary>
        /// The text names a range of 6 to 15 characters, counted inclusive at both ends.
        /// </summary>
        public const string password_OutTip = "密码长度为 6 到 15 位";
        public const string rePassword_UnMatchTip = "两次输入的密码不一致";
        public const string name_EmptyTip = "请输入账户名";
        public const string name_LengthTip = "账户名长度为 3 到 50 个字符";
        public const string name_OnlySupportWordAndLetterTip = "账户名只能由汉字、字母和数字组成";
        public const string account_EmptyTip = "请输入账户";
        public const string account_OnlySupportAllNumberTip = "账户只能由数字组成";
        public const string account_LengthOutOfRangeTip = "账户长度不能超过 50 位";
        public const string contract_EmptyTip = "请输入联系人";
        public const string contract_OnlySupportWordAndLetterTip = "联系人只能由汉字和字母组成";
        public const string contract_LengthTip = "联系人长度为 2 到 6 个字符";
        /// <summary>
        /// Paired with account_Name_Cannot_Be_Same_As_User: both state the one rule that contact
        /// and salesperson differ, each from its own field's side.
        /// </summary>
        public const string contract_CannotBeSameTip = "联系人不能与销售人员相同";
        public const string email_CanNotBeEmpyTip = "请输入电子邮箱";
        public const string email_InputTip = "请输入有效的电子邮箱";
        public const string email_LengthTip = "电子邮箱不能超过 255 个字符";
        public const string phone_CanNotBeEmptyTip = "请输入手机号码";
        public const string phone_LengthTip = "手机号码为 11 位";
        public const string phone_InputTip = "请输入有效的手机号码";
        public const string areaCode_CanntBeEmptyTip = "请输入区号";
        /// <summary>
        /// The stated rule reads as a leading 0 plus 3 to 5 digits in all, so "010" fits it and
        /// "10" does not.
        /// </summary>
        public const string areaCode_InputTip = "区号以 0 开头，共 3 到 5 位数字";
        public const string hotLine_CanNotBeEmptyTip = "请输入固定电话";
        public const string hotLine_FormatCorrectTip = "固定电话为 5 到 11 位数字";
        public const string subHotLine_FormatInvalidTip = "分机号为 2 到 7 位数字";
        public const string department_Tip = "请输入所在部门";
        public const string appointment_Tip = "请输入职务";
        /// <summary>
        /// A shared limit message for fields that have no length tip of their own.
        /// </summary>
        public const string commom_LengthLimitMax255Tip = "不能超过 255 个字符";
        public const string qq_IsRequired = "请输入 QQ 号码";
        public const string qq_LengthInvalid = "QQ 号码不能超过 12 位";
        public const string qq_FormatInvalid = "QQ 号码只能由数字组成";
        public const string account_Name_IsRequired = "请输入销售人员";
        public const string account_Name_NameLengthInvalid = "销售人员不能超过 20 个字符";
        public const string account_Name_Format_Invalid = "销售人员只能由汉字和字母组成";
        public const string account_Name_Cannot_Be_Same_As_User = "销售人员不能与联系人相同";
        public const string applyDescription_Invalid = "申请说明不能超过 1000 个字符";
    }
}
