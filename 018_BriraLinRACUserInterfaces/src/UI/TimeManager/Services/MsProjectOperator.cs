/*
 * Static holder for Microsoft Project interop state used through NetOffice: a Revit model manager,
 * a default timetable name, custom Project field mappings, and the task names imported per model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using NetOffice.MSProjectApi;
using NetOffice.MSProjectApi.Enums;
using Application = NetOffice.MSProjectApi.Application;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Services
{
    public static class MsProjectOperator
    {
        private static IRevitModelManager _modelManager;

        private static readonly string DefaultTimeTableName;
        /// <summary>
        /// Shared across the process and keyed by Revit model; each value lists the task names
        /// imported for that model.
        /// </summary>
        public static readonly IDictionary<BriraLin.RAC.Core.Core.RevitModel.IRevitModel, IList<string>> ImportedTaskNames = new Dictionary<BriraLin.RAC.Core.Core.RevitModel.IRevitModel, IList<string>>();
        private static readonly IDictionary<PjField, PjCustomField> CustomFields;
    }
}
