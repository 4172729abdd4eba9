/*
 * Decides whether add-in features may run by checking a fixed date window and a license state that
 * is filled in the background, and supplies Revit helpers and XML-serializable activation data
 * types. The date checker works out its expiry flag once, when the type is first used. The license
 * guard runs a precondition check. If the check fails, it resets the singleton license manager. If
 * it passes, it asks the manager, which verifies on a thread-pool thread: it reads a registration
 * value from the current-user registry, activates with it, and keeps the outcome under a lock. A
 * failures preprocessor resolves Revit warnings and logs them, a command opens a window from a
 * container, and the remaining classes only hold XML data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

namespace TrialPeriod
{
    internal static class TrialPeriodChecker
    {
        /// <summary>
        /// Set only once, in the static constructor, from the clock at that moment; it keeps that
        /// value even if the process keeps running past the end date.
        /// </summary>
        internal static readonly bool IsExpired;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static DateTime GetEndDate()
        {
            // Last valid day; because IsOutOfPeriod compares only the date part, any time on this
            // day still counts as inside the period.
            return new DateTime(2099, 12, 31);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static DateTime GetStartDate()
        {
            // First valid day; like the end date, it is compared by date only.
            return new DateTime(2015, 5, 27);
        }

        /// <summary>判断日期是否在有效期之外
        /// 
        /// </summary>
        /// <param name="date">要判断的日期.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsOutOfPeriod(DateTime date)
        {
            // Both bounds are inclusive: a date equal to the start or end day is inside, and only
            // strictly earlier or later days give true, because .Date drops the time of day on
            // both sides.
            if (!(date.Date < GetStartDate().Date))
            {
                return date.Date > GetEndDate().Date;
            }
            return true;
        }

        static TrialPeriodChecker()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // DateTime.Now is local time, so the flag depends on the machine clock and time zone
            // when the type is first touched.
            IsExpired = IsOutOfPeriod(DateTime.Now);
        }
    }
}


namespace LicenseGuarding
{
    /// <summary>
    /// Combines the precondition with the manager's state; a failed precondition both returns false
    /// and clears the manager so verification starts over with a zero attempt count.
    /// </summary>
    internal static class LicenseGuard
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static bool CheckLicense()
        {
            var precheck = k5rqxcomE9yK2sKvG7.iqXSiK2hiXLsn0b125.gY3VkcrYv();
            if (!precheck)
            {
                // Reset does not touch a verification that is in progress; it still zeroes the
                // attempt counter.
                LicenseManagement.LicenseManager.GetInstance().Reset();

                return false;
            }
            // The manager reports true while verification is pending, so this can return true
            // before any activation result exists.
            return LicenseManagement.LicenseManager.GetInstance().CheckLicense();
        }
    }
}

/*
 *自定义控件的license 管理类
 */

namespace LicenseManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>License管理
    /// 
    /// </summary>
    internal class LicenseManager
    {
        #region Field
        /// <summary>
        /// Created on the first GetInstance call and reused after that.
        /// </summary>
        private static LicenseManager instance;

        /// <summary>
        /// Guards status, attemptCount and activateData, which callers read on their own thread and
        /// Verify writes on a thread-pool thread.
        /// </summary>
        private readonly object syncRoot;
        /// <summary>
        /// Moves noRun to started when CheckLicense queues Verify, then to runing while Verify
        /// works, then to completed on success or back to noRun on failure.
        /// </summary>
        private Status status;
        /// <summary>
        /// Counts finished Verify runs since the last Reset; CheckLicense starts no new run once it
        /// reaches 5.
        /// </summary>
        private int attemptCount;
        /// <summary>
        /// Null until a verification returns data; together with completed status it decides the
        /// answer.
        /// </summary>
        private ActivateClient.ActivateData activateData;
        #endregion Field

        #region Enurm
        /// <summary>
        /// noRun is the zero value, so a new manager's default status already allows a first
        /// verification.
        /// </summary>
        private enum Status
        {
            /// <summary>
            /// License未执行过
            /// </summary>
            noRun = 0,

            /// <summary>
            /// License开始执行
            /// </summary>
            started,

            /// <summary>
            /// License执行中
            /// </summary>
            runing,

            /// <summary>
            /// License执行完成
            /// </summary>
            completed,
        }
        #endregion Enurm

        /// <summary>构造函式
        /// 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private LicenseManager()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // Reset locks on this object, so it has to exist before Reset is passed on as a
            // callback below.
            syncRoot = new object();

            k5rqxcomE9yK2sKvG7.iqXSiK2hiXLsn0b125.TEnpaJglU(new System.Action(Reset));
            k5rqxcomE9yK2sKvG7.iqXSiK2hiXLsn0b125.qw64x9QXH(new System.Action(Reset));
        }


        #region Property

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static LicenseManager GetInstance()
        {
            return instance ?? (instance = new LicenseManager());
        }
        #endregion


        #region Method
        /// <summary>检验License是否成功
        /// 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool CheckLicense()
        {
            // The whole decision runs under the lock, so status, counter and data are read as one
            // consistent set.
            lock (syncRoot)
            {
                // Example: after five failed runs attemptCount is 5 and status is noRun, so no run
                // starts and the check below returns true until Reset zeroes the counter.
                if (status == Status.noRun && attemptCount < 5)
                {
                    status = Status.started;
                    System.Action method = new System.Action(Verify);
                    // BeginInvoke queues Verify on the thread pool and returns at once; Verify
                    // waits for this lock to be released before it changes status.
                    method.BeginInvoke(null, null);
                }

                //服务器不通需异步处理
                if (status != Status.completed)
                {
                    // Every state other than completed reports success, so a slow or unreachable
                    // server never blocks the caller.
                    return true;
                }

                if (activateData == null)
                {
                    return false;
                }

                // Once a result exists, the answer is the inverse of its expiry flag.
                return !activateData.IsExpired;
            }
        }

        /// <summary>强制校验
        /// 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Reset()
        {
            lock (syncRoot)
            {
                // A run in progress is left alone, because Verify writes its own status and data
                // when it finishes and would overwrite anything cleared here.
                if (status != Status.runing)
                {
                    status = Status.noRun;
                    activateData = null;
                }

                // Zeroing the counter allows CheckLicense to start verifying again even after five
                // failures.
                attemptCount = 0;
            }
        }
        #endregion

        #region private

        /// <summary>License校验
        /// 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Verify()
        {
            lock (syncRoot)
            {
                // Only a call coming from noRun or started goes on; a duplicate or late call
                // returns without touching the counter.
                if (status != Status.noRun && status != Status.started)
                {
                    return;
                }

                // Marking runing and then releasing the lock lets CheckLicense keep answering
                // during the slow registry and activation work below.
                status = Status.runing;
            }

            // 取register生成的guid
            var guid = GetRegistryKey().GetValue(eFyCv9BwRWcEeOmromP.UlHdFgBFnTH3Q9WPiHT.dOk7AgUZXx4(834));

            // A missing value gives an empty code, which skips activation and leaves data null.
            var registerCode = guid == null ? string.Empty : guid.ToString();
            ActivateClient.ActivateData data = null;

            if (!string.IsNullOrEmpty(registerCode))
            {
                // Activation is tried only if client setup with product, version, application
                // folder and publisher succeeds; otherwise data stays null, as in the empty-code
                // case.
                if (ActivateClient.ClientActivate.Init(ActivateClient.Products.ArchitectureQuantities, ActivateClient.ProductVersions.Ver2015, BriraLin.RAC.Core.CoreSetting.AppFolder, BriraLin.RAC.UserInterfaces.UI.Activate.Utils.PublishCompanyHelper.GetPublishCompany()))
                {
                    // A null result here is treated as a failure below.
                    data = ActivateClient.ClientActivate.DoActive(registerCode);
                }
            }

            // The result is published under the lock so CheckLicense never sees activateData and
            // status out of step.
            lock (syncRoot)
            {
                activateData = data;
                if (activateData != null)
                {
                    status = Status.completed;
                }
                else
                {
                    // A failure returns to noRun, so the next CheckLicense call retries while
                    // attemptCount is below 5.
                    status = Status.noRun;
                }

                // Counted on success and failure alike; for example, four failures and then a
                // success leave the count at 5 with status completed.
                attemptCount++;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private string GetSubKeyName()
        {
            // The subkey path, relative to HKEY_CURRENT_USER, comes from the UI settings.
            return BriraLin.RAC.UserInterfaces.Common.UISetting.BriraLinSubKey;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnsureSubKey()
        {
            using (var currentUserKey = Registry.CurrentUser)
            {
                // OpenSubKey with one argument opens read-only and returns null when the key is
                // absent, which triggers creation below.
                using (var companyKey = currentUserKey.OpenSubKey(GetSubKeyName()))
                {
                    if (companyKey == null)
                    {
                        // CreateSubKey creates the key and any missing parent keys under the
                        // current user.
                        using (RegistryKey companyRegistry = currentUserKey.CreateSubKey(GetSubKeyName()))
                        {
                            if (companyRegistry != null)
                            {
                                companyRegistry.Close();
                            }
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private RegistryKey GetRegistryKey()
        {
            // Creating the subkey first lets the OpenSubKey below return a key rather than null,
            // unless creation failed.
            this.EnsureSubKey();

            using (var currentUserKey = Registry.CurrentUser)
            {
                // Opened read-only and returned without disposing, so the caller owns the key
                // handle.
                RegistryKey dbPath = currentUserKey.OpenSubKey(GetSubKeyName());

                return dbPath;
            }
        }
        #endregion
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Text;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Common.Utils;
    using BriraLin.Framework;
    using Common.FailuresPreprocessor;

    /// <summary>创建幕墙、墙上门窗时预处理
    /// 
    /// </summary>
    public class MyContainPreprocessor : BaseFailuresPreprocessor
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MyContainPreprocessor()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            // Only warnings are collected; failures of other severities are not examined here.
            var failureMessages = failuresAccessor.GetFailureMessages(FailureSeverity.Warning);
            if (failureMessages.Count > 0)
            {
                bool flag;
                // resolved ends up reflecting only the last message; for example, warning A with
                // resolutions followed by warning B without gives false and WaitForUserInput, even
                // though A was resolved.
                ResolveFailures(failureMessages, failuresAccessor, out flag);

                if (flag)
                {
                    // ProceedWithCommit makes Revit process the applied resolutions and continue
                    // the commit.
                    return FailureProcessingResult.ProceedWithCommit;
                }

                // Unresolved warnings are handed back for user handling instead of being committed
                // silently.
                return FailureProcessingResult.WaitForUserInput;
            }

            // With no warnings, the transaction goes on unchanged.
            return FailureProcessingResult.Continue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResolveFailures(IEnumerable<FailureMessageAccessor> failureMessages, FailuresAccessor accessor, out bool resolved)
        {
            resolved = false;
            StringBuilder stringBuilder = new StringBuilder();
            // For each message, the log text gets its description, the integer id of each failing
            // element, and a separator, formatted with the looked-up patterns.
            foreach (var failureMessage in failureMessages)
            {
                stringBuilder.AppendFormat(eFyCv9BwRWcEeOmromP.UlHdFgBFnTH3Q9WPiHT.dOk7AgUZXx4(2104), failureMessage.GetDescriptionText());

                var ids = failureMessage.GetFailingElementIds();
                foreach (var id in ids)
                {
                    stringBuilder.AppendFormat(eFyCv9BwRWcEeOmromP.UlHdFgBFnTH3Q9WPiHT.dOk7AgUZXx4(2144), id.IntegerValue);
                }

                stringBuilder.Append(eFyCv9BwRWcEeOmromP.UlHdFgBFnTH3Q9WPiHT.dOk7AgUZXx4(2158));
                // Messages that offer resolutions get their default resolution applied through the
                // accessor.
                if (!failureMessage.HasResolutions())
                {
                    resolved = false;
                }
                else
                {
                    resolved = true;
                    accessor.ResolveFailure(failureMessage);
                }
            }

            // Drops the last character of the built text when it is not empty, and passes an empty
            // builder through as is, so the length never goes negative.
            FrameworkSetting.Logger.ErrorFormat(eFyCv9BwRWcEeOmromP.UlHdFgBFnTH3Q9WPiHT.dOk7AgUZXx4(4250), stringBuilder.Length > 0 ? stringBuilder.ToString(0, stringBuilder.Length - 1) : stringBuilder.ToString());
        }
    }
}
namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.TimeManagerCommands
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Text;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Common;
    using Common.Utils;
    using BriraLin.Framework;
    using UI.TimeManagerWindow;

    /// <summary>
    /// Manual mode means Revit opens no transaction for this command.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class TimeManagerCommand : BaseCommand
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimeManagerCommand()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // If the window taken from the container is already visible, the command returns
            // without initializing it again, so the open window keeps its state.
            var timeManagerWindow = MefContainer.Container.GetExportedValue<TimeManagerWindow>();
            if (timeManagerWindow.Visibility.Equals(System.Windows.Visibility.Visible))
            {
                return Result.Succeeded;
            }

            var uiapp = commandData.Application;
            var uidoc = uiapp.ActiveUIDocument;

            // The view model gets the UI application before Show, so it has it when the window
            // appears.
            timeManagerWindow.ViewModel.Initialize(uiapp);

            // Show is modeless, so the command returns while the window stays open.
            timeManagerWindow.Show();

            // Clearing the selection and refreshing the active view leaves the model view in a
            // neutral state next to the open window.
            RevitAPIUtils.SelectionClear(uidoc.Selection);
            uidoc.RefreshActiveView();
            return Result.Succeeded;
        }
    }
}
namespace BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>区域信息
    /// 
    /// </summary>
    [XmlType("Area")]
    public class Area
    {
        /// <summary>
        /// Backing fields for Name and Provinces; XmlSerializer reads and writes them only through
        /// the public properties.
        /// </summary>
        private string k6X5kspEs7;
        private List<Province> qhh53Pvs2G;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return k6X5kspEs7; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { k6X5kspEs7 = value; }
        }

        /// <summary>
        /// 省列表
        /// </summary>
        public List<Province> Provinces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return qhh53Pvs2G; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { qhh53Pvs2G = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Area()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // XmlSerializer needs a public parameterless constructor; starting with an empty list
            // keeps Provinces non-null for deserialization and callers.
            Provinces = new List<Province>();
        }

        /// <summary>构造函数
        /// 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Area(string name, List<Province> province)
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            this.Name = name;
            // The given list reference is stored as is, so a null argument leaves Provinces null.
            this.Provinces = province;
        }
    }

    /// <summary>绑定规则(Binding Rule)
    /// 
    /// </summary>
    [XmlType("BriraLinRules")]
    public class BriraLinRules
    {
        private List<Area> Jph5P6lYsP;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BriraLinRules()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // A fresh rule set starts with an empty, non-null area list.
            this.AreaSet = new List<Area>();
        }

        public List<Area> AreaSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Jph5P6lYsP; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { Jph5P6lYsP = value; }
        }
    }

    /// <summary>省绑定规则
    /// </summary>
    [XmlType("Province")]
    public class Province
    {
        private string Xi85N9PhXS;
        private List<Rule> E4l5UTTNgf;
        /// <summary>
        /// Backs IsChecked, a selection flag serialized along with the name and rules.
        /// </summary>
        private bool Uic5bYMkCs;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Province()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // An empty rule list keeps Rules non-null for a new or deserialized province.
            this.Rules = new List<Rule>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Province(string name, List<Rule> rules)
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            this.Name = name;
            // As in Area, the caller's list is stored directly and may be null.
            this.Rules = rules;
        }

        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Xi85N9PhXS; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { Xi85N9PhXS = value; }
        }

        public List<Rule> Rules
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return E4l5UTTNgf; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { E4l5UTTNgf = value; }
        }

        /// <summary>
        /// 选择状态
        /// </summary>
        public bool IsChecked
        {
            // A public read-write property, so XmlSerializer writes and restores the checked state
            // with the rest of the province.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Uic5bYMkCs; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { Uic5bYMkCs = value; }
        }
    }

    /// <summary>请求配置
    /// 
    /// </summary>
    [XmlType("RequestConfigData")]
    public class RequestConfigData
    {
        private Industrys DqS5FkUcJE;
        private Professionals HFa5MsnORF;
        private Provinces rFB5Eb4FHg;

        /// <summary>构造函数
        /// 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RequestConfigData()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // All three child objects are created, so a new config serializes them as empty
            // elements instead of leaving them out, as XmlSerializer does with null members.
            this.Industrys = new Industrys();
            this.Professionals = new Professionals();
            this.Provinces = new Provinces();
        }

        public Industrys Industrys
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return DqS5FkUcJE; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { DqS5FkUcJE = value; }
        }

        public Professionals Professionals
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return HFa5MsnORF; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { HFa5MsnORF = value; }
        }

        public Provinces Provinces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return rFB5Eb4FHg; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { rFB5Eb4FHg = value; }
        }
    }

    /// <summary>行业列表配置
    /// 
    /// </summary>
    [XmlType("Industrys")]
    public class Industrys
    {
        private List<string> sDX5He1EIK;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Industrys()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // An empty name list keeps IndustryNames non-null before any data is loaded.
            this.IndustryNames = new List<string>();
        }

        public List<string> IndustryNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return sDX5He1EIK; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { sDX5He1EIK = value; }
        }
    }

    /// <summary>专业列表配置
    /// 
    /// </summary>
    [XmlType("Professionals")]
    public class Professionals
    {
        private List<string> Cf358P5p6k;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Professionals()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // An empty name list keeps ProfessionalNames non-null before any data is loaded.
            this.ProfessionalNames = new List<string>();
        }

        public List<string> ProfessionalNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Cf358P5p6k; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { Cf358P5p6k = value; }
        }
    }

    /// <summary>省列表配置
    /// 
    /// </summary>
    [XmlType("Provinces")]
    public class Provinces
    {
        private List<ProvinceData> ajn5BbGKge;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Provinces()
        {
            TBKcGNBukRRqSwYhiJO.aoLVisB3AUqOtOKwsv1.BNu7Lr9zT4bRf();
            // An empty list keeps InnerProvinces non-null before any data is loaded.
            this.InnerProvinces = new List<ProvinceData>();
        }

        public List<ProvinceData> InnerProvinces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ajn5BbGKge; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { ajn5BbGKge = value; }
        }
    }
}
