/*
 * Records modified project items by name together with their old values, alongside the Revit model
 * manager; Clear and Save act on that record.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Service
{
    public interface IModifiedProjectInfoManager
    {
        IRevitModelManager RevitModelMgr { get; }

        IDictionary<string, string> ModifiedItems { get; }

        void AddModifiedItem(string itemName, string oldValue);

        void Clear();

        void Save();
    }
}
