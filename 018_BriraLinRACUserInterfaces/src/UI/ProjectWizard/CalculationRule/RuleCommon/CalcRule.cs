using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule
{
    /// <summary>
    /// Recovers the active project's calculation rules: the project's own changes of a rule set are
    /// dropped, so the rule database's rules hold again.
    /// </summary>
    public static class CalcRule
    {
        public static void RecoverQdDeduction(Mode mode, bool recover)
        {
            RecoverDeduction(mode, recover);
        }

        public static void RecoverDeDeduction(Mode mode, bool recover)
        {
            RecoverDeduction(mode, recover);
        }

        public static void RecoverQdParam(Mode mode, bool recover)
        {
            RecoverParam(mode, recover);
        }

        public static void RecoverDeParam(Mode mode, bool recover)
        {
            RecoverParam(mode, recover);
        }

        /// <summary>
        /// Whether the project is calculated by a bill (清单) rule database.
        /// </summary>
        public static bool IsCleModel(this IRevitModelManager manager)
        {
            return MefContainer.Container.GetExportedValue<ICalDbDataManager>().GetActiveDbData(Mode.Qd) != null;
        }

        /// <summary>
        /// Whether the project is calculated by a quota (定额) rule database.
        /// </summary>
        public static bool IsRationModel(this IRevitModelManager manager)
        {
            return MefContainer.Container.GetExportedValue<ICalDbDataManager>().GetActiveDbData(Mode.De) != null;
        }

        private static IRevitModel ActiveModel
        {
            get { return MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel; }
        }

        private static void RecoverDeduction(Mode mode, bool recover)
        {
            var model = ActiveModel;
            if (recover && model != null && model.ProjDeductionRuleMgr != null)
                model.ProjDeductionRuleMgr.Clear(mode);
        }

        private static void RecoverParam(Mode mode, bool recover)
        {
            var model = ActiveModel;
            if (recover && model != null && model.ProjParameterRuleMgr != null)
                model.ProjParameterRuleMgr.Clear(mode == Mode.Qd);
        }
    }
}
