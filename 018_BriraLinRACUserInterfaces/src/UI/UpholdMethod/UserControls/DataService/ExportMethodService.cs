/*
 * Writes all method-of-work template data from an IMethodTemplateManager into a new SQLite
 * database file. The file is built under a ".temp" name and copied over the target only after
 * every table has been filled and the transaction committed. ExportDbData is the only public entry
 * point: it stores the manager and opens the shared DbOperator in fields, and the six private
 * exporters read both fields, so they depend on it having set them first. Each exporter creates
 * its own table, then walks the Ids of the QD or DE templates and asks the manager for the records
 * behind each id, inserting one row per record. Because it is a MEF export with NonShared creation
 * policy, each import gets its own instance, and each ExportDbData call overwrites the fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService
{
    /// <summary>
    /// 工法数据导出类。
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ExportMethodService
    {
        #region Private Fields

        /// <summary>
        /// 数据管理对象。
        /// </summary>
        private IMethodTemplateManager _methodTemplateMgr;

        /// <summary>
        /// 数据库操作对象。
        /// </summary>
        private IDbOperator _dbOperator;

        #endregion

        #region Public Properties
        /// <summary>
        /// 获取 数据库名称。
        /// </summary>
        /// <value>数据库名称。</value>
        public string DataBaseName { get; private set; }
        #endregion


        #region 构造器
        /// <summary>
        /// 初始化类的新实例。
        /// </summary>
        [ImportingConstructor]
        public ExportMethodService()
        {
        } 
        #endregion

        /// <summary>
        /// 导出数据。
        /// </summary>
        /// <param name="dbName">The DBNAME.</param>
        /// <param name="methodTemplateMgr">The methodTemplateMgr.</param>
        public void ExportDbData(string dbName, IMethodTemplateManager methodTemplateMgr)
        {
            // The private exporters read this field and _dbOperator instead of taking parameters,
            // so both must be assigned before any of them runs.
            _methodTemplateMgr = methodTemplateMgr;
            DataBaseName = dbName;
            // Work goes into a sibling file, so for example "methods.db" is built as
            // "methods.db.temp", and an existing target is left alone unless the whole export
            // succeeds.
            string tempName = DataBaseName + ".temp";
            _dbOperator = new DbOperator(tempName, null, null, DbCategory.SQLite);
            _dbOperator.CreateFile(tempName, DbCategory.SQLite);
            _dbOperator.Open();
            // One transaction covers every table creation and insert of all six exporters, so a
            // failure in any of them leaves nothing committed.
            var tran = _dbOperator.BeginTransaction();
            try
            {
                // Each exporter issues a plain CREATE TABLE with no IF NOT EXISTS, so each must
                // run exactly once against the new file. None of them reads what another wrote, so
                // this order only decides the sequence in which the tables are created.
                ExportMethodTemplate();
                ExportMethodQdItem();
                ExportMethodQdDeItem();
                ExportMethodQdFeature();
                ExportMethodDeTemplate();
                ExportMethodDeItem();

                tran.Commit();
                // The copy runs only after the commit and overwrites any existing file at
                // DataBaseName.
                File.Copy(tempName, DataBaseName, true);
            }
            catch
            {
                // An exception from the exporters, the commit or the copy rolls the transaction
                // back and is rethrown unchanged to the caller.
                tran.Rollback();
                throw;
            }
            finally
            {
                // Runs on success and failure alike. It closes the connection first so the temp
                // file is no longer held open when it is deleted; after a successful run the data
                // already lives in the copy.
                _dbOperator.Connection.Close();
                File.Delete(tempName);
            }
        }


        /// <summary>
        /// 导出工法模板信息。
        /// </summary>
        private void ExportMethodTemplate()
        {
            // Id is filled by AUTOINCREMENT. Type and Purpose are declared but never inserted, so
            // they stay NULL in every row.
            _dbOperator.ExecuteSQL(
                "CREATE TABLE [QD_Method_Template] (\r\n[Id] integer  PRIMARY KEY AUTOINCREMENT NOT NULL,\r\n[Description] varchar NULL,\r\n[ComponentName] varchar NULL,\r\n[CreateDate] varchar NULL,\r\n[Name] varchar NULL,\r\n[PropType] varchar NULL,\r\n[Ids] varchar NULL,\r\n[QdDbName] varchar NULL,\r\n[JudgeCondition] varchar NULL,\r\n[IsDefault] integer  NULL,\r\n[Type] varchar NULL,\r\n[Purpose] varchar NULL\r\n);"
                , null);
            IList<QdMethodTemplate> qds = _methodTemplateMgr.GetAllQdMethodTemplates();
            foreach (QdMethodTemplate qd in qds)
            {
                // Joins the template's ids with underscores: ids 3, 7 and 12 give "3_7_12", a
                // single id gives "3", and an empty Ids gives an empty string.
                var parmtersString = string.Empty;
                foreach (var id in qd.Ids)
                {
                    if (!string.IsNullOrEmpty(parmtersString))
                        parmtersString = string.Format("{0}_{1}", parmtersString, id);
                    else
                        parmtersString = id.ToString();
                }

                // IsDefault packs two flags into one value. IsDefault true writes "2" whatever
                // IsParam is; otherwise IsParam true writes "1", and anything else writes "0".
                // SQLite's integer affinity on the column stores these as integers.
                IDbDataParameter[] parms = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("Description", qd.Description),
                    _dbOperator.ParameterCreator.GetParameter("ComponentName", qd.ComponentName),
                    _dbOperator.ParameterCreator.GetParameter("CreateDate", qd.CreatedDate.ToString()),
                    _dbOperator.ParameterCreator.GetParameter("Name", qd.Name),
                    _dbOperator.ParameterCreator.GetParameter("PropType", qd.PropType),
                    _dbOperator.ParameterCreator.GetParameter("Ids", parmtersString),
                    _dbOperator.ParameterCreator.GetParameter("QdDbName", qd.QdDbName),
                    _dbOperator.ParameterCreator.GetParameter("JudgeCondition", qd.JudgeCondition),
                    _dbOperator.ParameterCreator.GetParameter("IsDefault", qd.IsDefault ? "2" : qd.IsParam ? "1" : "0")
                };

                _dbOperator.ExecuteSQL(
                    "INSERT INTO [QD_Method_Template] ([Description], [ComponentName], [CreateDate], [Name], [PropType], [Ids], [QdDbName], [JudgeCondition],[IsDefault]) VALUES (@Description, @ComponentName, @CreateDate, @Name, @PropType, @Ids, @QdDbName, @JudgeCondition,@IsDefault);",
                    parms);
            }
        }

        /// <summary>
        /// 导出工法模板信息。
        /// </summary>
        private void ExportMethodDeTemplate()
        {
            // This table has the QD template columns plus Materials, Reference, Note, CreateType
            // and the two version columns. Of the extra ones only Materials, Reference and Note
            // are written, and QdDbName, Type and Purpose are also left NULL.
            _dbOperator.ExecuteSQL(
                "CREATE TABLE [QD_Method_De_Template] (\r\n[Id] integer  PRIMARY KEY AUTOINCREMENT NOT NULL,\r\n[Description] varchar NULL,\r\n[ComponentName] varchar NULL,\r\n[CreateDate] varchar NULL,\r\n[Name] varchar NULL,\r\n[PropType] varchar NULL,\r\n[Ids] varchar NULL,\r\n[QdDbName] varchar NULL,\r\n[JudgeCondition] varchar NULL,\r\n[IsDefault] integer  NULL,\r\n[Type] varchar NULL,\r\n[Purpose] varchar NULL,\r\n[Materials] varchar NULL,\r\n[Reference] varchar NULL,\r\n[Note] varchar NULL,\r\n[CreateType] integer  NULL,\r\n[MinimumRvtVersion] varchar NULL,\r\n[MaximumRvtVersion] varchar NULL\r\n);"
                , null);
            IList<DeMethodTemplate> deTemplates = _methodTemplateMgr.GetAllDeMethodTemplates();
            foreach (DeMethodTemplate deTemplate in deTemplates)
            {
                // Uses the same underscore join as the QD templates, so an empty Ids again gives
                // an empty string.
                var parmtersString = string.Empty;
                foreach (var id in deTemplate.Ids)
                {
                    if (!string.IsNullOrEmpty(parmtersString))
                        parmtersString = string.Format("{0}_{1}", parmtersString, id);
                    else
                        parmtersString = id.ToString();
                }

                // IsDefault uses the same 2/1/0 encoding as the QD templates, with IsDefault
                // taking precedence over IsParam.
                IDbDataParameter[] parms = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("Description", deTemplate.Description),
                    _dbOperator.ParameterCreator.GetParameter("ComponentName", deTemplate.ComponentName),
                    _dbOperator.ParameterCreator.GetParameter("CreateDate", deTemplate.CreatedDate.ToString()),
                    _dbOperator.ParameterCreator.GetParameter("Name", deTemplate.Name),
                    _dbOperator.ParameterCreator.GetParameter("PropType", deTemplate.PropType),
                    _dbOperator.ParameterCreator.GetParameter("Ids", parmtersString),
                    _dbOperator.ParameterCreator.GetParameter("JudgeCondition", deTemplate.JudgeCondition),
                    _dbOperator.ParameterCreator.GetParameter("Materials", deTemplate.Materials),
                    _dbOperator.ParameterCreator.GetParameter("Reference", deTemplate.Reference),
                    _dbOperator.ParameterCreator.GetParameter("Note", deTemplate.Note),
                    _dbOperator.ParameterCreator.GetParameter("IsDefault", deTemplate.IsDefault ? "2" : deTemplate.IsParam ? "1" : "0"),
                };

                _dbOperator.ExecuteSQL(
                    "INSERT INTO [QD_Method_De_Template] ([Description], [ComponentName], [CreateDate], [Name], [PropType], [Ids], [JudgeCondition],[Materials], [Reference], [Note],[IsDefault]) VALUES (@Description, @ComponentName, @CreateDate, @Name, @PropType, @Ids, @JudgeCondition,@Materials, @Reference, @Note,@IsDefault);",
                    parms);
            }
        }


        /// <summary>
        /// 导出工法定额模板与定额子项的组合条件信息。
        /// </summary>
        private void ExportMethodQdItem()
        {
            // ResultValue and ResultCalculateSubtotal are declared but never written, so they stay
            // NULL.
            _dbOperator.ExecuteSQL(
                "CREATE TABLE [QD_Method_Qd_Item] (\r\n[Id] integer  PRIMARY KEY AUTOINCREMENT NOT NULL,\r\n[MethodName] varchar NULL,\r\n[MethodItemId] varchar NULL,\r\n[NumberText] varchar NULL,\r\n[Name] varchar NULL,\r\n[Unit] varchar NULL,\r\n[Expression] varchar NULL,\r\n[RelatedComponent] varchar NULL,\r\n[Mode] varchar NULL,\r\n[ResultValue] varchar NULL,\r\n[ResultCalculateSubtotal] interger\r\n);"
                , null);
            //重新指定数据
            IList<QdMethodTemplate> qds = _methodTemplateMgr.GetAllQdMethodTemplates();
            // The templates are fetched from the manager again rather than reused from the
            // template export.
            foreach (QdMethodTemplate qd in qds)
            {
                foreach (var id in qd.Ids)
                {
                    // Each id maps to a single QD item. An id listed by two templates is written
                    // twice, because nothing removes duplicates, and a null result would throw on
                    // the next access and roll back the whole export.
                    var item = _methodTemplateMgr.GetQdMethodQdItem(id);

                    // The @Name placeholder carries MethodName into the MethodName column, while
                    // @ItemName carries the item's Name into the Name column; keep these pairings
                    // in step with the INSERT when editing. For Mode, Merge gives "Merge" and
                    // every other value gives "CodeConversion".
                    IDbDataParameter[] parms = new[]
                    {
                        _dbOperator.ParameterCreator.GetParameter("Name", item.MethodName),
                        _dbOperator.ParameterCreator.GetParameter("MethodItemId", item.MethodItemId.ToString()),
                        _dbOperator.ParameterCreator.GetParameter("NumberText", item.NumberText),
                        _dbOperator.ParameterCreator.GetParameter("ItemName", item.Name),
                        _dbOperator.ParameterCreator.GetParameter("Unit", item.Unit),
                        _dbOperator.ParameterCreator.GetParameter("Expression", item.Expression),
                        _dbOperator.ParameterCreator.GetParameter("RelatedComponent", item.RelatedComponent),
                        _dbOperator.ParameterCreator.GetParameter("Mode", item.Mode == BriraLin.RAC.Core.DB.Enum.Mode.Merge ? "Merge" : "CodeConversion")
                    };

                    _dbOperator.ExecuteSQL(
                        "INSERT INTO [QD_Method_Qd_Item] ([MethodName], [MethodItemId], [NumberText], [Name],[Unit],[Expression], [RelatedComponent], [Mode]) VALUES (@Name,@MethodItemId,@NumberText, @ItemName,@Unit,@Expression,@RelatedComponent,@Mode);",
                        parms);
                }
            }
        }

        /// <summary>
        /// 导出工法定额模板与定额子项的组合条件信息。
        /// </summary>
        private void ExportMethodDeItem()
        {
            // DeItemId, Markup and Qualitative are declared but left NULL, since the INSERT below
            // does not name them.
            _dbOperator.ExecuteSQL(
                "CREATE TABLE [QD_Method_De_Item] (\r\n[Id] integer  PRIMARY KEY AUTOINCREMENT NOT NULL,\r\n[MethodItemId] varchar NULL,\r\n[DeItemId] varchar NULL,\r\n[NumberText] varchar NULL,\r\n[Name] varchar NULL,\r\n[Unit] varchar NULL,\r\n[Expression] varchar NULL,\r\n[CodeConversions] varchar NULL,\r\n[AssignedConversion] varchar NULL,\r\n[RelatedComponent] varchar NULL,\r\n[Markup] integer  NULL,\r\n[Mode] varchar NULL,\r\n[IsCs] integer  NULL\r\n, [Qualitative] integer\r\n);"
                , null);
            //重新指定数据
            IList<DeMethodTemplate> deTemplates = _methodTemplateMgr.GetAllDeMethodTemplates();
            foreach (DeMethodTemplate deTemplate in deTemplates)
            {
                // Each id of each DE template yields exactly one DE item row, with duplicates
                // across templates kept.
                foreach (var id in deTemplate.Ids)
                {
                    var deItem = _methodTemplateMgr.GetDeMethodDeItem(id);

                    // IsFromFriend takes precedence for Mode and gives "FriendTemplate" even when
                    // Mode is Merge. Otherwise Merge gives "Merge" and any other value gives
                    // "CodeConversion". IsCs is written as "1" or "0".
                    IDbDataParameter[] parms = new[]
                    {
                        _dbOperator.ParameterCreator.GetParameter("MethodItemId", deItem.MethodItemId.ToString()),
                        _dbOperator.ParameterCreator.GetParameter("NumberText", deItem.NumberText),
                        _dbOperator.ParameterCreator.GetParameter("Name", deItem.Name),
                        _dbOperator.ParameterCreator.GetParameter("Unit", deItem.Unit),
                        _dbOperator.ParameterCreator.GetParameter("Expression", deItem.Expression),
                        _dbOperator.ParameterCreator.GetParameter("CodeConversions", deItem.CodeConversions),
                        _dbOperator.ParameterCreator.GetParameter("AssignedConversion", deItem.AssignedConversion),
                        _dbOperator.ParameterCreator.GetParameter("RelatedComponent", deItem.RelatedComponent),
                        _dbOperator.ParameterCreator.GetParameter("Mode", deItem.IsFromFriend ?  "FriendTemplate"  : (deItem.Mode == BriraLin.RAC.Core.DB.Enum.Mode.Merge ? "Merge" : "CodeConversion")),
                        _dbOperator.ParameterCreator.GetParameter("IsCs", deItem.IsCs ? 1.ToString() : 0.ToString())
                    };

                    _dbOperator.ExecuteSQL(
                        "INSERT INTO [QD_Method_De_Item] ([MethodItemId], [NumberText], [Name], [Unit], [Expression], [CodeConversions],AssignedConversion, [RelatedComponent], [Mode],[IsCs]) VALUES (@MethodItemId,@NumberText, @Name,@Unit,@Expression,@CodeConversions,@AssignedConversion,@RelatedComponent,@Mode,@IsCs);",
                        parms);
                }
            }
        }

        /// <summary>
        /// 导出工法定额模板与定额子项的组合条件信息。
        /// </summary>
        private void ExportMethodQdDeItem()
        {
            // This table shares its column list with the DE item table, but here RelatedComponent,
            // Markup and Qualitative are left NULL.
            _dbOperator.ExecuteSQL(
                "CREATE TABLE [QD_Method_QdDe] (\r\n[Id] integer  PRIMARY KEY AUTOINCREMENT NOT NULL,\r\n[MethodItemId] varchar NULL,\r\n[DeItemId] varchar NULL,\r\n[NumberText] varchar NULL,\r\n[Name] varchar NULL,\r\n[Unit] varchar NULL,\r\n[Expression] varchar NULL,\r\n[CodeConversions] varchar NULL,\r\n[AssignedConversion] varchar NULL,\r\n[RelatedComponent] varchar NULL,\r\n[Markup] integer  NULL,\r\n[Mode] varchar NULL,\r\n[Qualitative] integer  NULL,\r\n[IsCs] integer\r\n);"
                , null);
            //重新指定数据
            IList<QdMethodTemplate> qds = _methodTemplateMgr.GetAllQdMethodTemplates();
            foreach (QdMethodTemplate qd in qds)
            {
                foreach (var id in qd.Ids)
                {
                    // Unlike the QD item lookup, this returns a collection, so one id can produce
                    // zero or many rows.
                    var deItems = _methodTemplateMgr.GetQdMethodDeItem(id);
                    foreach (var deItem in deItems)
                    {
                        // DeItemId takes the DE item's own Id, and MethodItemId comes from the
                        // item itself rather than from the loop id. Mode and IsCs follow the same
                        // rules as in the DE item export.
                        IDbDataParameter[] parms = new[]
                        {
                            _dbOperator.ParameterCreator.GetParameter("MethodItemId", deItem.MethodItemId.ToString()),
                            _dbOperator.ParameterCreator.GetParameter("DeItemId", deItem.Id.ToString()),
                            _dbOperator.ParameterCreator.GetParameter("NumberText", deItem.NumberText),
                            _dbOperator.ParameterCreator.GetParameter("Name", deItem.Name),
                            _dbOperator.ParameterCreator.GetParameter("Unit", deItem.Unit),
                            _dbOperator.ParameterCreator.GetParameter("Expression", deItem.Expression),
                            _dbOperator.ParameterCreator.GetParameter("CodeConversions", deItem.CodeConversions),
                            _dbOperator.ParameterCreator.GetParameter("AssignedConversion", deItem.AssignedConversion),
                            _dbOperator.ParameterCreator.GetParameter("Mode", deItem.IsFromFriend ?  "FriendTemplate"  : (deItem.Mode == BriraLin.RAC.Core.DB.Enum.Mode.Merge ? "Merge" : "CodeConversion")),
                            _dbOperator.ParameterCreator.GetParameter("IsCs", deItem.IsCs ? 1.ToString() : 0.ToString())
                        };

                        _dbOperator.ExecuteSQL(
                            "INSERT INTO [QD_Method_QdDe] ([MethodItemId], [DeItemId], [NumberText], [Name], [Unit], [Expression], [CodeConversions],AssignedConversion, [Mode],[IsCs]) VALUES (@MethodItemId,@DeItemId,@NumberText, @Name,@Unit,@Expression,@CodeConversions,@AssignedConversion,@Mode,@IsCs);",
                            parms);
                    }
                }
            }
        }

        /// <summary>
        /// 导出定额与匹配方式关联关系。
        /// </summary>
        private void ExportMethodQdFeature()
        {
            // Every column except Id is filled by the INSERT below.
            _dbOperator.ExecuteSQL(
                "CREATE TABLE [QD_Method_Feature] ([Id] integer  PRIMARY KEY AUTOINCREMENT NOT NULL,\r\n[MethodItemId] varchar NULL,\r\n[FeatureItemId] varchar NULL,\r\n[Feature] varchar NULL,\r\n[Variable] varchar NULL,\r\n[MergeCondition] varchar NULL,\r\n[FeatureId] varchar NULL,\r\n[IsOut] integer  NULL\r\n);"
                , null);
            //重新指定数据
            IList<QdMethodTemplate> qds = _methodTemplateMgr.GetAllQdMethodTemplates();
            foreach (QdMethodTemplate qd in qds)
            {
                foreach (var id in qd.Ids)
                {
                    // Each id returns zero or more features, and each feature becomes one row.
                    var features = _methodTemplateMgr.GetQdMethodFeature(id);
                    foreach (var feature in features)
                    {
                        // FeatureItemId holds the feature record's own Id and FeatureId holds its
                        // FeatureId property. IsOut is passed without string conversion, unlike
                        // the flags in the other exporters.
                        IDbDataParameter[] parms = new[]
                        {
                            _dbOperator.ParameterCreator.GetParameter("MethodItemId", feature.MethodItemId.ToString()),
                            _dbOperator.ParameterCreator.GetParameter("FeatureItemId", feature.Id.ToString()),
                            _dbOperator.ParameterCreator.GetParameter("Feature", feature.Feature),
                            _dbOperator.ParameterCreator.GetParameter("Variable", feature.Variable),
                            _dbOperator.ParameterCreator.GetParameter("MergeCondition", feature.MergeCondition),
                            _dbOperator.ParameterCreator.GetParameter("FeatureId", feature.FeatureId.ToString()),
                            _dbOperator.ParameterCreator.GetParameter("IsOut", feature.IsOut)
                        };

                        _dbOperator.ExecuteSQL(
                            "INSERT INTO [QD_Method_Feature] ([MethodItemId], [FeatureItemId], [Feature], [Variable], [MergeCondition], [FeatureId],[IsOut]) VALUES (@MethodItemId,@FeatureItemId,@Feature, @Variable,@MergeCondition,@FeatureId,@IsOut);",
                            parms);
                    }
                }
            }
        }
    }
}
