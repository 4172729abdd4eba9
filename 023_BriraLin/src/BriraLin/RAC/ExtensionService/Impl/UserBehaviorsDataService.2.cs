/*
 * Records user activity in a local SQLite database and ships diagnostics to a remote
 * user-behaviours web service. Each save-project report and each command use is inserted in its
 * own transaction, through an operator from CreateSQLiteDbOperator, which creates the database
 * file and its Message and UseCommand tables on demand. SendBehaviorsToServer uploads the whole
 * database file, then clears the tables and deletes the file. SendLogsToServer zips the dated log
 * files that are due, and SendInstallEnvironment reports add-in and hardware information. All
 * three uploads run on thread-pool threads through BeginInvoke, return at once, and only log their
 * failures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using BriraLin.ExterenalService.Core;
using BriraLin.ExterenalService.Core.DataContract;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.ExtensionService.Impl.Utils;
using System.ComponentModel.Composition;
using System.IO.Packaging;
using System.Text.RegularExpressions;
using BriraLin.RAC.ExtensionService.Impl.InstallInfo;
using System.Data;
using UserBehaviorProxy;

namespace BriraLin.RAC.ExtensionService.Impl
{
    [Export(typeof(IUserBehaviorsDataService))]
    public class UserBehaviorsDataService : ClientServiceBase, IUserBehaviorsDataService
    {
        /// <summary>
        /// 保存点击投影保存工程时的统计信息到本地
        /// </summary>
        /// <param name="projectInfo"></param>
        public void SaveProjectBehaviorInfo(ProjectBehaviorInfo projectInfo)
        {
            // Any failure, including one while creating or opening the database, is caught and
            // logged only at Debug level, so it does not reach the caller.
            try
            {
                using (IDbOperator dbOperator = CreateSQLiteDbOperator())
                {
                    //启动事务
                    using (IDbTransaction dbTransaction = dbOperator.BeginTransaction())
                    {
                        //parameters
                        IDbDataParameter projectNameParameter = dbOperator.ParameterCreator.GetParameter("ProjectName", projectInfo.DocName);
                        // Numeric values pass through ToString because the Message columns are
                        // NCHAR text; a size of 1024 is stored as the text "1024", and any
                        // non-integer value is formatted with the current culture.
                        IDbDataParameter sizeParameter = dbOperator.ParameterCreator.GetParameter("Size", projectInfo.Size.ToString());
                        IDbDataParameter layerCountParameter = dbOperator.ParameterCreator.GetParameter("LayerCount", projectInfo.LayerCount.ToString());
                        IDbDataParameter qdDeleLibParameter = dbOperator.ParameterCreator.GetParameter("QdDelLib", projectInfo.QdDeLib);
                        IDbDataParameter componentCountParameter = dbOperator.ParameterCreator.GetParameter("ComponentCount", projectInfo.ComponentCount.ToString());
                        IDbDataParameter areaParameter = dbOperator.ParameterCreator.GetParameter("Area", projectInfo.Area.ToString());
                        IDbDataParameter operatorDateParameter = dbOperator.ParameterCreator.GetParameter("OperatorDate", projectInfo.OperationDate);

                        // Each parameter name matches one @ placeholder in the insert statement
                        // below.
                        IDbDataParameter[] parameters = 
                        { 
                            projectNameParameter, 
                            sizeParameter,
                            layerCountParameter,
                            qdDeleLibParameter,
                            componentCountParameter,
                            areaParameter,
                            operatorDateParameter
                        };

                        //保存起来
                        dbOperator.ExecuteSQL("insert into Message(ProjectName,Size,LayerCount,QdDelLib,ComponentCount,Area,OperatorDate) values(@ProjectName,@Size,@LayerCount,@QdDelLib,@ComponentCount,@Area,@OperatorDate) ", parameters);

                        //提交事务
                        dbTransaction.Commit();
                    }
                }

            }
            catch (Exception e)
            {
                FrameworkSetting.Logger.Debug("点击投影保存工程时Log信息保存失败", e);
            }
        }

        /// <summary>
        /// 使用某个命令
        /// </summary>
        /// <param name="commandName"></param>
        public void UseCommand(string commandName)
        {
            try
            {
                using (IDbOperator dbOperator = CreateSQLiteDbOperator())
                {
                    //启动事务
                    using (IDbTransaction dbTransaction = dbOperator.BeginTransaction())
                    {
                        //parameters
                        IDbDataParameter commandParameter = dbOperator.ParameterCreator.GetParameter("CommandName", commandName);
                        // The timestamp is the local clock at the moment of the call, not a UTC
                        // value.
                        IDbDataParameter dateParameter = dbOperator.ParameterCreator.GetParameter("Date", DateTime.Now);
                        IDbDataParameter[] parameters = { commandParameter, dateParameter };

                        //保存起来
                        dbOperator.ExecuteSQL("insert into UseCommand(CommandName,Date) values(@CommandName,@Date)", parameters);

                        //提交事务
                        dbTransaction.Commit();
                    }
                }

            }
            catch (Exception e)
            {
                FrameworkSetting.Logger.Debug("点击投影保存工程时Log信息保存失败", e);
            }
        }

        /// <summary>
        /// 上传行为日志文件
        /// </summary>
        /// <param name="token"></param>
        public void SendBehaviorsToServer(string token)
        {
            // Nothing is uploaded when no database file exists, which is also the state right
            // after a successful upload, because DeleleBehaviorTable deletes the file.
            if (File.Exists(CoreSetting.UserBehaviorsPath))
            {
                Action uploadAction = () =>
                {
                    try
                    {
                        byte[] buffer = null;
                        using (FileStream fileStream = new FileStream(CoreSetting.UserBehaviorsPath, FileMode.Open, FileAccess.Read))
                        {
                            // The whole SQLite file is read into memory and sent as raw bytes, so
                            // the server receives the database itself rather than extracted rows.
                            buffer = new byte[fileStream.Length];
                            fileStream.Read(buffer, 0, buffer.Length);
                        }

                        UserBehaviorMessage message = new UserBehaviorMessage();
                        message.Data = buffer;
                        message.Token = token;


                        // Local data is cleared only after UploadUserBehaviors returns; if the
                        // upload throws, the catch skips the deletion and the same file is sent
                        // again on the next call.
                        UserBehaviorsClient proxy = new UserBehaviorsClient();
                        proxy.UploadUserBehaviors(message);

                        //删除数据
                        DeleleBehaviorTable();

                    }
                    catch (Exception e)
                    {
                        FrameworkSetting.Logger.Error("上传行为日志出错", e);
                    }
                };

                // BeginInvoke queues the lambda on a thread-pool thread and returns immediately;
                // with no callback and no EndInvoke, the caller gets no result and learns of
                // errors only through the log.
                uploadAction.BeginInvoke(null, null);
            }
        }

        /// <summary>
        /// 发送行为日志
        /// </summary>
        /// <param name="token"></param>
        public void SendLogsToServer(string token)
        {
            //启动一个线程上传日志
            Action uploadLogs = () =>
                {
                    try
                    {
                        //获取日志文件列表
                        IList<LogFileEntry> fileNames = GetLogFilesPathList();

                        //获取上次上传的时间  
                        UserBehaviorsClient client = new UserBehaviorsClient(); 
                        // The server's last upload date decides which local log files are due;
                        // this call and the later UploadLogs share one client instance.
                        DateTime lastUploadDate = client.GetLastUploadLogDate(token);

                        //获取最近上传之间的所有文件
                        var willUploadFiles = from fileName in fileNames 
                                              where fileName.Date >= lastUploadDate.Date && fileName.Date < DateTime.Now.Date 
                                              select fileName;

                        // The query keeps files dated from the day of the last upload up to
                        // yesterday. If the last upload was three days ago, that day's file and
                        // the next two are sent, while today's file is left out. The query is
                        // lazy, so it is evaluated here and again when the files are zipped.
                        if (willUploadFiles.Any())
                        {
                            //压缩后上传日志文件
                            byte[] zipFilesBuffer = GetFilesZipBuffy(willUploadFiles);

                            // A null or empty zip buffer ends the run without calling UploadLogs.
                            if (zipFilesBuffer != null && zipFilesBuffer.Length > 0)
                            {

                                var uploadLogMessage = new UserLogMessage()
                                {
                                    Token = token,
                                    Data = zipFilesBuffer
                                };
                                //调用webservice进行上传
                                client.UploadLogs(uploadLogMessage);
                            }
                        }
                    }
                    catch (Exception logEx)
                    {
                        FrameworkSetting.Logger.Error("发送行为日志出错", logEx);
                    }
                };

            // Unlike SendBehaviorsToServer, this queues the background work without a local check
            // first; a missing log folder just yields an empty list and no upload.
            uploadLogs.BeginInvoke(null, null);
        }


        /// <summary>
        /// 返回之前遗留的文件文件信息
        /// </summary>
        /// <returns></returns>
        private IList<LogFileEntry> GetLogFilesPathList()
        {
            List<LogFileEntry> fileNames = new List<LogFileEntry>();
            DirectoryInfo dircoryInfo = new DirectoryInfo(FrameworkSetting.LogFolder);
            if (dircoryInfo.Exists)
            {

                // Matches names of the form rac.connect.YYYY_M_D.log with a one- or two-digit
                // month and day. The pattern is not anchored, so a name that merely contains such
                // text also matches, and files that do not match are ignored.
                Regex regex = new Regex("rac\\.connect\\.(\\d{4})_(\\d{1,2})_(\\d{1,2})\\.log");
                foreach (FileInfo file in dircoryInfo.GetFiles())
                {
                    string fileName = file.Name;
                    Match match = regex.Match(fileName);
                    if (match != null && match.Success)
                    {
                        // The captured digits go straight into the DateTime constructor; a name
                        // with an impossible value such as month 13 throws there, and the
                        // exception ends the whole SendLogsToServer run in its catch.
                        int year = int.Parse(match.Groups[1].Value);
                        int month = int.Parse(match.Groups[2].Value);
                        int day = int.Parse(match.Groups[3].Value);

                        fileNames.Add(new LogFileEntry()
                        {
                            Date = new DateTime(year, month, day),
                            File = file
                        });
                    }
                }
            }

            return fileNames;
        }

        /// <summary>
        /// 返回压缩后的文件
        /// </summary>
        /// <param name="willUploadFiles"></param>
        /// <returns></returns>
        private byte[] GetFilesZipBuffy(IEnumerable<LogFileEntry> willUploadFiles)
        {
            // Enumerating the lazy query here applies the date filter again, and only each file's
            // full path is passed on to ZipHelper.
            IEnumerable<string> filePathList = willUploadFiles.Select(o => o.File.FullName);
            return ZipHelper.ZipFilesToByteArray(filePathList, CompressionOption.Normal);
        }

        /// <summary>
        /// 删除Message表和动作记录表
        /// </summary>
        private void DeleleBehaviorTable()
        {
            // Errors are logged and swallowed, so a failed clean-up leaves the rows and the file
            // in place while SendBehaviorsToServer's lambda still ends normally.
            try
            {
                using (IDbOperator dbOperator = CreateSQLiteDbOperator())
                {
                    //启动事务
                    using (IDbTransaction dbTransaction = dbOperator.BeginTransaction())
                    {
                        // The tables are emptied inside one transaction before the file is
                        // removed; CreateSQLiteDbOperator has just ensured that both tables exist,
                        // so these checks normally pass.
                        if (dbOperator.IsTableExist("Message"))
                        {
                            dbOperator.ExecuteSQL("delete from Message", null);
                        }

                        if (dbOperator.IsTableExist("UseCommand"))
                        {
                            dbOperator.ExecuteSQL("delete from UseCommand", null);
                        }

                        //提交事务
                        dbTransaction.Commit();
                    }
                }

                // The file is deleted only after the operator's using block has ended; the next
                // CreateSQLiteDbOperator call then recreates an empty database with both tables.
                if (File.Exists(CoreSetting.UserBehaviorsPath))
                {
                    File.Delete(CoreSetting.UserBehaviorsPath);
                }

            }
            catch (Exception e)
            {
                FrameworkSetting.Logger.Error("删除数据库失败", e);
            }
        }

        /// <summary>
        /// 取得非密码的数据库访问
        /// </summary>
        /// <returns></returns>
        private IDbOperator CreateSQLiteDbOperator()
        {
            // The database lives at the same path that SendBehaviorsToServer uploads and
            // DeleleBehaviorTable deletes, and the connection string carries no password.
            string dbPath = CoreSetting.UserBehaviorsPath;
            DbOperator dbOperator = new DbOperator("Data Source=" + dbPath, DbCategory.SQLite);
            if (!File.Exists(dbPath))
            {
                if (!Directory.Exists(CoreSetting.TempFolder))
                {
                    Directory.CreateDirectory(CoreSetting.TempFolder);
                }

                dbOperator.CreateFile(dbPath, DbCategory.SQLite);
            }

            // The operator is returned open and the caller owns it; every caller in this class
            // disposes it with a using block.
            dbOperator.Open();

            // Table creation runs on every call in its own transaction, so a database deleted
            // after an upload gets both tables back before any insert.
            using (IDbTransaction tran = dbOperator.BeginTransaction())
            {
                CreateMessageTable(dbOperator);
                CreateUseCommandTable(dbOperator);
                tran.Commit();
            }

            return dbOperator;
        }

        /// <summary>
        /// SQLite gives NCHAR columns text affinity and does not enforce the declared lengths, so a
        /// project name longer than 200 characters is still stored.
        /// </summary>
        private void CreateMessageTable(IDbOperator dbOperator)
        {
            //如果表存在无须创建
            if (dbOperator.IsTableExist("Message"))
            {
                return;
            }

            //建立表的语句
            string createSql =
             @"CREATE TABLE Message
                (
	                [Id][INTEGER] NOT NULL PRIMARY KEY AUTOINCREMENT,
	                [ProjectName][NCHAR](200) NULL,
	                [Size] [NCHAR](1000) NULL,
	                [LayerCount][NCHAR](1000) NULL,
	                [QdDelLib][NCHAR](1000) NULL,
	                [ComponentCount][NCHAR](1000) NULL,
	                [Area][NCHAR](1000) NULL,
	                [OperatorDate][DATETIME] NULL
                );
               ";

            //创建Message表
            dbOperator.ExecuteSQL(createSql, null);
        }

        /// <summary>
        /// Takes the concrete DbOperator, unlike CreateMessageTable; its only caller passes the
        /// DbOperator it has just built. Date holds the local timestamp written by UseCommand.
        /// </summary>
        private void CreateUseCommandTable(DbOperator dbOperator)
        {
            //如果表存在无须创建
            if (dbOperator.IsTableExist("UseCommand"))
            {
                return;
            }

            //建立表的语句
            string createSql =
        @"CREATE TABLE UseCommand(
	        [Id][INTEGER] NOT NULL PRIMARY KEY AUTOINCREMENT,
	        [CommandName][NCHAR](200) NULL,
	        [Date][Datetime] NULL)
             ";

            //创建表
            dbOperator.ExecuteSQL(createSql, null);
        }

        /// <summary>
        /// 上报安装环境
        /// </summary>
        public void SendInstallEnvironment(string token, Func<byte[]> doGetHardwareInfo)
        {
            // As with the other uploads, the work runs on a thread-pool thread through the
            // BeginInvoke at the end, and errors are only logged.
            var task = new Action(() =>
            {
                try
                {
                    // AppAddInInfo
                    var appAddInInfo = AddInExtension.GetAddInInformation();

                    // 获取硬件信息
                    byte[] addHardwareInfo = null;
                    // The hardware callback is optional: when it is null, Data is sent as null;
                    // when it is given, it runs on the background thread, not on the caller's.
                    if (doGetHardwareInfo != null)
                    {
                        addHardwareInfo = doGetHardwareInfo();
                    }

                    var message = new UserInstallEnvironment()
                                      {
                                          Token = token,
                                          AppAddInInfo = appAddInInfo,
                                          Data = addHardwareInfo
                                      };

                    var proxy = new UserBehaviorsClient();
                    proxy.UploadInstallEnvironment(message);
                    
                }
                catch(Exception e)
                {
                    FrameworkSetting.Logger.Error("上报机器环境出错", e);
                }
            });
            task.BeginInvoke(null, null);
        }

        /// <summary>
        /// The user-behaviours service is the one service these uploads go to; the A-prefixed
        /// calls of the interface take the same arguments and go through the uploads above.
        /// </summary>
        public void SendABehaviorsToServer(string token)
        {
            SendBehaviorsToServer(token);
        }

        /// <summary>
        /// Returns as soon as SendLogsToServer has queued its background work; the upload itself
        /// runs later.
        /// </summary>
        public void SendALogsToServer(string token)
        {
            SendLogsToServer(token);
        }

        public void SendAInstallEnvironment(string token, Func<byte[]> doGetHardwareInfo)
        {
            SendInstallEnvironment(token, doGetHardwareInfo);
        }
    }
}
