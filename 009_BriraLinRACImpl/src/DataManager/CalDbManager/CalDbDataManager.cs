/*
 * Loads rule-database XML files for each listed region and mode into a two-level dictionary, Mode
 * then PvcName, and answers lookups by region, mode or active flag. Region names resolve to a
 * ProvinceId, and the inner dictionaries are searched by that ProvinceId rather than by key. Until
 * LoadCalDb runs, and again after Clear, the dictionary is null, so lookups return null or empty
 * results. MethodTemplateManager, TemplateDataManager and the path lookup all read through
 * CalDbDataCollection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Impl.DataManager.MethodOfWorkManager;

namespace BriraLin.RAC.Impl.DataManager.CalDbManager
{
    /// <summary>
    /// With the shared creation policy the container gives every importer the same instance, so all
    /// of them see the same loaded data.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICalDbDataManager))]
    public class CalDbDataManager : ICalDbDataManager
    {
        private readonly IRevitModelManager _remManager;

        /// <summary>
        /// The keys double as the region part of each file name in LoadCalDb.
        /// </summary>
        private readonly IDictionary<string, ProvinceId> _pvcNameIdPairs;
        private       IDictionary<Mode, IDictionary<string, CalDbData>> _dbDict;
        
        [ImportingConstructor]
        public CalDbDataManager(IRevitModelManager manager)
        {
            _remManager = manager;

            _pvcNameIdPairs = new Dictionary<string, ProvinceId>
            {
                { "全国", ProvinceId.Pvc_QuanGuo },
                { "北京", ProvinceId.Pvc_BeiJing },
                { "上海", ProvinceId.Pvc_ShangHai },
                { "安徽", ProvinceId.Pvc_AnHui   },
                { "广西", ProvinceId.Pvc_GuangXi }
            };
        }

        public IDictionary<Mode, IDictionary<string, CalDbData>> CalDbDict
        {
            get { return _dbDict; }
            private set { _dbDict = value; }
        }

        /// <summary>
        /// An unknown name falls back to the national region (全国) rather than failing, so a lookup
        /// for it returns the national settings. A null name throws from ContainsKey.
        /// </summary>
        public ProvinceId GetProvinceId(string pvcName)
        {
            return _pvcNameIdPairs.ContainsKey(pvcName)
                ? _pvcNameIdPairs[pvcName]
                : ProvinceId.Pvc_QuanGuo;
        }

        public CalDbData GetCalDbData(Mode mode, string pvcName)
        {
            CalDbData result = null;
            // This runs before the null check, so a null name throws even when nothing is loaded.
            var provinceId = this.GetProvinceId(pvcName);

            if (CalDbDict == null)
                return result;

            if (CalDbDict.ContainsKey(mode))
            {
                // An unlisted name resolves to Pvc_QuanGuo, so it returns the national data of
                // this mode. If no entry matches, the default pair's Value is null.
                result = CalDbDict[mode].FirstOrDefault(
                    dbData => dbData.Value.ProvinceId == provinceId).Value;
            }

            return result;
        }

        public CalDbData GetCalDbData(bool isDangAn, string pvcName)
        {
            // True selects DangAn and false selects KanCha; this overload cannot reach Qd.
            var mode = isDangAn ? Mode.DangAn : Mode.KanCha;

            return this.GetCalDbData(mode, pvcName);
        }

        public CalDbData GetCalDbData(string pvcName)
        {
            // CurAppModelMode is read as a bool, where true means DangAn as in the overload above.
            var isDangAn = _remManager.CurAppModelMode;

            return this.GetCalDbData(isDangAn, pvcName);
        }

        public IList<CalDbData> GetCalDbData(ProvinceId pvcId)
        {
            var result = new List<CalDbData>();

            if (CalDbDict == null)
                return result;

            // Qd is left out, so at most two entries come back, with DangAn first.
            Mode[] avaiableModes = { Mode.DangAn, Mode.KanCha };
            foreach (var mode in avaiableModes)
            {
                if (CalDbDict.ContainsKey(mode))
                {
                    var target = CalDbDict[mode].FirstOrDefault(
                        dbData => dbData.Value.ProvinceId == pvcId).Value;
                    if (target != null)
                        result.Add(target);
                }
            }

            return result;
        }

        public CalDbData GetActiveDbData(Mode mode)
        {
            CalDbData result = null;
         
            if (CalDbDict == null)
                return result;

            if (CalDbDict.ContainsKey(mode))
            {
                // If several files of the mode are active, the first in dictionary order wins.
                result = CalDbDict[mode].FirstOrDefault(
                    dbData => dbData.Value.IsActive).Value;
            }

            // None of the mode's files active: the active data of that mode loaded from another mode's file (the
            // KanCha file's quota data chosen as the working rule database).
            if (result == null)
                result = CalDbDataCollection.FirstOrDefault(dbData => dbData.Mode == mode && dbData.IsActive);

            return result;
        }

        public CalDbData GetActiveDbData(bool isDangAn)
        {
            var mode = isDangAn ? Mode.DangAn : Mode.KanCha;

            return this.GetActiveDbData(mode);
        }

        /// <summary>
        /// Loads every region in the three modes (the bill's too), for example 5 regions times 3 modes gives 15
        /// files, named like "{dir}/DazaoDatas_北京_DangAn.xml" ("_Qd" for the bill).
        /// </summary>
        public void LoadCalDb()
        {
            Mode[] avaiableModes = { Mode.DangAn, Mode.KanCha, Mode.Qd };
            var dir = CoreSetting.RulesFolder;

            foreach (var pair in _pvcNameIdPairs)
            {
                foreach (var mode in avaiableModes)
                {
                    // Any mode other than DangAn or KanCha gets the "Qd" suffix.
                    var filePath = String.Format("{0}/DazaoDatas_{1}_{2}.xml",
                                                 dir, pair.Key, mode == Mode.DangAn ? "DangAn" : mode == Mode.KanCha ? "KanCha" : "Qd");
                    this.LoadDbFromFile(filePath, mode);
                }
            }
        }

        private void LoadDbFromFile(string filePath, Mode mode)
        {
            // Creating the dictionaries lazily lets LoadCalDb run again after Clear with no other
            // setup.
            if (CalDbDict == null)
                CalDbDict = new Dictionary<Mode, IDictionary<string, CalDbData>>();

            // The mode bucket is created even when the file yields no data, so ContainsKey(mode)
            // can be true for an empty inner dictionary.
            if (!CalDbDict.ContainsKey(mode))
                CalDbDict[mode] = new Dictionary<string, CalDbData>();

            CalDbData data = DataSerializer.XMLDeserializeData<CalDbData>(filePath);
            if (data != null)
            {
                // The path is stored so that GetCalDbDataByDataFile can later find this entry by
                // the same string.
                data.Path = filePath;
                // Its rule managers come from the container; its method templates are filled by the software data.
                MefContainer.Container.SatisfyImportsOnce(data);
                data.MethodTemplateManager = new MethodTemplateManager(MefContainer.Container.GetExportedValue<IComponentGroupManager>());
            }

            // A later file with a PvcName already present in this mode is dropped and the first
            // one loaded is kept; the dropped file still had its imports satisfied.
            if (data != null && !CalDbDict[mode].ContainsKey(data.PvcName))
                CalDbDict[mode].Add(data.PvcName, data); 
        }

        public void Clear()
        {
            // After this, every lookup returns null or an empty result until LoadCalDb runs again.
            CalDbDict = null;
        }

        /// <summary>
        /// The method templates of the active working rule database (ModeMap.WORKING), or null
        /// before one is loaded.
        /// </summary>
        public BriraLin.RAC.Core.Core.MethodOfWorkManager.IMethodTemplateManager MethodTemplateManager
        {
            get
            {
                var dbData = GetActiveDbData(ModeMap.WORKING);
                return dbData == null ? null : dbData.MethodTemplateManager;
            }
        }

        public CalDbData GetCalDbDataByDataFile(string dataFile)
        {
            // This is plain string equality, so the path must match the one LoadCalDb built,
            // separators included.
            return CalDbDataCollection.FirstOrDefault(d => d.Path == dataFile);
        }

        public IEnumerable<CalDbData> CalDbDataCollection
        {
            get
            {
                // Flattens all modes' inner dictionaries into one lazy sequence that is evaluated
                // again on each enumeration.
                return CalDbDict == null
                    ? Enumerable.Empty<CalDbData>()
                    : CalDbDict.Values.SelectMany(datas => datas.Values);
            }
        }

        public TemplateDataManager TemplateDataManager
        {
            // Builds a new TemplateDataManager on each read over the current collection, so
            // changes made to one are not kept by the next read.
            get { return new TemplateDataManager(CalDbDataCollection); }
        }

        public BriraLin.RAC.Core.DB.Common.QuantitiesCombinationRuleStore QuantitiesCombinationRules
        {
            // A new store is made on each read, so nothing set on it persists between calls.
            get { return new BriraLin.RAC.Core.DB.Common.QuantitiesCombinationRuleStore(); }
        }

        // Another product's conversion items: this product keeps none.
        public BriraLin.RAC.Core.DB.Common.ConversionItemStore ConversionItems
        {
            get { return new BriraLin.RAC.Core.DB.Common.ConversionItemStore(); }
        }
    }
}
