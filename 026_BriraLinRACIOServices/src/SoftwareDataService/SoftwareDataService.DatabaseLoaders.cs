/*
 * Loads the software's base data from SQLite files: configuration, calculation databases, method
 * templates and rule data, and it also sets up the run-log database. LoadSoftwareData first reads
 * the configuration database through SoftwareConfigService, then has CalDbDataManager load its
 * calculation databases and fills each one's method-template manager from a file named after that
 * database. The per-model loaders pick files by a template name read from the model's project
 * info, and where both exist they prefer a copy in the user folder over the one in the rules
 * folder. Every file is opened inside a using block, so each connection is closed when its load
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.ModelCheck;

namespace BriraLin.RAC.IOServices.SoftwareDataService
{
    /// <summary>
    /// Exported as a shared MEF part, so a single instance and a single set of imports serve every
    /// importer of ISoftwareDataService.
    /// </summary>
    [Export(typeof(ISoftwareDataService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SoftwareDataService : ISoftwareDataService
    {
        #region 私有字段&导入接口

        /// <summary>
        /// The rule-database reader; its implementation (CalDataService) is not in this build (see README), so the
        /// import may stay empty. LoadSoftwareData does not use it.
        /// </summary>
        [Import(AllowDefault = true)]
        private ICalDataService CalDataServicer { get; set; }

        [Import]
        private ICalDbDataManager CalDbDataManager { get; set; }

        [Import]
        private ISoftwareConfigService SoftwareConfigService { get; set; }

        /// <summary>
        /// Supplies the table readers that the private LoadMethodTemplate calls, each of which
        /// hands its records to a callback on the manager.
        /// </summary>
        [Import]
        private ICommonIoService CommonIoService { get; set; }

        #endregion

        #region 创建日志数据表

        /// <summary>
        /// Repeated calls are harmless: the folder, the file and the table are each created only
        /// when missing, so an existing log database is left as it is.
        /// </summary>
        public void CreateLoggerDbTable()
        {
            //日志库路径
            string path = Path.Combine(FrameworkSetting.LogFolder, "Log.db");
            //创建日志文件夹
            if (!Directory.Exists(FrameworkSetting.LogFolder))
            {
                Directory.CreateDirectory(FrameworkSetting.LogFolder);
            }
            // The operator is built before the file is checked; CreateFile below makes the file
            // when it is absent, and only then is the connection opened.
            using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
            {
                if (!File.Exists(path))
                {
                    db.CreateFile(path, DbCategory.SQLite);
                }
                db.Open();
                // Looks PROG_RUN_LOG up in sqlite_master; the second argument only names the table
                // that holds the result.
                DataSet ds = db.ExecuteDataSet("Select * from sqlite_master where type = 'table' and name = 'PROG_RUN_LOG'", "ZONE_FLOOR");
                // No result table and an empty result both mean the log table is missing, so it is
                // created.
                if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    db.ExecuteSQL(@"CREATE TABLE PROG_RUN_LOG  (
                                    LOG_VERSION  NUMERIC(10, 0) DEFAULT - 999999999 NOT NULL,
                                    LOG_DATE     DATETIME(20, 0) default current_timestamp NOT NULL,
                                    USER_NAME    VARCHAR(50),
                                    LOG_LEVEL    VARCUAR(20),
                                    LOG_MESSAGE  VARCHAR(100),
                                    LOG_DETAIL   VARCHAR(2000),
                                    LINK_URL     VARCHAR(100)
                                )", null);
                }
            }
        }
        #endregion

        #region 加载软件基础数据

        /// <summary>
        /// Configuration must load before the calculation databases; each rule database then gets the method
        /// templates of its file (Rules/Method/MethodOfWork_{DbName}.db).
        /// </summary>
        public void LoadSoftwareData()
        {
            LoadConfigData();

            CalDbDataManager.LoadCalDb();
            // Databases without a method-template manager are skipped, since there is nowhere to
            // put the templates.
            foreach (var dbData in CalDbDataManager.CalDbDataCollection.Where(d => d.MethodTemplateManager != null))
            {
                string path = Path.Combine(CoreSetting.RulesFolder, MethodTemplateConstant.QdMethodTemplateFolder, string.Format("MethodOfWork_{0}.db", dbData.DbName));
                // When a database has no matching template file, its manager is left untouched and
                // no error is raised.
                if (File.Exists(path))
                {
                    using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
                    {
                        db.Open();
                        LoadMethodTemplate(db, dbData.MethodTemplateManager);
                    }
                }
            }
        }


        #endregion

        #region 保存软件基础数据

        public void SaveSoftwareData()
        {
        }

        #endregion

        #region 清空数据

        public void ClearSoftwareData()
        {
        }

        #endregion

        #region 加载算量模板信息

        private void LoadMethodTemplate(IDbOperator linker, IMethodTemplateManager methodTemplateManager)
        {
            // Clear runs with both flag values before any record is read, so whatever either call
            // removes is gone before this file's records are added.
            methodTemplateManager.Clear(true);
            methodTemplateManager.Clear(false);

            // Each loader reads from the open linker and passes every record to the matching Add
            // method; the Qd templates, their Qd items, De items and features load first, then the
            // De templates and their De items.
            CommonIoService.LoadQdMethodTemplate(linker, methodTemplateManager.AddQdMethodTemplate);
            CommonIoService.LoadQdMethodQdItem(linker, methodTemplateManager.AddQdMethodQdItem);
            CommonIoService.LoadQdMethodDeItem(linker, methodTemplateManager.AddQdMethodDeItem);
            CommonIoService.LoadQdMethodFeature(linker, methodTemplateManager.AddQdMethodFeature);

            CommonIoService.LoadDeMethodTemplate(linker, methodTemplateManager.AddDeMethodTemplate);
            CommonIoService.LoadDeMethodDeItem(linker, methodTemplateManager.AddDeMethodDeItem);
        }

        /// <summary>
        /// Example: a DefBillTemplate value of A looks for MethodOfWork_A.db in the user template
        /// folder first, then in the rules template folder.
        /// </summary>
        public void LoadMethodTemplate(IRevitModel revitModel)
        {
            //判断是否存在模板
            string templateName = revitModel.ProjInfoMgr.GetProjectInfoText(ProjectInfoTextType.DefBillTemplate);
            string tmpFileName = string.Format("MethodOfWork_{0}.db", templateName);
            string path = Path.Combine(CoreSetting.RulesFolder, MethodTemplateConstant.QdMethodTemplateFolder, tmpFileName);

            //自定义文件
            string cusPath = Path.Combine(CoreSetting.UserFolder, MethodTemplateConstant.UserQdMethodTemplateFolder, tmpFileName);
            // Only one file is ever loaded. If neither exists, the private overload is never
            // reached, so the manager is not cleared and keeps whatever it held before.
            if (File.Exists(cusPath))
            {
                using (var db = new DbOperator(cusPath, null, null, DbCategory.SQLite))
                {
                    db.Open();
                    LoadMethodTemplate(db, revitModel.MethodTemplateManager);
                }
            }
            else if (File.Exists(path))
            {
                using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
                {
                    db.Open();
                    LoadMethodTemplate(db, revitModel.MethodTemplateManager);
                }
            }
        }
        #endregion
          
        #region 加载计算内核数据
         
        /// <summary>
        /// Fills the calculation data for one mode and template once. The entry must already exist
        /// in CalDbDataManager and still be empty; otherwise the method returns without reading any
        /// file.
        /// </summary>
        public void LoadCalDbData(Mode mode, IRevitModel revitModel)
        {
            // QD mode keys on QdBillTemplate, and every other mode keys on DefBillTemplate, so the
            // two can resolve to different files.
            string templateName = revitModel.ProjInfoMgr.GetProjectInfoText(mode == Mode.QD ? ProjectInfoTextType.QdBillTemplate : ProjectInfoTextType.DefBillTemplate);
            CalDbData calDbData = CalDbDataManager.GetCalDbData(mode, templateName);
            // A missing entry or one that already holds data ends the call, so a second call for
            // the same template does not load it twice.
            if (calDbData == null || !calDbData.IsEmpty())
            {
                return;
            }
            if ( mode == Mode.QD)
            {
                string calDbFileName = string.Format("CalDb_{0}.db", templateName);
                string calDbPath = Path.Combine(CoreSetting.RulesFolder, CostInitialConstant.QdCalDbFolder, calDbFileName);
                // QD data comes only from CalDb_{name}.db in the Qd calculation folder; if that
                // file is absent, this branch loads nothing.
                if (File.Exists(calDbPath))
                {
                    using (var db = new DbOperator(calDbPath, null, null, DbCategory.SQLite))
                    {
                        db.Open();
                        CalDataServicer.LoadOutputRules(db, calDbData);
                        CalDataServicer.LoadQdChapterItem(db, calDbData);
                    }
                }
            }
            else
            {
                //定额部分
                string tmpFileName = string.Format("MethodOfWork_{0}.db", templateName);
                string path = Path.Combine(CoreSetting.RulesFolder, MethodTemplateConstant.QdMethodTemplateFolder, tmpFileName);
                // Conversion, default project info, output rules and chapter items come only from
                // the rules-folder method file, never from a user copy.
                if (File.Exists(path))
                {
                    using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
                    {
                        db.Open();
                        CalDataServicer.LoadBasicCoversion(db, calDbData);
                        CalDataServicer.LoadDefaultProjInfoValue(db, calDbData);
                        CalDataServicer.LoadOutputRules(db, calDbData);
                        CalDataServicer.LoadDeChapterItem(db, calDbData);
                    }
                }
                //自定义所属文件
                string cusPath = Path.Combine(CoreSetting.UserFolder, MethodTemplateConstant.UserQdMethodTemplateFolder, tmpFileName);
                // Auto methods prefer the user copy of the same file name, and fall back to the
                // rules file. When no user copy exists, the rules file is opened a second time for
                // this step.
                if (File.Exists(cusPath))
                {
                    using (var db = new DbOperator(cusPath, null, null, DbCategory.SQLite))
                    {
                        db.Open();
                        CalDataServicer.LoadAutoMethod(db, calDbData);
                    }
                }
                else if (File.Exists(path))
                {
                    using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
                    {
                        db.Open();
                        CalDataServicer.LoadAutoMethod(db, calDbData);
                    }
                }
            }
            //默认条件文件
            string defaultConditionFileName = string.Format("DefaultCondition_{0}.db", templateName);
            // The default-condition file is read for every mode, after the mode-specific loads. It
            // comes from the rules folder only, and if it is missing the deduction and parameter
            // rules are not loaded.
            string defaultConditionPath = Path.Combine(CoreSetting.RulesFolder, CostInitialConstant.UserDefaultMethodStartModelPosition, defaultConditionFileName);
            if (File.Exists(defaultConditionPath))
            {
                using (var db = new DbOperator(defaultConditionPath, null, null, DbCategory.SQLite))
                {
                    db.Open();
                    CalDataServicer.LoadDefaultDeductionRule(db, calDbData);
                    CalDataServicer.LoadDefaultParamRule(db, calDbData);
                }
            }
        }
        #endregion
         
        #region 加载配置数据

        private void LoadConfigData()
        {
            // All eight loaders share one connection to the configuration database and run in the
            // order shown.
            using (var db = new DbOperator(CoreSetting.DatabaseConfigPath, null, null, DbCategory.SQLite))
            {
                db.Open();
                //加载计算量相关方法的配置数据
                this.SoftwareConfigService.LoadProjAttribute(db);//项目属性数据

                this.SoftwareConfigService.LoadStratumItem(db); //地层类型数据列表

                this.SoftwareConfigService.LoadComponent(db); //构件、属性、子属性数据

                this.SoftwareConfigService.LoadCalRule(db); //加载计算规则

                this.SoftwareConfigService.LoadLocalRule(db);//加载地区规则

                this.SoftwareConfigService.LoadMeasureItem(db); //加载措施项数据

                this.SoftwareConfigService.LoadStructureSet(db); //加载构造列表数据

                this.SoftwareConfigService.LoadModelCheckData(db); //加载模型检查数据
            }
            // Runs after the configuration connection has closed and is given no database, so it
            // reads its data by other means than this connection.
            this.SoftwareConfigService.LoadMappingPlanDatas();
        }
        #endregion
    }
}
