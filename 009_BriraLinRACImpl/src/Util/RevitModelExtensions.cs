using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.Util
{
    /// <summary>
    /// What the managers do with a project model: run a change to its document in a transaction, and
    /// reach the model behind it.
    /// </summary>
    public static class RevitModelExtensions
    {
        /// <summary>
        /// Runs the change in a transaction of the model's document, committed when it returns.
        /// </summary>
        public static void Excute(this IRevitModel model, Action<ITransaction> change)
        {
            var transaction = MefContainer.Container.GetExportedValue<ICreationApplication>().NewTransaction(model.ModelDoc, "RacProfile");
            transaction.Start();
            change(transaction);
            transaction.Commit();
        }

        /// <summary>
        /// The model with its components.
        /// </summary>
        public static Revit2012Model GetModel(this IRevitModel model)
        {
            return new Revit2012Model(model);
        }
    }

    /// <summary>
    /// A project model seen with its components.
    /// </summary>
    public class Revit2012Model
    {
        private readonly IRevitModel model;

        public Revit2012Model(IRevitModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// The model's component instances by id.
        /// </summary>
        public IDictionary<Guid, ComponentInstance> GetComponentBackupDictionary()
        {
            return model.ModelComponentManager.GetAllComponentInstances().Cast<ComponentInstance>()
                .Concat(model.TableComponentManager.GetAllComponentInstances())
                .ToDictionary(i => i.Id);
        }
    }

    public static class StringUtil
    {
        /// <summary>
        /// Whether the text reads as a number.
        /// </summary>
        public static bool IsNumeric(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
