using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.Framework.Utils
{
  public static class NameUtils
  {
    /// <summary>
    /// Generates a unique default object name based on the input name.
    /// </summary>
    public static string GetNextDefaultName<T>(IEnumerable<T> objects, Func<T, string> getNameDelegate, string defaultName, bool shouldUpdateNameIfSameAsDefault = false)
      where T : class
    {
      // Each name is taken through getNameDelegate; null names are skipped by the collision check.
      return GetNextDefaultName(objects.Select(getNameDelegate), defaultName, shouldUpdateNameIfSameAsDefault);
    }

    /// <summary>
    /// Generates a string that is unique in a provided enumeration of strings based on a given name
    /// e.g. MyObject.GetNextDefaultName(myExistingObjects.Select(obj => obj.Name}, "Name") where 
    /// "Name" is the numbered "base name" of the name (i.e. the name chosen before being numbered) generating 
    /// the next name in a list of named objects. For example: If "Name" has collisions with other names in the list or they are duplicates
    /// of "Name" the first try to make it unique to the list will be "Name 2". If 
    /// "Name 3", "Name 2" and "Name" are in the list the next name generated will be "Name 4".
    /// </summary>
    /// <param name="names">existing names to check for collisions against</param>
    /// <param name="defaultName">the base name</param>
    /// <returns>a name that is unique among the given names</returns>
    public static string GetNextDefaultName(IEnumerable<string> names, string defaultName, bool shouldUpdateNameIfSameAsDefault = false)
    {
      string changedName = defaultName;
      // The first numbered try is "Name 2", because the index is incremented before it is used.
      int nameIndex = 1;

      List<string> namesInDoc = new List<string>(names);

      do
      {
        // With the flag set, the bare default name is returned when it is free. Otherwise the
        // suffix is counted up until a name is free, so "Name 2", "Name 3" and "Name" in the list
        // give "Name 4". Without the flag, the bare name is never returned even when it is unused.
        if (shouldUpdateNameIfSameAsDefault && !namesInDoc.Contains(defaultName))
          changedName = defaultName;
        else
          changedName = defaultName + " " + (++nameIndex);

      } while (namesInDoc.Any(n => !String.IsNullOrEmpty(n) && n.Equals(changedName)));

      return changedName;
    }
  }
}
