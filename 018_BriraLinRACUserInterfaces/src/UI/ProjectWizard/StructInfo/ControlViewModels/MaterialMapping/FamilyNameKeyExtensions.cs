using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping
{
    /// <summary>
    /// Reads the keys of a family-name format from its text.
    /// </summary>
    public static class FamilyNameKeyExtensions
    {
        /// <summary>
        /// The keys named in the text in order: at each place the longest known key name that
        /// starts there, else the character as a split character.
        /// </summary>
        public static IList<FamilyNameClass> ToFamilyNameClassesFromSplitKeys(this string keys, IList<FamilyNameClass> knownKeys)
        {
            var result = new List<FamilyNameClass>();
            var named = knownKeys.Where(k => k.FamilyNameType != FamilyNameType.SpiltChar && !string.IsNullOrEmpty(k.Name))
                .OrderByDescending(k => k.Name.Length).ToList();
            int i = 0;
            while (i < keys.Length)
            {
                var key = named.FirstOrDefault(k => string.CompareOrdinal(keys, i, k.Name, 0, k.Name.Length) == 0);
                if (key != null)
                {
                    result.Add(key);
                    i += key.Name.Length;
                }
                else
                {
                    var split = keys[i].ToString();
                    result.Add(new FamilyNameClass { FamilyNameType = FamilyNameType.SpiltChar, Name = split, ExampleName = split });
                    i++;
                }
            }
            return result;
        }
    }
}
