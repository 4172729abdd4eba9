/*
 * Backs the activation request form of a WPF wizard. Each input property checks its value in its
 * setter and stores a localized message in a paired Tips property, where an empty tip means the
 * value is valid. Every Tips setter also raises IsNextable, which recomputes readiness from those
 * tips, from the dropdown selections and from whichever of the login or register branches is
 * chosen. The constructor picks the branch from existing client login info, fills the industry,
 * professional, province and city lists from an XML config file, and creates the two commands.
 * NextCommand sends the login or register data plus the request info to the client manager, then
 * raises NextEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.Core;
using BriraLinInfo = BriraLin.RAC.Core.BriraLinInfo;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews;
using BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules;
using System.Text.RegularExpressions;
using BriraLin.Framework.Utils;
using System.Windows;
using BriraLin.RAC.ExtensionService.Core.Exceptions;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using BriraLin.RAC.UserInterfaces.UI.Activate.Cancel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels
{
    /// <summary>
    /// 激活申请单 vm
    /// </summary>
    internal class ActivateRequestViewModel : NotificationObject, ICancelActivate
    {
        #region events

        /// <summary>
        /// 上一步 事件
        /// </summary>
        public event Action PreviousEvent;

        /// <summary>
        /// 下一步 事件
        /// </summary>
        public event Action NextEvent;

        #endregion

        #region CopyRight

        public string CopyRightBy
        {
            get
            {
                return BriraLinInfo.BriraLinInfos.Copyright.PartnerName;
            }
        }

        public string RetrievePasswordUri
        {
            get
            {
                return string.Format(BriraLinInfo.BriraLinInfos.Copyright.RetrievePasswordUri, ClientManager.GetClientManager().SerialNumber);
            }
        }

        #endregion

        #region command handler

        /// <summary>
        /// 取消之后触发
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// 申请单->激活->准备
        /// </summary>
        public ImageSource ActivateRequestUp
        {
            get
            {
                // The wizard step images come from UISetting, and nothing in this class changes
                // them.
                return UISetting.ActivateRequestUp;
            }
        }

        /// <summary>
        /// 激活->准备
        /// </summary>
        public ImageSource ActivateDown
        {
            get
            {
                return UISetting.ActivateDown;
            }
        }


        #endregion

        #region property

        //request winFrom
        private string requestTitle = default(string);
        /// <summary>
        /// 申请单 标题
        /// </summary>
        public string RequestTitle
        {
            set
            {
                requestTitle = value;
                RaisePropertyChanged("RequestTitle");
            }

            get
            {
                return requestTitle;
            }
        }

        //激活中状态
        private string activatingStatus = default(string);
        /// <summary>
        /// 激活中状态
        /// </summary>
        public string ActivatingStatus
        {
            set
            {
                activatingStatus = value;
                RaisePropertyChanged("ActivatingStatus");
            }

            get
            {
                return activatingStatus;
            }
        }


        //是否可用
        private bool isEnable = default(bool);
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnable
        {
            set
            {
                isEnable = value;
                RaisePropertyChanged("IsEnable");
            }

            get
            {
                return isEnable;
            }
        }


        //提交申请单时是否选中登录
        private bool isLoginChecked = default(bool);
        /// <summary>
        /// 提交申请单时是否选中登录
        /// </summary>
        public bool IsLoginChecked
        {
            set
            {
                isLoginChecked = value;
                // IsNextable is raised too, because this flag decides which credential tips it
                // checks.
                base.RaisePropertyChanged("IsLoginChecked", "IsNextable");
            }

            get
            {
                return isLoginChecked;
            }
        }

        //用户名
        private string userId = default(string);
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserId
        {
            set
            {

                // Validation runs in the helper so that the tip is recomputed on every assignment,
                // including the one the constructor makes from stored login info.
                UserIdValueSet(value);
            }

            get
            {
                return userId;
            }
        }

        /// <summary>
        /// Only emptiness is checked. The tip is set before the field is stored, which is harmless
        /// because IsNextable reads only the tips and never the values.
        /// </summary>
        private void UserIdValueSet(string vaule)
        {

            if (string.IsNullOrEmpty(vaule))
            {
                UserIdTips = ApplyActivateLang.username_CanNotBeEmptyTip;
            }
            else
            {
                UserIdTips = string.Empty;
            }

            userId = vaule;
            RaisePropertyChanged("UserId");
        }

        //用户名tip
        private string userIdTips = default(string);
        /// <summary>
        /// 用户名tips
        /// </summary>
        public string UserIdTips
        {
            set
            {
                userIdTips = value;
                // Every tip setter raises IsNextable as well, so the readiness flag is
                // re-evaluated whenever any field's validation result changes.
                base.RaisePropertyChanged("UserIdTips", "IsNextable");
            }

            get
            {
                return userIdTips;
            }
        }


        //密码
        private string password = default(string);
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            set
            {
                // Password reaches this setter through the handler added in SetDataBindingEvent,
                // so the tip follows the password box as the user types.
                PasswordValuseSet(value);
            }

            get
            {
                return password;
            }
        }

        private void PasswordValuseSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                PasswordTips = ApplyActivateLang.password_CanNotBeEmptyTip;
            }
            else
            {
                PasswordTips = string.Empty;
            }

            password = value;
            RaisePropertyChanged("Password");
        }

        //密码tip
        private string passwordTips = default(string);
        /// <summary>
        /// 密码tips
        /// </summary>
        public string PasswordTips
        {
            set
            {
                passwordTips = value;
                base.RaisePropertyChanged("PasswordTips", "IsNextable");
            }

            get
            {
                return passwordTips;
            }
        }

        //请先注册 选中
        private bool isRegisterChecked = default(bool);
        /// <summary>
        /// 请先注册
        /// </summary>
        public bool IsRegisterChecked
        {
            set
            {
                isRegisterChecked = value;

                // Raising IsNextable here matters because the register tips are checked only when
                // login is not chosen.
                base.RaisePropertyChanged("IsRegisterChecked", "IsNextable");
            }

            get
            {
                return isRegisterChecked;
            }
        }

        //userId可用
        private bool isRegisterEnable = default(bool);
        /// <summary>
        /// userId 可用
        /// </summary>
        public bool IsRegisterEnable
        {
            set
            {
                isRegisterEnable = value;
                RaisePropertyChanged("IsRegisterEnable");
            }

            get
            {
                return isRegisterEnable;
            }
        }


        //账户类型
        private List<string> accountTypes = default(List<string>);
        /// <summary>
        /// 账户类型
        /// </summary>
        public List<string> AccountTypes
        {
            set
            {
                accountTypes = value;
                RaisePropertyChanged("AccountTypes");
            }

            get
            {
                return accountTypes;
            }
        }

        //账户类型
        private string accountType = default(string);
        /// <summary>
        /// 账户类型
        /// </summary>
        public string AccountType
        {
            set
            {
                accountType = value;
                // accountType is assigned before re-validation so that RegisterNameValueSet sees
                // the new type. The rules for RegisterName differ by type, so an already typed
                // name is checked again and its tip may change. For example, "12345" is valid in
                // the non-personal branch but fails the personal name pattern because it starts
                // with a digit.
                if (string.Equals(value, "个人客户") || string.Equals(value, "团队客户"))
                {
                    if (!string.IsNullOrEmpty(RegisterName))
                    {
                        RegisterNameValueSet(RegisterName);
                    }
                }
                // Only the two known types change the label; any other value keeps the previous
                // NameInfo text.
                switch (value)
                {
                    case "个人客户":
                        NameInfo = "姓名：";
                        break;
                    case "团队客户":
                        NameInfo = "团队名称：";
                        break;
                    default:
                        break;
                }

                RaisePropertyChanged("AccountType");
            }

            get
            {
                return accountType;
            }
        }

        //团队名称
        private string nameInfo = default(string);
        public string NameInfo
        {
            set
            {
                nameInfo = value;
                RaisePropertyChanged("NameInfo");
            }

            get
            {
                return nameInfo;
            }
        }

        /// <summary>
        /// 抵抗是否总数字组成
        /// </summary>
        private bool IsAllNumberString(string v)
        {
            // The pattern uses *, so an empty string also matches. Every caller tests for
            // emptiness first.
            Regex regex = new Regex("^[0-9]*$");
            return regex.IsMatch(v);
        }

        /// <summary>
        /// 判断值是否由数字，英文，下划线，汉字组成
        /// </summary>
        private bool IsWordOrLetter(string value, int v)
        {
            // The first character may be an underscore, an ASCII letter or a CJK ideograph, and it
            // must be followed by at least v characters drawn from underscore, ASCII letters and
            // digits. The minimum length is therefore v+1, and CJK is accepted only in the first
            // position. With v = 3, "ab_1" matches but "abc" does not, because only two characters
            // follow the first.
            var exp =string.Concat(@"^[_a-zA-Z\u4e00-\u9fa5][_a-zA-Z0-9]{",v,@",}$");
            Regex regex = new Regex(exp);
            return regex.IsMatch(value);
        }                

        //注册对象 账户
        private string registerName = default(string);
        public string RegisterName
        {
            set
            {
                RegisterNameValueSet(value);
            }

            get
            {
                return registerName;
            }
        }

        /// <summary>
        /// The personal type requires 3 to 50 characters that also pass IsWordOrLetter with v = 3.
        /// That pattern needs at least 4 characters, so a 3-character value such as "abc" passes
        /// the length checks but gets the format tip. Every other account type, null included,
        /// takes the else branch, which needs a value of digits only and at most 50 characters.
        /// </summary>
        private void RegisterNameValueSet(string value)
        {
            if (string.Equals(AccountType, "个人客户"))
            {
                if (string.IsNullOrEmpty(value))
                {
                    RegisterNameTips = ApplyActivateLang.name_EmptyTip;
                }
                else if (value.Length < 3)
                {
                    RegisterNameTips = ApplyActivateLang.name_LengthTip;
                }
                else if (value.Length > 50)
                {
                    RegisterNameTips = ApplyActivateLang.name_LengthTip;
                }
                else if (!IsWordOrLetter(value, 3))
                {
                    RegisterNameTips = ApplyActivateLang.name_OnlySupportWordAndLetterTip;
                }
                else
                {
                    RegisterNameTips = string.Empty;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(value))
                {
                    RegisterNameTips = ApplyActivateLang.account_EmptyTip;
                }
                else if (!IsAllNumberString(value))
                {
                    RegisterNameTips = ApplyActivateLang.account_OnlySupportAllNumberTip;
                }
                else if (value.Length > 50)
                {
                    RegisterNameTips = ApplyActivateLang.account_LengthOutOfRangeTip;
                }
                else
                {
                    RegisterNameTips = string.Empty;
                }
            }
            registerName = value;
            RaisePropertyChanged("RegisterName");
        }

        //注册对象 姓名
        private string registerNameTips = default(string);
        public string RegisterNameTips
        {
            set
            {
                registerNameTips = value;
                base.RaisePropertyChanged("RegisterNameTips", "IsNextable");
            }

            get
            {
                return registerNameTips;
            }
        }

        //注册对象 密码
        private string registerPassword = default(string);
        public string RegisterPassword
        {
            set
            {
                RegisterPasswordValueSet(value);
            }

            get
            {
                return registerPassword;
            }
        }

        /// <summary>
        /// The length must be from 6 to 15 inclusive: "12345" gets password_OutTip, while "123456"
        /// and a 15-character value are accepted.
        /// </summary>
        private void RegisterPasswordValueSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                RegisterPasswordTips = ApplyActivateLang.password_CanNotBeEmptyTip;
            }
            else if (value.Length < 6 || value.Length > 15)
            {
                RegisterPasswordTips = ApplyActivateLang.password_OutTip;
            }
            else
            {
                RegisterPasswordTips = string.Empty;
            }
            registerPassword = value;
            RaisePropertyChanged("RegisterPassword");
        }

        //注册对象 密码tip
        private string registerPasswordTips = default(string);
        public string RegisterPasswordTips
        {
            set
            {
                registerPasswordTips = value;
                base.RaisePropertyChanged("RegisterPasswordTips", "IsNextable");
            }

            get
            {
                return registerPasswordTips;
            }
        }

        //注册对象 密码确认
        private string registerRePassword = default(string);
        public string RegisterRePassword
        {
            set
            {
                RePasswordValueSet(value);
            }

            get
            {
                return registerRePassword;
            }
        }

        /// <summary>
        /// The comparison uses RegisterPassword as it is at this moment. The tip is recomputed only
        /// when this setter runs, so a later change to RegisterPassword keeps the tip from the
        /// earlier comparison. A null confirmation compared with a null password counts as a match.
        /// </summary>
        private void RePasswordValueSet(string value)
        {
            if (!string.Equals(value, RegisterPassword))
            {
                RegisterRePasswordTips = ApplyActivateLang.rePassword_UnMatchTip;
            }
            else
            {
                RegisterRePasswordTips = string.Empty;
            }

            registerRePassword = value;
            RaisePropertyChanged("RegisterRePassword");
        }

        //注册对象 密码确认Tip
        private string registerRePasswordTips = default(string);
        public string RegisterRePasswordTips
        {
            set
            {
                registerRePasswordTips = value;
                base.RaisePropertyChanged("RegisterRePasswordTips", "IsNextable");
            }

            get
            {
                return registerRePasswordTips;
            }
        }

        //申请单 联系人
        private string name = default(string);
        /// <summary>
        /// 申请单  联系人
        /// </summary>
        public string Name
        {
            set
            {
                NameValueSet(value);
            }

            get
            {
                return name;
            }
        }

        /// <summary>
        /// The checks run in order, and the first failure sets the tip: required, not all digits, 2
        /// to 6 characters, and different from Salesman. "123" fails as all digits before its
        /// length is looked at, "abcdefg" gets the length tip, and "Li" is accepted if Salesman
        /// differs. The Salesman comparison runs only when Name is set.
        /// </summary>
        private void NameValueSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                NameTips = ApplyActivateLang.contract_EmptyTip;
            }
            else if (IsAllNumberString(value))
            {
                NameTips = ApplyActivateLang.contract_OnlySupportWordAndLetterTip;
            }
            else if (value.Length < 2)
            {
                NameTips = ApplyActivateLang.contract_LengthTip;
            }
            else if (value.Length > 6)
            {
                NameTips = ApplyActivateLang.contract_LengthTip;
            }
            else if (string.Equals(value, this.Salesman))
            {
                NameTips = ApplyActivateLang.contract_CannotBeSameTip;
            }
            else
            {
                NameTips = string.Empty;
            }

            name = value;
            RaisePropertyChanged("Name");
        }

        //联系人 tip
        private string nameTips = default(string);
        /// <summary>
        /// 姓名 tip
        /// </summary>
        public string NameTips
        {
            set
            {
                nameTips = value;
                base.RaisePropertyChanged("NameTips", "IsNextable");
            }

            get
            {
                return nameTips;
            }
        }

        //电子邮箱
        private string email = default(string);
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string Email
        {
            set
            {
                EmailValueSet(value);
            }

            get
            {
                return email;
            }
        }

        /// <summary>
        /// The format is checked before the length, so an overlong address gets the length tip only
        /// if it first matches the pattern.
        /// </summary>
        private void EmailValueSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                EmailTips = ApplyActivateLang.email_CanNotBeEmpyTip;
            }
            else if (!IsAllEmail(value))
            {
                EmailTips = ApplyActivateLang.email_InputTip;
            }
            else if (value.Length > 255)
            {
                EmailTips = ApplyActivateLang.email_LengthTip;
            }
            else
            {
                EmailTips = string.Empty;
            }

            email = value;
            RaisePropertyChanged("Email");
        }

        //电子邮箱 tip
        private string emailTips = default(string);
        /// <summary>
        /// 电子邮箱 tip
        /// </summary>
        public string EmailTips
        {
            set
            {
                emailTips = value;
                base.RaisePropertyChanged("EmailTips", "IsNextable");
            }

            get
            {
                return emailTips;
            }
        }

        /// <summary>
        /// Email 验证
        /// </summary>
        private bool IsAllEmail(string str_Email)
        {
            Regex regex = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,3})\s*$|^\s*$");
            return regex.IsMatch(str_Email);
        }

        //手机
        private string phone = default(string);
        /// <summary>
        /// 手机
        /// </summary>
        public string Phone
        {
            set
            {
                PhoneValueSet(value);
            }

            get
            {
                return phone;
            }
        }

        /// <summary>
        /// The length is checked before the digit test. "1234567890a" has 11 characters, so it
        /// passes the length check and gets phone_InputTip, while "123" gets the length tip.
        /// </summary>
        private void PhoneValueSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                PhoneTips = ApplyActivateLang.phone_CanNotBeEmptyTip;
            }
            else if (value.Length != 11)
            {
                PhoneTips = ApplyActivateLang.phone_LengthTip;
            }
            else if (!IsPhoneNumber(value))
            {
                PhoneTips = ApplyActivateLang.phone_InputTip;
            }
            else
            {
                PhoneTips = string.Empty;
            }

            phone = value;
            RaisePropertyChanged("Phone");
        }

        /// <summary>
        /// 手机
        /// </summary>
        private bool IsPhoneNumber(string value)
        {
            // This test only checks that every character is a digit; the 11-character rule is in
            // PhoneValueSet.
            return System.Text.RegularExpressions.Regex.IsMatch(value, "^[0-9]*$");
        }

        //手机Tips
        private string phoneTips = default(string);
        /// <summary>
        /// 手机Tips
        /// </summary>
        public string PhoneTips
        {
            set
            {
                phoneTips = value;
                base.RaisePropertyChanged("PhoneTips", "IsNextable");
            }

            get
            {
                return phoneTips;
            }
        }

        //区号
        private string areaNumber = default(string);
        /// <summary>
        /// 区号
        /// </summary>
        public string AreaNumber
        {
            set
            {
                AreaNumberValueSet(value);
            }

            get
            {
                return areaNumber;
            }
        }

        /// <summary>
        /// The pattern needs a leading zero plus 2 to 4 more digits, so 3 to 5 characters in all.
        /// "010" and "0755" pass, while "10" and "075512" fail.
        /// </summary>
        private void AreaNumberValueSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                AreaNumberTips = ApplyActivateLang.areaCode_CanntBeEmptyTip;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(value, @"^0\d{2,4}$"))
            {
                AreaNumberTips = ApplyActivateLang.areaCode_InputTip;
            }
            else
            {
                AreaNumberTips = string.Empty;
            }
            areaNumber = value;
            RaisePropertyChanged("AreaNumber");
        }

        //区号Tips
        private string areaNumberTips = default(string);
        /// <summary>
        /// 区号Tips
        /// </summary>
        public string AreaNumberTips
        {
            set
            {
                areaNumberTips = value;
                base.RaisePropertyChanged("AreaNumberTips", "IsNextable");
            }

            get
            {
                return areaNumberTips;
            }
        }

        //专线电话
        private string privatePhone = default(string);
        /// <summary>
        /// 专线电话
        /// </summary>
        public string PrivatePhone
        {
            set
            {
                PrivatePhoneValueSet(value);
            }

            get
            {
                return privatePhone;
            }
        }

        /// <summary>
        /// The pattern allows 5 to 11 digits in all: one digit followed by 4 to 10 more. "1234"
        /// fails and "12345678" passes.
        /// </summary>
        private void PrivatePhoneValueSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                PrivatePhoneTips = ApplyActivateLang.hotLine_CanNotBeEmptyTip;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(value, "^[0-9]\\d{4,10}$"))
            {
                PrivatePhoneTips = ApplyActivateLang.hotLine_FormatCorrectTip;
            }
            else
            {
                PrivatePhoneTips = string.Empty;
            }
            privatePhone = value;
            RaisePropertyChanged("PrivatePhone");
        }

        //专线tips
        private string privatePhoneTips = default(string);
        /// <summary>
        /// 专线tips
        /// </summary>
        public string PrivatePhoneTips
        {
            set
            {
                privatePhoneTips = value;
                base.RaisePropertyChanged("PrivatePhoneTips", "IsNextable");
            }

            get
            {
                return privatePhoneTips;
            }
        }

        //分机
        private string extensionPhone = default(string);
        /// <summary>
        /// 分机
        /// </summary>
        public string ExtensionPhone
        {
            set
            {
                ExtensionPhoneValueSet(value);
            }

            get
            {
                return extensionPhone;
            }
        }

        /// <summary>
        /// The extension is optional, so an empty value clears the tip. A given value must be 2 to
        /// 7 digits: "8" fails and "801" passes.
        /// </summary>
        private void ExtensionPhoneValueSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                ExtensionPhoneTips = string.Empty;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(value, "^[0-9]\\d{1,6}$"))
            {
                ExtensionPhoneTips = ApplyActivateLang.subHotLine_FormatInvalidTip;
            }
            else
            {
                ExtensionPhoneTips = string.Empty;
            }
            extensionPhone = value;
            RaisePropertyChanged("ExtensionPhone");
        }

        //分机tips
        private string extensionPhoneTips = default(string);
        /// <summary>
        /// 分机tips
        /// </summary>
        public string ExtensionPhoneTips
        {
            set
            {
                extensionPhoneTips = value;
                base.RaisePropertyChanged("ExtensionPhoneTips", "IsNextable");
            }

            get
            {
                return extensionPhoneTips;
            }
        }

        /// <summary>
        ///办公电话
        /// </summary>
        public string ConcatePhone()
        {
            // The office phone parts are joined with hyphens, and the extension is added only when
            // one is given. Area "010" and line "12345678" give "010-12345678"; adding extension
            // "801" gives "010-12345678-801". Null parts join as empty text.
            if (string.IsNullOrEmpty(this.ExtensionPhone))
            {
                return this.AreaNumber + "-" + this.PrivatePhone;
            }
            else
            {
                return this.AreaNumber + "-" + this.PrivatePhone + "-" + this.ExtensionPhone;
            }
        }

        //行业
        private List<string> industrys = default(List<string>);
        public List<string> Industrys
        {
            set
            {
                industrys = value;
                RaisePropertyChanged("Industrys");
            }

            get
            {
                return industrys;
            }
        }

        //行业
        private string industry = default(string);
        /// <summary>
        /// 行业
        /// </summary>
        public string Industry
        {
            set
            {
                industry = value;
                // Each change of industry re-evaluates IsNextable, which requires Industry to
                // differ from FlagIndustry.
                base.RaisePropertyChanged("Industry", "IsNextable");
            }

            get
            {
                return industry;
            }
        }

        /// <summary>
        ///缓存行业值
        /// </summary>
        public string FlagIndustry
        {
            // Holds the industry selected at load time. IsNextable requires Industry to differ
            // from it, so the first list entry picked by InitDataFromFile blocks Next until the
            // user chooses a different one.
            get
            {
                return flagIndustry;
            }
            set
            {
                flagIndustry = value;
            }
        }

        private string flagIndustry;
        /// <summary>
        ///缓存专业值
        /// </summary>
        public string FlagProfessional
        {
            // This plays the same role for the professional: IsNextable needs Professional to
            // differ from this load-time value.
            get
            {
                return flagProfessional;
            }
            set
            {
                flagProfessional = value;
            }
        }

        private string flagProfessional;
        /// <summary>
        ///缓存省份值
        /// </summary>
        public string FlagProvince
        {
            // This plays the same role for the province; the value is the first province selected
            // during loading.
            get
            {
                return flagProvince;
            }
            set
            {
                flagProvince = value;
            }
        }

        private string flagProvince;
        /// <summary>
        /// 城市值
        /// </summary>
        public string FlagCity
        {
            // Set to the first city of the first province during loading. Choosing another
            // province moves City to that province's first city, which passes the IsNextable check
            // unless the name happens to equal this flag.
            get
            {
                return flagCity;
            }
            set
            {
                flagCity = value;
            }
        }

        private string flagCity;
        //专业
        private List<string> professionals = default(List<string>);
        /// <summary>
        /// 专业
        /// </summary>
        public List<string> Professionals
        {
            set
            {
                professionals = value;
                RaisePropertyChanged("Professionals");
            }

            get
            {
                return professionals;
            }
        }

        //专业
        private string professional = default(string);
        /// <summary>
        /// 专业
        /// </summary>
        public string Professional
        {
            set
            {
                professional = value;
                // Raising IsNextable lets readiness follow the comparison with FlagProfessional.
                base.RaisePropertyChanged("Professional", "IsNextable");
            }

            get
            {
                return professional;
            }
        }

        //省份
        private List<string> provinces = default(List<string>);
        /// <summary>
        /// 省份
        /// </summary>
        public List<string> Provinces
        {
            set
            {
                provinces = value;
                RaisePropertyChanged("Provinces");

            }

            get
            {
                return provinces;
            }
        }

        //省份
        private string province = default(string);
        /// <summary>
        /// 省份
        /// </summary>
        public string Province
        {
            set
            {
                province = value;
                // A province that is not in the lookup leaves Citys, and so City, unchanged. A
                // known province replaces Citys, whose setter moves City to the first entry.
                if (!string.IsNullOrEmpty(province))
                {
                    if (ProvinceLookupList.ContainsKey(province))
                    {
                        Citys = ProvinceLookupList[province];
                    }
                }
                // IsNextable is raised after Citys has been replaced, so the recomputation sees
                // the new City.
                base.RaisePropertyChanged("Province", "IsNextable");
            }

            get
            {
                return province;
            }
        }

        //城市
        private List<string> citys = default(List<string>);
        /// <summary>
        /// 城市
        /// </summary>
        public List<string> Citys
        {
            set
            {
                citys = value;
                // A null list leaves City untouched, and an empty list clears it to null.
                // Otherwise the first city becomes the selection, so switching province never
                // keeps a city from the old list.
                if (citys != null)
                {
                    this.City = citys.Count > 0 ? citys[0] : null;
                }

                RaisePropertyChanged("Citys");
            }

            get
            {
                return citys;
            }
        }

        //城市
        private string city = default(string);
        /// <summary>
        /// 城市
        /// </summary>
        public string City
        {
            set
            {
                city = value;
                base.RaisePropertyChanged("City", "IsNextable");
            }

            get
            {
                return city;
            }
        }

        //部门
        private string department = default(string);
        /// <summary>
        /// 部门
        /// </summary>
        public string Department
        {
            set
            {
                // The value is required and may be at most 255 characters. A value of 255
                // characters passes, and one of 256 gets the shared length tip.
                if (string.IsNullOrEmpty(value))
                {
                    DepartmentTips = ApplyActivateLang.department_Tip;
                }
                else if (value.Length > 255)
                {
                    DepartmentTips = ApplyActivateLang.commom_LengthLimitMax255Tip;
                }
                else
                {
                    DepartmentTips = string.Empty;
                }
                department = value;
                RaisePropertyChanged("Department");
            }

            get
            {
                return department;
            }
        }

        //部门Tips
        private string departmentTips = default(string);
        public string DepartmentTips
        {
            set
            {
                departmentTips = value;
                base.RaisePropertyChanged("DepartmentTips", "IsNextable");
            }

            get
            {
                return departmentTips;
            }
        }

        //职位
        private string appointment = default(string);
        /// <summary>
        /// 职位
        /// </summary>
        public string Appointment
        {
            set
            {
                AppointmentValueSet(value);
            }

            get
            {
                return appointment;
            }
        }

        private void AppointmentValueSet(string value)
        {
            // The same rules as Department apply: required, and at most 255 characters with the
            // shared length tip.
            if (string.IsNullOrEmpty(value))
            {
                AppointmentTips = ApplyActivateLang.appointment_Tip;
            }
            else if (value.Length > 255)
            {
                AppointmentTips = ApplyActivateLang.commom_LengthLimitMax255Tip;
            }
            else
            {
                AppointmentTips = string.Empty;
            }

            appointment = value;
            RaisePropertyChanged("Appointment");
        }

        //职务Tips
        private string appointmentTips = default(string);
        /// <summary>
        /// 职务Tips
        /// </summary>
        public string AppointmentTips
        {
            set
            {
                appointmentTips = value;
                base.RaisePropertyChanged("AppointmentTips", "IsNextable");
            }

            get
            {
                return appointmentTips;
            }
        }

        //QQ
        private string qq = default(string);
        /// <summary>
        /// QQ
        /// </summary>
        public string QQ
        {
            set
            {
                QQValueSet(value);
            }

            get
            {
                return qq;
            }
        }

        private void QQValueSet(string value)
        {
            // Checks run in order: required, at most 12 characters, then digits only.
            // "1234567890123" gets the length tip before its characters are examined, and "12a"
            // gets the format tip.
            if (string.IsNullOrEmpty(value))
            {
                QQTips = ApplyActivateLang.qq_IsRequired;
            }
            else if (value.Length > 12)
            {
                QQTips = ApplyActivateLang.qq_LengthInvalid;
            }
            else if (!IsAllNumber(value))
            {
                QQTips = ApplyActivateLang.qq_FormatInvalid;
            }
            else
            {
                QQTips = string.Empty;
            }
            qq = value;
            RaisePropertyChanged("QQ");
        }

        /// <summary>
        /// QQ
        /// </summary>
        private bool IsAllNumber(string value)
        {
            // The value must consist of digits only; length is checked before this is called.
            return System.Text.RegularExpressions.Regex.IsMatch(value, "^[0-9]+$");
        }

        //QQTips
        private string qQTips = default(string);
        /// <summary>
        /// QQTips
        /// </summary>
        public string QQTips
        {
            set
            {
                qQTips = value;
                base.RaisePropertyChanged("QQTips", "IsNextable");
            }

            get
            {
                return qQTips;
            }
        }

        //业务员
        private string salesman = default(string);
        public string Salesman
        {
            set
            {
                // The value is required and limited to 20 characters. It is then checked by
                // IsWordOrLetter with v = 2, so it needs at least 3 characters and must start with
                // an underscore, a letter or a CJK ideograph: "ab" fails and "ab1" passes. The
                // last check rejects a value equal to Name, and it runs only when Salesman is set.
                if (string.IsNullOrEmpty(value))
                {
                    SalesmanTips = ApplyActivateLang.account_Name_IsRequired;
                }
                else if (value.Length > 20)
                {
                    SalesmanTips = ApplyActivateLang.account_Name_NameLengthInvalid;
                }
                else if (!IsWordOrLetter(value, 2))
                {
                    SalesmanTips = ApplyActivateLang.account_Name_Format_Invalid;
                }
                else if (string.Equals(value, Name))
                {
                    SalesmanTips = ApplyActivateLang.account_Name_Cannot_Be_Same_As_User;
                }
                else
                {
                    SalesmanTips = string.Empty;
                }
                salesman = value;
                RaisePropertyChanged("Salesman");
            }

            get
            {
                return salesman;
            }
        }

        //业务员Tips
        private string salesmanTips = default(string);
        public string SalesmanTips
        {
            set
            {
                salesmanTips = value;
                base.RaisePropertyChanged("SalesmanTips", "IsNextable");
            }

            get
            {
                return salesmanTips;
            }
        }

        //申请说明
        private string applyDescription = default(string);
        public string ApplyDescription
        {
            set
            {
                // The description is optional; only values over 1000 characters get a tip.
                // IsNextable tests this tip with IsNullOrEmpty, so an untouched description does
                // not block it.
                if (string.IsNullOrEmpty(value))
                {
                    ApplyDescriptionTips = string.Empty;
                }
                else if (value.Length > 1000)
                {
                    ApplyDescriptionTips = ApplyActivateLang.applyDescription_Invalid;
                }
                else
                {
                    ApplyDescriptionTips = string.Empty;
                }
                applyDescription = value;
                RaisePropertyChanged("ApplyDescription");
            }

            get
            {
                return applyDescription;
            }
        }

        //申请说明Tips
        private string applyDescriptionTips = default(string);
        public string ApplyDescriptionTips
        {
            set
            {
                applyDescriptionTips = value;
                base.RaisePropertyChanged("ApplyDescriptionTips", "IsNextable");
            }

            get
            {
                return applyDescriptionTips;
            }
        }

        /// <summary>
        /// 是否 可下一步
        /// </summary>
        public bool IsNextable
        {
            get
            {
                // Tips start as null, and most are compared with string.Empty. A required field
                // that has never been set therefore blocks Next even though it shows no message.
                // Only ApplyDescriptionTips and ExtensionPhoneTips use IsNullOrEmpty and pass when
                // untouched. The four dropdowns must differ from their load-time Flag values. If
                // the config did not load, both sides are null, which counts as equal and also
                // blocks Next.
                var flag = NameTips == string.Empty && EmailTips == string.Empty && PhoneTips == string.Empty &&
                AreaNumberTips == string.Empty && PrivatePhoneTips == string.Empty && DepartmentTips == string.Empty &&
                !string.Equals(Industry, FlagIndustry) && !string.Equals(Professional, FlagProfessional) &&
                !string.Equals(Province, FlagProvince) && !string.Equals(City, FlagCity) &&
                 string.IsNullOrEmpty(ApplyDescriptionTips) &&
                SalesmanTips == string.Empty && string.IsNullOrEmpty(ExtensionPhoneTips) &&
                 AppointmentTips == string.Empty && QQTips == string.Empty;

                if (!flag)
                {
                    return false;
                }
                // Login is tested first, so when both flags are true only the user id and password
                // tips count. When neither flag is set, the common fields alone decide.
                if (IsLoginChecked)
                {
                    flag = UserIdTips == string.Empty && PasswordTips == string.Empty;
                }
                else if (IsRegisterChecked)
                {
                    flag = RegisterNameTips == string.Empty &&
                           RegisterPasswordTips == string.Empty && RegisterRePasswordTips == string.Empty;
                }

                return flag;
            }
        }

        #endregion

        #region create model

        /// <summary>
        /// create client login info
        /// </summary>
        public ClientLoginInfo GetRequestUser()
        {
            // Carries UserId and Password exactly as they are stored; no validation is repeated
            // here.
            return new ClientLoginInfo()
            {
                UserId = this.UserId,
                Password = this.Password
            };
        }

        public ClientRegisterInfo GetRegisterUser()
        {
            // Builds the registration data from the register fields and the publish company value.
            // OnNext sends it together with the request info when the register branch is active.
            return new ClientRegisterInfo()
            {
                Name = RegisterName,
                AccountType = AccountType,
                Password = RegisterPassword,
                PublishCompanyName = PublishCompanyHelper.GetPublishCompanyInfo()
            };
        }

        /// <summary>
        /// create request info 
        /// </summary>
        public ClientRequestInfo CreateRequestInfo()
        {
            // OfficePhone is assembled by ConcatePhone instead of being sent as separate parts.
            // IsFree, VersionInfo and RequestFrom come from settings, the client manager and the
            // publish company helper rather than from user input.
            return new ClientRequestInfo()
            {
                Name = Name,
                Appointment = Appointment,
                Email = Email,
                OfficePhone = this.ConcatePhone(),
                Phone = Phone,
                QQ = QQ,
                Salesman = Salesman,
                ApplyDescription = ApplyDescription,
                Department = Department,
                Industry = Industry,
                Professional = Professional,
                Province = Province,
                City = City,
                IsFree = UISetting.IsTrailFree,
                VersionInfo = ClientManager.GetClientManager().CreateVersionInfo(),
                RequestFrom = PublishCompanyHelper.GetPublishCompanyInfo()
            };
        }

        #endregion

        #region next

        /// <summary>
        /// next method
        /// </summary>
        private void OnNext()
        {
            // This uses the same priority as IsNextable, so login wins when both flags are set.
            // The client manager call is made before NextEvent is raised, and NextEvent fires even
            // when neither branch is chosen.
            if (IsLoginChecked)
            {
                //回调最终的网络请求
                ClientManager.GetClientManager().RequestLogin(GetRequestUser(), CreateRequestInfo());
            }
            else if (IsRegisterChecked)
            {
                //回调最终的网络请求
                ClientManager.GetClientManager().RegisterUser(GetRegisterUser(), CreateRequestInfo());
            }
            if (NextEvent != null)
            {
                this.NextEvent();
            }
        }

        /// <summary>
        /// 上一步 导航 
        /// </summary>
        private void OnPrevious()
        {
            // Only the event is raised. No field is cleared, so going back keeps what was typed.
            if (PreviousEvent != null)
            {
                PreviousEvent();
            }
        }

        /// <summary>
        /// 上一步 command
        /// </summary>
        public ICommand PreviousCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 下一步 command
        /// </summary>
        public ICommand NextCommand
        {
            get;
            private set;
        }


        #endregion

        #region init model/viewmodel data

        //省份与城市
        private Dictionary<string, List<string>> provinceLookupList;

        /// <summary>
        /// 省份与城市的数据源
        /// </summary>
        public Dictionary<string, List<string>> ProvinceLookupList
        {
            get
            {
                // The dictionary is created on first read, so the Province setter can look it up
                // even before InitDataFromFile has filled it.
                if (provinceLookupList == null)
                {
                    provinceLookupList = new Dictionary<string, List<string>>();
                }
                return provinceLookupList;
            }
        }

        public string CallBackMethod;

        /// <summary>
        /// 从 文件中 加载信息 
        /// </summary>
        private void InitDataFromFile()
        {
            // The config path is the two constant folder strings joined together. A null result
            // skips every list and leaves the dropdowns and their Flag values null.
            RequestConfigData data = XmlUtils<RequestConfigData>.ImportFromXml(ConstStringService.ConfigFileFolder + ConstStringService.FtpInfoFolder);

            //行业
            if (data != null)
            {
                Industrys = data.Industrys.IndustryNames;

                // The first entry is selected and copied into FlagIndustry, so IsNextable stays
                // false until the user chooses a different industry. An empty list gives null for
                // both.
                Industry = Industrys.Count > 0 ? Industrys[0] : null;
                FlagIndustry = Industry;

                //专业
                Professionals = data.Professionals.ProfessionalNames;

                // The same pattern applies to professionals: first entry selected and recorded as
                // the flag.
                Professional = Professionals.Count > 0 ? Professionals[0] : null;
                FlagProfessional = Professional;

                //省份 
                foreach (var item in data.Provinces.InnerProvinces)
                {
                    // A province name that appears again replaces the earlier city list instead of
                    // failing on a duplicate key.
                    if (!ProvinceLookupList.ContainsKey(item.Name))
                    {
                        ProvinceLookupList.Add(item.Name, item.Citys);
                    }
                    else
                    {
                        ProvinceLookupList[item.Name] = item.Citys;
                    }
                }
                Provinces = ProvinceLookupList.Keys.ToList();

                Province = Provinces.Count > 0 ? Provinces[0] : null;
                FlagProvince = Province;
                // Setting Province above has already filled Citys and City through its setter. The
                // following lines repeat that lookup and record the resulting city as FlagCity.
                if (!string.IsNullOrEmpty(Province))
                {
                    //城市
                    Citys = ProvinceLookupList.ContainsKey(Province) ? ProvinceLookupList[Province] : null;
                    if (Citys != null)
                    {
                        City = Citys.Count > 0 ? Citys[0] : null;
                        FlagCity = City;
                    }
                }
            }


        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ActivateRequestViewModel()
        {
            // Backing fields are set directly, so these assignments raise no change notifications.
            // The register branch is the default.
            isEnable = true;

            //用户类型是 请先注册
            isRegisterChecked = true;
            isRegisterEnable = true;

            //title
            RequestTitle = string.Format("用户信息-{0}", BriraLinInfo.BriraLinInfos.Copyright.ShortName);

            //如果已有登陆信息
            if (ClientManager.GetClientManager().ClientLoginInfos != null)
            {
                // UserId goes through its setter, so its tip is computed. Password stays null,
                // which leaves PasswordTips null and IsNextable false until a password is entered.
                // isRegisterChecked also stays true here, but login has priority in IsNextable and
                // OnNext.
                UserId = ClientManager.GetClientManager().ClientLoginInfos.UserId;

                //如果登录过了
                IsLoginChecked = true;

                //userId 不可用
                IsRegisterEnable = false;
            }
            else
            {
                // Both flags are set through their setters in this branch, so both raise
                // notifications. isRegisterChecked was already true from the field assignment
                // above.
                IsRegisterChecked = true;
                IsLoginChecked = false;
            }

            //账户类型
            List<string> temp = new List<string>();
            // Only the personal type is offered, so AccountType starts as 个人客户, which also sets
            // NameInfo. RegisterName is still null at this point, so no re-validation happens.
            temp.Add("个人客户");
            AccountTypes = temp;
            AccountType = AccountTypes[0];

            // Loading runs after the branch and account type are decided, and the commands are
            // created last.
            InitDataFromFile();

            //next
            NextCommand = new DelegateCommand(OnNext);

            //上一步
            PreviousCommand = new DelegateCommand(OnPrevious);
        }

        /// <summary>
        /// 密码数据变更 处理事件
        /// </summary>
        public void SetDataBindingEvent(ActivateRequestControl createActivateWindowControl)
        {
            // These handlers copy each change from the three password inputs into the matching
            // setter, so the validation and tips update as the user types. Without them, these
            // three properties keep the values this view model gives them. Each call adds another
            // set of handlers.
            createActivateWindowControl.registerPassword.PasswordChanged += (sender, args) => { RegisterPassword = createActivateWindowControl.registerPassword.Password; };
            createActivateWindowControl.registerRePassword.PasswordChanged += (sender, args) => { RegisterRePassword = createActivateWindowControl.registerRePassword.Password; };
            createActivateWindowControl.password.PasswordChanged += (sender, args) => { Password = createActivateWindowControl.password.Password; };
        }

        #endregion
    }
}
