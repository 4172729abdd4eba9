using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.Log;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.Utilities;
using Common.Utilities.CommonHandle.Logger;

namespace Common.Utilities
{
    /// <summary>
    /// Runs the screens' calls to the layout services: a call that throws is logged (and, from a
    /// screen, its message shown) and answers the default of its type.
    /// </summary>
    public class CommonHandleHelper
    {
        private static readonly CommonHandleHelper Instance = new CommonHandleHelper();

        public static CommonHandleHelper HandleHelper
        {
            get { return Instance; }
        }

        /// <summary>
        /// The message of the last call that threw; null after one that did not.
        /// </summary>
        public string LastError { get; private set; }

        public T CommonHandle<T>(Func<T> call, object owner, EnumCallerType caller)
        {
            try
            {
                LastError = null;
                return call();
            }
            catch (Exception ex)
            {
                Report(ex, caller);
                return default(T);
            }
        }

        public void CommonHandle(Action call, object owner, EnumCallerType caller)
        {
            CommonHandle<object>(() =>
            {
                call();
                return null;
            }, owner, caller);
        }

        /// <summary>
        /// Runs the command; true when it could not run (it threw).
        /// </summary>
        public bool CommandInvalidWithWindow(Action command)
        {
            try
            {
                command();
                return false;
            }
            catch (Exception ex)
            {
                Report(ex, EnumCallerType.Model_UI);
                return true;
            }
        }

        private void Report(Exception ex, EnumCallerType caller)
        {
            LastError = ex.Message;
            LogUtil.Info(caller + ": " + ex);
            if (caller == EnumCallerType.Model_UI)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示");
            }
        }
    }

    public static class FeetUtilsExtensions
    {
        /// <summary>
        /// The ring-beam marks (编号) the active project uses: those of its ring-beam types and of
        /// its ring-beam rules.
        /// </summary>
        public static IList<string> GetConnectorsNumberList(this IFeetUtils feetUtils)
        {
            IRevitModelManager manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
            if (model == null)
            {
                return new List<string>();
            }
            IEnumerable<string> marks = model.ModelComponentManager.GetComponentDefines(ComponentType.QuanLiang).Select(d => d.Name);
            if (model.AutoLayoutDataManager != null && model.AutoLayoutDataManager.QuanLiangRuleDatas != null)
            {
                marks = marks.Concat(model.AutoLayoutDataManager.QuanLiangRuleDatas.Select(r => r.BianHao));
            }
            return marks.Where(m => !string.IsNullOrEmpty(m)).Distinct().OrderBy(m => m).ToList();
        }
    }
}

namespace Common.Utilities.CommonHandle.Logger
{
    /// <summary>
    /// Who makes a handled call (a screen of the modelling UI or a service).
    /// </summary>
    public enum EnumCallerType
    {
        Model_UI,
        Service,
    }
}
