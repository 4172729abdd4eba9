using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Progress
{
    /// <summary>
    /// Imports output settings from a file: per mode (quota, bill) the quantity combinations of each
    /// component name. Those of the ticked modes replace the ones in the output map handed in (the
    /// fourth argument).
    /// </summary>
    public class ImportOutputTask : IProgressTask
    {
        private readonly string path;
        private readonly bool withDe;
        private readonly bool withQd;

        public ImportOutputTask(string path, bool withDe, bool withQd)
        {
            this.path = path;
            this.withDe = withDe;
            this.withQd = withQd;
        }

        public bool Run(object[] args)
        {
            var target = args.Length > 3 ? args[3] as IDictionary<Mode, IDictionary<string, IList<QuantitiesCombinationItem>>> : null;
            if (target == null) return false;
            Dictionary<Mode, Dictionary<string, List<QuantitiesCombinationItem>>> read;
            using (var stream = File.OpenRead(path))
            {
                var serializer = new DataContractJsonSerializer(typeof(Dictionary<Mode, Dictionary<string, List<QuantitiesCombinationItem>>>),
                    new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });
                read = (Dictionary<Mode, Dictionary<string, List<QuantitiesCombinationItem>>>)serializer.ReadObject(stream);
            }
            foreach (var pair in read)
            {
                if ((pair.Key == Mode.De && withDe) || (pair.Key == Mode.Qd && withQd))
                    target[pair.Key] = pair.Value.ToDictionary(p => p.Key, p => (IList<QuantitiesCombinationItem>)p.Value);
            }
            return true;
        }
    }
}
