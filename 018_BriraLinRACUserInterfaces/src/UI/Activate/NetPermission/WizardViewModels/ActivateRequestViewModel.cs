/*
 * A WPF view model for one activation wizard step where the user either signs in with an existing
 * account or fills in a registration or activation-request form. Each form property setter stores
 * its value, runs a matching validator that writes a tip string (empty means valid), and then
 * raises a change notification, so the view shows errors as the user types. IsLogin, IsRegister
 * and IsRequest run the relevant checks again, pass passwords through Security.GetMD5, and call
 * RequestAPI with the form values. IsLoginChecked and IsRegisterChecked hold the current mode.
 * PreviousCommand swaps between the two modes, and NextCommand hands control to the single
 * NextEvent handler. AccountType is shared state that changes how the phone fields are validated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.ExtensionService.Core.Difinition;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViews;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.ExtensionService.Core.Proxy;
using BriraLin.RAC.ExtensionService.Core.Handle;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission;
using BriraLin.RAC.UserInterfaces.UI.Login.Views;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BriraLin.RAC.ExtensionService.Core.Security;
using BriraLin.Framework;
using BriraLin.RAC.ExtensionService.Core;
using System.Windows.Forms;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels
{
    internal class ActivateRequestViewModel : NotificationObject, IMainWindowChanged
    {
        /// <summary>
        /// Holds the one handler NextCommand calls to move the wizard forward. Every branch of that
        /// command calls it without a null check, so a handler must be attached before the command
        /// runs.
        /// </summary>
        private Action nextEvent;
        /// <summary>
        /// These custom accessors keep at most one subscriber. Add overwrites any earlier handler
        /// instead of combining with it, and remove clears the field whichever handler is passed.
        /// </summary>
        public event Action NextEvent
        {
            add { nextEvent = value; }
            remove { nextEvent = null; }
        }
        public string CopyRightBy
        {
            get
            {
                // Read from the shared SysInfo instance on every access; nothing is cached here.
                return Core.SysInfo.Instance.CopyRightBy;
            }
        }
        /// <summary>
        /// Returns a fixed string that the view can bind to for password retrieval. It is not built
        /// from any setting in this class.
        /// </summary>
        public string RetrievePasswordUri
        {
            get
            {
                return "http://www.portal.example/password.aspx";
            }
        }
        /// <summary>
        /// The body is empty, so cancelling this step changes no state in the view model.
        /// </summary>
        public void Cancel() { }
        #region UI Properties 界面上的相关属性

        /// <summary>
        /// 返回激活、申请界面显示信息
        /// </summary>
        public System.Windows.Media.ImageSource ActivateRequestUp
        {
            get
            {
                // Builds a new BitmapImage from the URI string in ActivateWizardViewModel on every
                // read, so each binding evaluation gets its own image instance.
                return new BitmapImage(new Uri(ActivateWizardViewModel.ActivatingUpIcon16x150));
            }
        }


        /// <summary>
        /// 激活信息栏--竖列图标
        /// </summary>
        public System.Windows.Media.ImageSource ActivateDown
        {
            get
            {
                // Works the same way as ActivateRequestUp: a new image is built per read from the
                // shared icon URI.
                return new BitmapImage(new Uri(ActivateWizardViewModel.ActivatingDownIcon16x150));
            }
        }

        /// <summary>
        /// 激活信息栏--标题头
        /// </summary>
        public string RequestTitle
        {
            get
            {
                // Falls back to the login caption when the field is null or empty. Setting null or
                // an empty string therefore brings the default back on the next read.
                if (string.IsNullOrEmpty(_requestTitle))
                    _requestTitle = ActivatePermissionType.Activate_Request_Login_Name;
                return _requestTitle;
            }
            set
            {
                _requestTitle = value;
                this.RaisePropertyChanged<string>(() => this.RequestTitle);
            }
        }

        /// <summary>
        /// 激活信息栏--激活状态
        /// </summary>
        public string ActivatingStatus
        {
            get
            {
                return _activatingStatus;
            }
            set
            {
                _activatingStatus = value;
                RaisePropertyChanged(() => ActivatingStatus);
            }
        }

        public bool IsEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                this._isEnable = value;
                this.RaisePropertyChanged(() => IsEnable);
            }
        }

        public bool IsLoginChecked
        {
            get
            {
                return _isLoginChecked;
            }
            set
            {
                this._isLoginChecked = value;
                // Only true does more than store the value. It clears IsRegisterChecked and then
                // notifies. A false value is stored and returns before any change notification is
                // raised.
                if (_isLoginChecked == false)
                    return;
                // IsRegisterChecked's setter returns early for false, so the two setters do not
                // recurse into each other. Trace: login true, then register false stored, then
                // login notifies.
                IsRegisterChecked = false;
                this.RaisePropertyChanged(() => IsLoginChecked);
            }
        }

        #region 账户登录界面--属性集

        /// <summary>
        /// 账户名字
        /// </summary>
        public string UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
                // Validation runs before the notification, so UserIdTips is already up to date
                // when the view reacts to the UserId change.
                ValidateUserId(_userId);
                RaisePropertyChanged(() => UserId);
            }
        }
        /// <summary>
        /// Reports through UserIdTips instead of returning a value. An empty tip means the value is
        /// present. Null and empty strings both give the AccountIsNull tip, while whitespace counts
        /// as present.
        /// </summary>
        private void ValidateUserId(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                UserIdTips = BCPermissionTips.AccountIsNull;
                return;
            }
            UserIdTips = string.Empty;
        }
        /// <summary>
        /// 账户名字校验提示信息
        /// </summary>
        public string UserIdTips
        {
            get
            {
                return _userIdTips;
            }
            set
            {
                _userIdTips = value;
                RaisePropertyChanged(() => UserIdTips);
            }
        }

        /// <summary>
        /// 密码字符串
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                ValidatePassword(_password);
                RaisePropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// Same pattern as ValidateUserId. Null or empty gives the PassWordIsNull tip, and any
        /// other value clears it.
        /// </summary>
        private void ValidatePassword(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                PasswordTips = BCPermissionTips.PassWordIsNull;
                return;
            }
            PasswordTips = string.Empty;
        }
        /// <summary>
        /// 密码校验提示信息
        /// </summary>
        public string PasswordTips
        {
            get
            {
                return _passwordTips;
            }
            set
            {
                _passwordTips = value;
                RaisePropertyChanged(() => PasswordTips);
            }
        }
        #endregion

        #region 账户注册界面--属性集

        public bool IsRegisterChecked
        {
            get
            {
                return _isRegisterChecked;
            }
            set
            {
                this._isRegisterChecked = value;
                // Mirrors IsLoginChecked. Only true clears the other flag and notifies. Because
                // each flag's true path sets the other to false, at most one of the two is true.
                if (_isRegisterChecked == false)
                {
                    return;
                }
                IsLoginChecked = false;
                this.RaisePropertyChanged(() => IsRegisterChecked);
            }
        }

        /// <summary>
        /// Only the two switch methods set this property, and both set it to false.
        /// </summary>
        public bool IsRegisterEnable
        {
            get
            {
                return _isRegisterEnable;
            }
            set
            {
                this._isRegisterEnable = value;
                RaisePropertyChanged(() => IsRegisterEnable);
            }
        }
        /// <summary>
        /// 账户类型
        /// </summary>
        public List<string> AccountTypes
        {
            get
            {
                // Rebuilds the three-entry default list (user, contact, group) whenever
                // Utilities.IsNullOrEmpty reports the field as missing. Assigning an empty list is
                // therefore replaced on the next read.
                if (BriraLin.Framework.Utilities.IsNullOrEmpty(_accountType))
                {
                    _accountType = new List<string> { 
                    ActivatePermissionType.RequestType_User,
                    ActivatePermissionType.RequestType_Contact,
                    ActivatePermissionType.RequestType_Group
                };
                }
                return _accountType;
            }
            set
            {
                _accountType = value;
                RaisePropertyChanged(() => AccountTypes);
            }
        }
        /// <summary>
        /// 账户类型
        /// </summary>
        public string AccountType
        {
            get
            {
                // Defaults to the user request type. ValidatePhone, ValidatePrivatePhone and
                // ValidateExtensionPhone compare against this value, so by default the mobile
                // number must pass the format check and the landline and extension fields are
                // optional.
                if (string.IsNullOrEmpty(_type))
                {
                    _type = ActivatePermissionType.RequestType_User;
                }
                return _type;
            }
            set
            {
                // Changing the type does not re-run the phone validators. Their tips change only
                // when those fields are edited again or ValidateRegister runs.
                _type = value;
                RaisePropertyChanged(() => AccountType);
            }
        }

        public string NameInfo
        {
            get
            {
                if (string.IsNullOrEmpty(_nameInfo))
                {
                    // Falls back to the user-type caption when unset, like AccountType does.
                    _nameInfo = ActivatePermissionType.RequestPerType_User;
                }
                return _nameInfo;
            }
            set
            {
                _nameInfo = value;
                RaisePropertyChanged(() => NameInfo);
            }
        }

        private bool CheckAccountCanRegister(string userAccount)
        {
            if (RequestAPI.CheckUserAccount(userAccount))
            {
                return true;
            }
            return false;
        }
        private bool CheckUserIsExistByAccount(string userAccount, int type)
        {
            if (RequestAPI.IsExistAccount(userAccount, type))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 当前需要注册的账户名称
        /// </summary>
        public string RegisterName
        {
            get
            {
                return _registerName;
            }
            set
            {
                // Unlike most form setters, this one stores the value without validating.
                // RegisterNameTips is refreshed only by ValidateRegister.
                _registerName = value;
                RaisePropertyChanged(() => RegisterName);
            }
        }
        /// <summary>
        /// Reuses the AccountIsNull tip from the login form. Null or empty is the only failure, and
        /// no format rule is applied.
        /// </summary>
        private void ValidateRegisterName(string registerName)
        {
            if (string.IsNullOrEmpty(registerName))
            {
                RegisterNameTips = BCPermissionTips.AccountIsNull;
                return;
            }
            RegisterNameTips = string.Empty;
        }
        /// <summary>
        /// 账户名称校验提示
        /// </summary>
        public string RegisterNameTips
        {
            get
            {
                return _registerNameTips;
            }
            set
            {
                _registerNameTips = value;
                RaisePropertyChanged(() => RegisterNameTips);
            }
        }
        /// <summary>
        /// 注册账户的密码
        /// </summary>
        public string RegisterPassword
        {
            get
            {
                return _registerPassword;
            }
            set
            {
                _registerPassword = value;
                // Only this field's own tip is refreshed here. RegisterRePasswordTips is not
                // recomputed, so a changed password shows as mismatched only after the
                // confirmation is edited or ValidateRegister runs.
                ValidateRegisterPassword(_registerPassword);
                RaisePropertyChanged(() => RegisterPassword);
            }
        }
        private void ValidateRegisterPassword(string registerPassword)
        {
            if (string.IsNullOrEmpty(registerPassword))
            {
                RegisterPasswordTips = BCPermissionTips.PassWordIsNull;
                return;
            }
            RegisterPasswordTips = string.Empty;
        }
        /// <summary>
        /// 校验提示信息
        /// </summary>
        public string RegisterPasswordTips
        {
            get
            {
                return _registerPasswordTips;
            }
            set
            {
                _registerPasswordTips = value;
                RaisePropertyChanged(() => RegisterPasswordTips);
            }
        }
        /// <summary>
        /// 重复密码
        /// </summary>
        public string RegisterRePassword
        {
            get
            {
                return _registerRePassword;
            }
            set
            {
                _registerRePassword = value;
                ValidateRegisterRePassword(_registerRePassword);
                RaisePropertyChanged(() => RegisterRePassword);
            }
        }
        /// <summary>
        /// string.Equals compares ordinally and treats two nulls as equal. Example: password "abc"
        /// with confirmation "abC" sets the PassWordIsConsistent tip. Both fields unset clears it,
        /// and the empty password is then reported by ValidateRegisterPassword.
        /// </summary>
        private void ValidateRegisterRePassword(string registerRePassword)
        {
            if (string.Equals(registerRePassword, RegisterPassword))
            {
                RegisterRePasswordTips = string.Empty;
                return;
            }
            RegisterRePasswordTips = BCPermissionTips.PassWordIsConsistent;
        }

        public string RegisterRePasswordTips
        {
            get
            {
                return _registerRePasswordTips;
            }
            set
            {
                _registerRePasswordTips = value;
                RaisePropertyChanged(() => RegisterRePasswordTips);
            }
        }
        /// <summary>
        /// 注册用户名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                // The display name is required, but no format check is applied.
                ValidateRegisterUserName(_name);
                RaisePropertyChanged(() => Name);
            }
        }
        private void ValidateRegisterUserName(string registerUserName)
        {
            if (string.IsNullOrEmpty(registerUserName))
            {
                NameTips = BCPermissionTips.AccountUserNameIsNull;
                return;
            }
            NameTips = string.Empty;
        }

        public string NameTips
        {
            get
            {
                return _nameTips;
            }
            set
            {
                _nameTips = value;
                RaisePropertyChanged(() => NameTips);
            }
        }
        /// <summary>
        /// 账户邮箱
        /// </summary>
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                ValidateEmail(_email);
                RaisePropertyChanged(() => Email);
            }
        }
        /// <summary>
        /// The empty check comes first, so a blank field gets the missing-value tip rather than the
        /// format tip. The format test is delegated to ExtensionCommmon.IsValidEmail.
        /// </summary>
        private void ValidateEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                EmailTips = BCPermissionTips.AccountEmailIsNull;
                return;
            }
            if (!ExtensionCommmon.IsValidEmail(email))
            {
                EmailTips = BCPermissionTips.EmailFormatERR;
                return;
            }
            EmailTips = string.Empty;
        }
        /// <summary>
        /// 账户邮箱校验提示信息
        /// </summary>
        public string EmailTips
        {
            get
            {
                return _emailTips;
            }
            set
            {
                _emailTips = value;
                RaisePropertyChanged(() => EmailTips);
            }
        }
        private bool ValidateUserCanLogin(string userAccount, string password)
        {
            if (string.IsNullOrEmpty(userAccount))
            {
                return false;
            }
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
                ValidatePhone(_phone);
                RaisePropertyChanged(() => Phone);
            }
        }
        private void ValidatePhone(string phone)
        {
            if (string.IsNullOrEmpty(phone))
            {
                PhoneTips = BCPermissionTips.AccountPhoneIsNull;
                return;
            }
            // The mobile-format check applies only to the user type, so contact and group accounts
            // accept any non-empty value. AccountType's getter substitutes a default for null, so
            // calling Equals on it cannot hit a null reference.
            if (AccountType.Equals(ActivatePermissionType.RequestType_User) &&
                !IsMobilePhoneNumber(phone))
            {
                PhoneTips = BCPermissionTips.PhoneFormatERR;
                return;
            }
            PhoneTips = string.Empty;
        }
        private bool IsMobilePhoneNumber(string phone)
        {
            return ValidationHelper.IsValidCellPhone(phone);
        }
        /// <summary>
        /// 手机号码校验提示
        /// </summary>
        public string PhoneTips
        {
            get
            {
                return _phoneTips;
            }
            set
            {
                _phoneTips = value;
                RaisePropertyChanged(() => PhoneTips);
            }
        }
        /// <summary>
        /// 座机区号
        /// </summary>
        public string AreaNumber
        {
            get
            {
                return _areaNumber;
            }
            set
            {
                _areaNumber = value;
                ValidateAreaNumber(_areaNumber);
                RaisePropertyChanged(() => AreaNumber);
            }
        }
        /// <summary>
        /// Required for every account type, unlike the landline and extension numbers, which only
        /// non-user types must fill in. Only presence is checked.
        /// </summary>
        private void ValidateAreaNumber(string areaNumber)
        {
            if (string.IsNullOrEmpty(areaNumber))
            {
                AreaNumberTips = BCPermissionTips.AccountAreaNumberIs;
                return;
            }
            AreaNumberTips = string.Empty;
        }
        /// <summary>
        /// 区号校验提示信息
        /// </summary>
        public string AreaNumberTips
        {
            get
            {
                return _areaNumberTips;
            }
            set
            {
                _areaNumberTips = value;
                RaisePropertyChanged(() => AreaNumberTips);
            }
        }
        /// <summary>
        /// 座机号码
        /// </summary>
        public string PrivatePhone
        {
            get
            {
                return _privatePhone;
            }
            set
            {
                _privatePhone = value;
                ValidatePrivatePhone(_privatePhone);
                RaisePropertyChanged(() => PrivatePhone);
            }
        }
        private void ValidatePrivatePhone(string privatePhone)
        {
            // For the user type the landline is optional, and its tip is cleared even when the
            // field is empty. Other types must supply a value, but no format check is applied.
            if (AccountType.Equals(ActivatePermissionType.RequestType_User))
            {
                PrivatePhoneTips = string.Empty;
                return;
            }
            if (string.IsNullOrEmpty(privatePhone))
            {
                PrivatePhoneTips = BCPermissionTips.AccountPrivatePhoneIsNull;
                return;
            }
            PrivatePhoneTips = string.Empty;
        }
        /// <summary>
        /// 座机号码校验
        /// </summary>
        public string PrivatePhoneTips
        {
            get
            {
                return _privatePhoneTips;
            }
            set
            {
                _privatePhoneTips = value;
                RaisePropertyChanged(() => PrivatePhoneTips);
            }
        }
        /// <summary>
        /// 分机号码
        /// </summary>
        public string ExtensionPhone
        {
            get
            {
                return _extensionPhone;
            }
            set
            {
                _extensionPhone = value;
                ValidateExtensionPhone(_extensionPhone);
                RaisePropertyChanged(() => ExtensionPhone);
            }
        }
        private void ValidateExtensionPhone(string extensionPhone)
        {
            // Same rule as the landline: optional for the user type and merely required for
            // contact and group types.
            if (AccountType.Equals(ActivatePermissionType.RequestType_User))
            {
                ExtensionPhoneTips = string.Empty;
                return;
            }
            if (string.IsNullOrEmpty(extensionPhone))
            {
                ExtensionPhoneTips = BCPermissionTips.AccountExtensionPhone;
                return;
            }
            ExtensionPhoneTips = string.Empty;
        }
        /// <summary>
        /// 分机号码校验提示信息
        /// </summary>
        public string ExtensionPhoneTips
        {
            get
            {
                return _extensionPhoneTips;
            }
            set
            {
                _extensionPhoneTips = value;
                RaisePropertyChanged(() => ExtensionPhoneTips);
            }
        }

        /// <summary>
        /// 行业类型
        /// </summary>
        public List<string> Industrys
        {
            get
            {
                // The option lists are filled only through their setters; nothing in this class
                // loads them.
                return _industrys;
            }
            set
            {
                _industrys = value;
                RaisePropertyChanged(() => Industrys);
            }
        }
        public string Industry
        {
            get
            {
                if (string.IsNullOrEmpty(_industry))
                {
                    // Defaults to the first industry name from IndustryHelper. First() throws
                    // InvalidOperationException if that collection is empty.
                    _industry = IndustryHelper.Instance.IndustryCollection.First().IndustryName;
                }
                return _industry;
            }
            set
            {
                _industry = value;
                RaisePropertyChanged(() => Industry);
            }
        }
        /// <summary>
        /// 专业类型
        /// </summary>
        public List<string> Professionals
        {
            get
            {
                return _professionals;
            }
            set
            {
                _professionals = value;
                RaisePropertyChanged(() => Professionals);
            }
        }
        public string Professional
        {
            get
            {
                if (string.IsNullOrEmpty(_professional))
                {
                    // Defaults to the first professional name and follows the same
                    // empty-collection rule as Industry.
                    _professional = IndustryHelper.Instance.ProfessionalCollection.First().ProfessionalName;
                }
                return _professional;
            }
            set
            {
                _professional = value;
                RaisePropertyChanged(() => Professional);
            }
        }
        /// <summary>
        /// 国家地区省份
        /// </summary>
        public List<string> Provinces
        {
            get
            {
                return _provinces;
            }
            set
            {
                _provinces = value;
                RaisePropertyChanged(() => Provinces);
            }
        }
        public string Province
        {
            get
            {
                if (string.IsNullOrEmpty(_province))
                {
                    // Defaults to the first province name from ProvinceHelper. It throws if that
                    // collection is empty.
                    _province = ProvinceHelper.Instance.ProvinceCollection.First().ProvinceName;
                }
                return _province;
            }
            set
            {
                _province = value;
                RaisePropertyChanged(() => Province);
            }
        }
        /// <summary>
        /// 城市
        /// </summary>
        public List<string> Citys
        {
            get
            {
                return _citys;
            }
            set
            {
                _citys = value;
                RaisePropertyChanged(() => Citys);
            }
        }
        public string City
        {
            get
            {
                if (string.IsNullOrEmpty(_city))
                {
                    // Defaults to the first city of the first province, not of the currently
                    // selected Province. Once this default has been read it stays, even if
                    // Province later changes.
                    _city = ProvinceHelper.Instance.ProvinceCollection.First().CitiesCollection.First().CityName;
                }
                return _city;
            }
            set
            {
                _city = value;
                RaisePropertyChanged(() => City);
            }
        }
        /// <summary>
        /// 部门
        /// </summary>
        public string Department
        {
            get
            {
                return _department;
            }
            set
            {
                _department = value;
                // Stored without validation. ValidateRegister does not consult DepartmentTips, so
                // the department is optional.
                RaisePropertyChanged(() => Department);
            }
        }
        /// <summary>
        /// 辅助信息--部门
        /// </summary>
        public string DepartmentTips
        {
            get
            {
                return _departmentTips;
            }
            set
            {
                _departmentTips = value;
                RaisePropertyChanged(() => DepartmentTips);
            }
        }
        /// <summary>
        /// 职务
        /// </summary>
        public string Appointment
        {
            get
            {
                return _appointment;
            }
            set
            {
                _appointment = value;
                ValidateAppointment(_appointment);
                RaisePropertyChanged(() => Appointment);
            }
        }
        private void ValidateAppointment(string appointment)
        {
            // Required for registration and request. Null or empty sets AccountAppointmentIsNull,
            // and any other text passes.
            if (string.IsNullOrEmpty(appointment))
            {
                AppointmentTips = BCPermissionTips.AccountAppointmentIsNull;
                return;
            }
            AppointmentTips = string.Empty;
        }
        /// <summary>
        /// 辅助信息--职务
        /// </summary>
        public string AppointmentTips
        {
            get
            {
                return _appointmentTips;
            }
            set
            {
                _appointmentTips = value;
                RaisePropertyChanged(() => AppointmentTips);
            }
        }
        /// <summary>
        /// QQ帐号
        /// </summary>
        public string QQ
        {
            get
            {
                return _QQ;
            }
            set
            {
                _QQ = value;
                ValidateQQ(_QQ);
                RaisePropertyChanged(() => QQ);
            }
        }

        private void ValidateQQ(string qq)
        {
            // Required. After the empty check, the format test is delegated to
            // ValidationHelper.IsValidQQ, and failure sets the AccountQQERR tip.
            if (string.IsNullOrEmpty(qq))
            {
                QQTips = BCPermissionTips.AccountQQIsNull;
                return;
            }
            if (!IsValidQQ(qq))
            {
                QQTips = BCPermissionTips.AccountQQERR;
                return;
            }
            QQTips = string.Empty;
        }
        private bool IsValidQQ(string qq)
        {
            return ValidationHelper.IsValidQQ(qq);
        }
        /// <summary>
        /// 辅助信息--QQ账号
        /// </summary>
        public string QQTips
        {
            get
            {
                return _QQTips;
            }
            set
            {
                _QQTips = value;
                RaisePropertyChanged(() => QQTips);
            }
        }
        /// <summary>
        /// 销售人员
        /// </summary>
        public string Salesman
        {
            get
            {
                return _salesman;
            }
            set
            {
                _salesman = value;
                // Optional. It has no validator, and ValidateRegister ignores SalesmanTips.
                RaisePropertyChanged(() => Salesman);
            }
        }
        /// <summary>
        /// 辅助信息--销售人员
        /// </summary>
        public string SalesmanTips
        {
            get
            {
                return _salesmanTips;
            }
            set
            {
                _salesmanTips = value;
                RaisePropertyChanged(() => SalesmanTips);
            }
        }
        /// <summary>
        /// 申请说明
        /// </summary>
        public string ApplyDescription
        {
            get
            {
                return _applyDescription;
            }
            set
            {
                // Sent only by IsRequest, never by IsRegister, and never validated.
                _applyDescription = value;
                RaisePropertyChanged(() => ApplyDescription);
            }
        }
        /// <summary>
        /// 申请说明校验提示信息
        /// </summary>
        public string ApplyDescriptionTips
        {
            get
            {
                return _applyDescriptionTips;
            }
            set
            {
                _applyDescriptionTips = value;
                RaisePropertyChanged(() => ApplyDescriptionTips);
            }
        }
        #endregion

        public BriraLin.RAC.ExtensionService.Core.Data.ClientLoginInfo IsLogin()
        {
            // Both login tips are refreshed first, so the view shows what is missing even when the
            // method returns early.
            ValidateUserId(UserId);
            ValidatePassword(Password);
            if (string.IsNullOrEmpty(UserId) ||
                string.IsNullOrEmpty(Password))
            {
                // With an empty id or password, a default ClientLoginInfo is returned and the
                // server is not contacted.
                return new BriraLin.RAC.ExtensionService.Core.Data.ClientLoginInfo();
            }
            // Only the GetMD5 result of the password is sent, together with the user id.
            string newMD5Password = Security.GetMD5(Password);
            ClientLoginInfo clientLoginInfo = RequestAPI.LoginByUserNameAndPassWord(UserId, newMD5Password);
            return clientLoginInfo;
        }

        public BriraLin.RAC.ExtensionService.Core.Data.ClientRegisterInfo IsRegister()
        {
            // If any checked field fails, a ClientRegisterInfo carrying the parameter-error
            // message is returned instead of calling the server.
            if (!ValidateRegister())
                return new ClientRegisterInfo() { RegMessage = ActivatePermissionType.Active_Request_Paremeter_Error };
            string newMD5Password = Security.GetMD5(RegisterPassword);
            // Positional arguments must match RegisterBIMAccount's parameter order.
            // RegisterRePassword and ApplyDescription are not sent, and the password goes only in
            // its GetMD5 form.
            ClientRegisterInfo clientRegisterInfo = RequestAPI.RegisterBIMAccount(AccountType, RegisterName, newMD5Password,
                Name, Email, Phone, PrivatePhone, AreaNumber, ExtensionPhone, Industry, Professional, Province,
                City, Department, Appointment, QQ, Salesman);
            return clientRegisterInfo;
        }

        public ClientRequestInfo IsRequest()
        {
            // Uses the same validation as registration, so both password fields must be filled in
            // and must match even though no password is sent with a request.
            if (!ValidateRegister())
            {
                return new ClientRequestInfo() { ReqActMessage = ActivatePermissionType.Active_Request_Paremeter_Error };
            }
            // The status is set before the call: the account type, a colon, then the waiting
            // message. It stays that way whatever the request returns.
            ActivatingStatus = AccountType + ":" + SysStatusReturn.ActivetionWait;
            return RequestAPI.Request(AccountType, RegisterName, Name, Email, Phone,
                PrivatePhone, AreaNumber, ExtensionPhone, Industry, Professional, Province, City,
                Department, Appointment, QQ, Salesman, ApplyDescription);
        }

        /// <summary>
        /// Re-runs every register validator, which updates all the tips and raises their
        /// notifications. It then succeeds only if all eleven tips listed below are empty.
        /// </summary>
        private bool ValidateRegister()
        {
            ValidateAllPropperitys();
            if (!string.IsNullOrEmpty(RegisterNameTips) ||
                !string.IsNullOrEmpty(RegisterPasswordTips) ||
                !string.IsNullOrEmpty(RegisterRePasswordTips) ||
                !string.IsNullOrEmpty(NameTips) ||
                !string.IsNullOrEmpty(EmailTips) ||
                !string.IsNullOrEmpty(PhoneTips) ||
                !string.IsNullOrEmpty(AreaNumberTips) ||
                !string.IsNullOrEmpty(PrivatePhoneTips) ||
                !string.IsNullOrEmpty(ExtensionPhoneTips) ||
                !string.IsNullOrEmpty(AppointmentTips) ||
                !string.IsNullOrEmpty(QQTips))
            {
                return false;
            }
            return true;
        }

        public bool IsNextable
        {
            // Every read runs the full validation and rewrites every register tip. A binding to
            // this property therefore also shows error tips on fields the user has not touched
            // yet.
            get { return ValidateRegister(); }
        }

        public ICommand PreviousCommand
        {
            // Assigned once in the constructor by SetUpCommands and never replaced.
            get;
            private set;
        }
        public ICommand NextCommand
        {
            get;
            private set;
        }

        #endregion

        public ActivateRequestViewModel()
        {
            // The commands must exist before the view binds to them, so they are created during
            // construction.
            SetUpCommands();
        }

        private void SetUpCommands()
        {
            // Swaps the mode: login switches to register and register switches to login. With
            // neither flag set it does nothing. The control parameter is not used.
            PreviousCommand = new DelegateCommand<ActivateRequestControl>((activateRequestControl) =>
            {
                if (IsLoginChecked == true)//切换到注册界面
                {
                    SwitchToRegisterEvent();
                }
                else if (IsRegisterChecked == true)//切换到登录界面
                {
                    SwitchToLoginEvent();
                }
            });
            NextCommand = new DelegateCommand<ActivateRequestControl>((activateRequestControl) =>
                {
                    if (IsLoginChecked == true)
                    {
                        // An empty message from GetMessageByReqType ends the command without
                        // moving on. Otherwise the message becomes ActivatingStatus before the
                        // handler is called.
                        string reqMes = Core.SysStatusReturn.GetMessageByReqType(IsLoginChecked, IsRegisterChecked);
                        if (string.IsNullOrEmpty(reqMes))
                            return;
                        ActivatingStatus = reqMes;
                        nextEvent();
                        return;
                    }
                    // In register mode, and when neither mode is selected, the handler is called
                    // with no validation here.
                    if (IsRegisterChecked == true)
                    {
                        nextEvent();
                        return;
                    }
                    //启动许可激活
                    nextEvent();
                });
        }

        private void SwitchToLoginEvent()
        {
            // Setting IsLoginChecked to true already clears IsRegisterChecked. The explicit false
            // that follows is stored silently because that setter returns before notifying on
            // false.
            IsLoginChecked = true;
            IsRegisterChecked = false;
            IsRegisterEnable = false;
        }

        private void SwitchToRegisterEvent()
        {
            // Reverse order: setting login to false is silent, then setting register to true
            // clears login again and notifies for IsRegisterChecked.
            IsLoginChecked = false;
            IsRegisterChecked = true;
            IsRegisterEnable = false;
        }
        private void ValidateAllPropperitys()
        {
            // The validators only write their own tips. They read AccountType and RegisterPassword
            // but never change them, so this order affects only the sequence of change
            // notifications, not the results.
            ValidateRegisterName(RegisterName);
            ValidateRegisterPassword(RegisterPassword);
            ValidateRegisterRePassword(RegisterRePassword);
            ValidateRegisterUserName(Name);
            ValidateEmail(Email);
            ValidatePhone(Phone);
            ValidateAreaNumber(AreaNumber);
            ValidateExtensionPhone(ExtensionPhone);
            ValidatePrivatePhone(PrivatePhone);
            ValidateAppointment(Appointment);
            ValidateQQ(QQ);
        }

        #region 全局变量

        /// <summary>
        /// Null until set. RequestTitle's getter returns the login caption in its place.
        /// </summary>
        private string _requestTitle;
        private string _activatingStatus;

        private bool _isLoginChecked;
        private bool _isEnable;

        #region 账户登录界面--属性集定义属性集

        private string _userId;
        private string _userIdTips;
        private string _password;
        private string _passwordTips;

        #endregion

        #region 账户注册界面--属性集定义属性集
        /// <summary>
        /// With _isLoginChecked, this records the current mode. The setters keep at most one of the
        /// two true.
        /// </summary>
        private bool _isRegisterChecked;
        private bool _isRegisterEnable;
        /// <summary>
        /// Backs AccountTypes. The getter rebuilds the default list when this is missing.
        /// </summary>
        private List<string> _accountType;

        /// <summary>
        /// Backs AccountType. While null, the getter returns the user type, which drives the phone
        /// validation rules.
        /// </summary>
        private string _type;

        private string _nameInfo;

        private string _registerName;//当前需要注册的账户名称
        private string _registerNameTips;//账户名称校验提示
        /// <summary>
        /// Stores the password as typed. Only its GetMD5 form is sent by IsRegister.
        /// </summary>
        private string _registerPassword;//注册账户的密码
        private string _registerPasswordTips;//校验提示信息
        private string _registerRePassword;//重复密码
        private string _registerRePasswordTips;//关于密码的校验提示信息

        private string _name;//注册用户名称
        private string _nameTips;//注册用户校验提示信息
        private string _email;//账户邮箱
        private string _emailTips;//账户邮箱校验提示信息

        private string _phone;//手机号码
        private string _phoneTips;//手机号码校验提示
        private string _areaNumber;//座机区号
        private string _areaNumberTips;//区号校验提示信息
        private string _privatePhone;//座机号码
        private string _privatePhoneTips;//座机号码校验提示
        private string _extensionPhone;//分机号码
        private string _extensionPhoneTips;//分机号码校验提示信息

        /// <summary>
        /// This and the other option lists below stay null until a caller assigns them. The
        /// matching selected-value getters take their defaults from the helper singletons instead.
        /// </summary>
        private List<string> _industrys;//行业类型集合
        private string _industry;//行业类型
        private List<string> _professionals;//专业类型集合
        private string _professional;//专业类型
        private List<string> _provinces;//国家地区省份集合
        private string _province;//国家地区省份
        private List<string> _citys;//城市集合
        private string _city;//城市
        private string _department;//部门
        private string _departmentTips;//辅助信息--部门
        private string _appointment;//职务
        private string _appointmentTips;//辅助信息--职务
        private string _QQ;//QQ帐号
        private string _QQTips;//辅助信息--QQ账号
        private string _salesman;//销售人员
        private string _salesmanTips;//辅助信息--销售人员
        private string _applyDescription;//申请说明
        private string _applyDescriptionTips;//辅助信息--申请信息
        #endregion
        #endregion
    }
}
