/*
 * Collects solids that failed boolean operations: failed solids per component in Solids, and
 * operand pairs in BooleanOperationsInfos keyed by each info's Id. Initialize flattens Solids into
 * PrefferedElementSolidFailed, with one visible entry per solid, and Clear empties the two
 * dictionaries. Each export method first calls PrepareSolidExport, which finds a matching method
 * on the application object by reflection and binds it as a delegate. The export method then
 * passes the Current solid of the stored infos to that delegate. MEF shares one instance and
 * injects RevitModelManager, which the export path reads before it runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using System.Reflection;


using AppExportSolidsToFiles = System.Func<BriraLin.RvtWrapper.Core.ApplicationServices.IApplication, System.Collections.Generic.IEnumerable<BriraLin.RvtWrapper.Core.DB.ISolid>, string, string, bool, bool>;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.CalculateEngine
{
    /// <summary>
    /// The shared creation policy gives every importer of IBooleanFailedSolidManager this same
    /// instance, so all of them see the same collected infos and solids.
    /// </summary>
    [Export(typeof(IBooleanFailedSolidManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BooleanFailedSolidManager : IBooleanFailedSolidManager
    {
        #region Properties 
        /// <summary>
        /// Keyed by BooleanOperationsInfo.Id, and AddBooleanOperationsInfo keeps only the first
        /// info for each Id.
        /// </summary>
        public IDictionary<string, BooleanOperationsInfo> BooleanOperationsInfos
        {
            get;
            private set;
        }

        /// <summary>
        /// 求体运算失败的构件及其失败的实体
        /// </summary>
        public IDictionary<ModelInstance, IList<ISolid>> Solids
        {
            get;
            private set;
        }
        #endregion

        #region Import 
        [Import]
        internal IRevitModelManager RevitModelManager { get; set; }

        #endregion

        #region Constructors
        public BooleanFailedSolidManager()
        {
            BooleanOperationsInfos = new Dictionary<string, BooleanOperationsInfo>();
            Solids = new ConcurrentDictionary<ModelInstance, IList<ISolid>>();
        }
        #endregion

        /// <summary>
        /// The failed solids of the components, one entry each, as Initialize last made them.
        /// </summary>
        public IList<WrapperMap> PrefferedElementSolidFailed { get; private set; } = new List<WrapperMap>();

        #region Public methods
        /// <summary>
        /// One shown entry per failed solid of each component; a view is clipped to the solid itself.
        /// </summary>
        public void Initialize()
        {
            // Each component gives one entry per solid in its list, and the solid serves as both
            // volume and clip volume. For example, component A with two solids and B with one give
            // three entries, and a component with an empty list gives none. The list is rebuilt on
            // each call, not appended to.
            PrefferedElementSolidFailed = Solids.SelectMany(pair => pair.Value.Select(solid => new WrapperMap
            {
                ModelInstance = pair.Key,
                BooleanFailedSolid = new BooleanFailedSolid { Volume = solid, ClipVolume = solid },
                IsVisible = true
            })).ToList();
        }

        public void Clear()
        {
            // Only the two dictionaries are emptied, so PrefferedElementSolidFailed keeps the
            // entries from the last Initialize until it runs again.
            BooleanOperationsInfos.Clear();
            Solids.Clear();
        }

        /// <summary>  
        /// 添加求体运算失败的两个构件,以便导出到文件  
        /// </summary>  
        /// <param name="current">基准体</param>  
        /// <param name="outputer">计算体</param>  
        /// <param name="type">求体运算类型</param>  
        public void AddBooleanOperationsInfo(ISolid current, ISolid outputer, BooleanOperationsType type)
        {
            BooleanOperationsInfo info = new BooleanOperationsInfo(current, outputer, type);
            // A later info with an Id already present is ignored, so the first pair added under
            // that Id stays.
            if (BooleanOperationsInfos.ContainsKey(info.Id))
            {
                return;
            }
            BooleanOperationsInfos.Add(info.Id, info);
        }
        #region 导出部分的代码暂时不需要
        private string PrepareSolidExport(out AppExportSolidsToFiles ExportSolidsToFiles, FileFormat format = FileFormat.Sat)
        {
            // Each failure path sets the out delegate to its default (null) and returns a message,
            // and a null return means the delegate is bound and ready.
            if (null == RevitModelManager.RevitApplication)
            {
                ExportSolidsToFiles = default(AppExportSolidsToFiles);
                return "未找到Revit.";
            }

            if (null == RevitModelManager.CurrentModel)
            {
                ExportSolidsToFiles = default(AppExportSolidsToFiles);
                return "当前没有打开工程项目.";
            }

            MethodInfo appmethod = null;
            // The expected parameter list as Type.ToString renders it, where the generic
            // IEnumerable shows as IEnumerable`1[...]. It equals the parameters of the
            // AppExportSolidsToFiles alias.
            String parasign = "BriraLin.RvtWrapper.Core.ApplicationServices.IApplication,System.Collections.Generic.IEnumerable`1[BriraLin.RvtWrapper.Core.DB.ISolid],System.String,System.String,System.Boolean";
            var apptype = RevitModelManager.RevitApplication.GetType();
            var methods = apptype.GetMethods();
            foreach (var item in methods)
            {
                //检查参数是否符合
                var paras = item.GetParameters();
                // A method qualifies when it returns Boolean, its name contains Solid, and its
                // joined parameter type names equal parasign exactly. The first match in
                // GetMethods order is used.
                if ((item.ReturnType.Name == "Boolean") && (item.Name.Contains("Solid")) && (string.Join(",", (from p in paras select p.ParameterType.ToString()).ToArray()) == parasign))
                {
                    appmethod = item;
                    break;
                }
            }
            if (null == appmethod)
            {
                ExportSolidsToFiles = default(AppExportSolidsToFiles);
                return "Revit版本不支持这个操作.";
            }
            // Delegate.CreateDelegate binds the found instance method to the current application
            // object, so callers can invoke it through the Func alias.
            ExportSolidsToFiles = AppExportSolidsToFiles.CreateDelegate(typeof(AppExportSolidsToFiles), RevitModelManager.RevitApplication, appmethod) as AppExportSolidsToFiles;
            return null;
        }

        public void ExportSolid(string file, FileFormat format = FileFormat.Sat)
        {
            AppExportSolidsToFiles action;
            // Any preparation error ends the export without a result, and the message is not
            // passed on.
            string error = PrepareSolidExport(out action, format);
            if (null != error)
            {
                return;
            }

            try
            {
                // With no stored infos the delegate is never called.
                if (0 == BooleanOperationsInfos.Count())
                {
                    return;
                }

                // Only the Current solid of the first entry the dictionary enumerates is exported,
                // and its Outputer solid is left out.
                var bstr = BooleanOperationsInfos.First();

                List<ISolid> lst = new List<ISolid>();
                lst.Add(bstr.Value.Current);
                // Any exception from the delegate is caught below and the method just returns.
                action(RevitModelManager.RevitApplication, lst, file, "3dmAPI", false);
            }
            catch (Exception ex)
            {
                return;
            }
        }

        public void ExportSolids(int exportSolidType = -1, FileFormat format = FileFormat.Sat)
        {

            AppExportSolidsToFiles action;
            string error = PrepareSolidExport(out action, format);
            if (null != error)
            {
                return;
            }

            IEnumerable<ISolid> sld;
            try
            {
                // With no stored infos nothing is selected and the delegate is never called.
                if (0 == BooleanOperationsInfos.Count())
                {
                    return;
                }

                // 0 selects Difference infos, 1 Intersect and 2 Union, and any other value,
                // including the default -1, takes every info. Each case exports only the Current
                // solid of the selected infos.
                switch (exportSolidType)
                {
                    case 0:
                        {
                            var lst = from b in BooleanOperationsInfos.Values
                                      where b.Type == BooleanOperationsType.Difference
                                      select b.Current;
                            sld = lst.ToList();
                            break;
                        }
                    case 1:
                        {
                            var lst = from b in BooleanOperationsInfos.Values
                                      where b.Type == BooleanOperationsType.Intersect
                                      select b.Current;
                            sld = lst.ToList();
                            break;
                        }
                    case 2:
                        {
                            var lst = from b in BooleanOperationsInfos.Values
                                      where b.Type == BooleanOperationsType.Union
                                      select b.Current;
                            sld = lst.ToList();
                            break;
                        }
                    default:
                        {
                            var lst = from b in BooleanOperationsInfos.Values
                                      select b.Current;
                            sld = lst.ToList();
                            break;
                        }
                }

                // The bound export receives the application, the selected solids, a fixed folder
                // path, a fixed name string and false. Exceptions are caught below and end the
                // method.
                action(RevitModelManager.RevitApplication, sld, @"d:\temp\", "3dmAPI", false);
            }
            catch (Exception ex)
            {
                return;
            }
        }
        #endregion
        #endregion
    }
}
