/*
 * Builds MEF catalogs in two ways: one aggregates an assembly catalog for each library name listed
 * in a MefData instance, and two others wrap the first loaded assembly whose simple name starts
 * with or contains a given fragment. The composed container itself is only kept in a static
 * settable property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using BriraLin.Framework.Logger;

namespace BriraLin.Framework
{
  public class MefContainer
  {
    private static CompositionContainer _container;

    public static CompositionContainer Container
    {
      get { return _container; }
      set { _container = value; }
    }

    private static AggregateCatalog ContainerCatalog()
    {
      var mefData = new MefData();

      var mefCatalog = new AggregateCatalog();

      foreach (string dll in mefData.Libraries)
      {
        String pathFromDLLToExe = String.Format(@"..\..\..\{0}\bin\debug\", dll);
        FrameworkSetting.Logger.Debug(pathFromDLLToExe);

        // Each library is loaded as "<name>.dll" from the executing assembly's folder; the
        // relative path built above only goes to the debug log.
        AssemblyCatalog assemblyCatalog =
          new AssemblyCatalog(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + dll + ".dll");

        mefCatalog.Catalogs.Add(assemblyCatalog);
      }
      return mefCatalog;
    }

    private static AssemblyCatalog ContainerCatalogStartWith(string partialName)
    {
      foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
      {
        // An IndexOf result of 0 means a prefix match; the first match in the AppDomain's assembly
        // order wins, and null is returned when nothing matches.
        if (assembly.GetName().Name.IndexOf(partialName) == 0)
        {
          return new AssemblyCatalog(assembly);
        }
      }
      return null;
    }

    private static AssemblyCatalog ContainerCatalogContain(string partialName)
    {
      foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
      {
        if (assembly.GetName().Name.IndexOf(partialName) != -1)
        {
          return new AssemblyCatalog(assembly);
        }
      }
      return null;
    }
  }

  /// <summary>
  /// Plain XML-serializable holder for a version string and a list of library names; Libraries
  /// starts as an empty list, not null.
  /// </summary>
  [XmlType]
  public class MefData
  {
    private String _Version;
    private List<String> _Libraries = new List<String>();

    public String Version
    {
      get { return _Version; }
      set { _Version = value; }
    }

    public List<String> Libraries
    {
      get { return _Libraries; }
      set { _Libraries = value; }
    }
  }
}
