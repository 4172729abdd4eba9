/*
 * Uploads usage data to a remote operator service: behavior records taken from the shared
 * Behaviors.Behavior queue, log rows read from the local database and matched against
 * Timing.Timing.GetLogInfo(), and an install-environment record built from local config plus
 * hardware bytes supplied by the caller. Each public method passes its work to
 * HttpClientHelper.Instance.AsyncDo as a delegate. Each delegate that contacts the server builds a
 * fresh UserBehaviorsDataOperatorClientAdapter around a client from CreateClient. Local database
 * access borrows an operator from DbOperatorPool and returns it through UseLocalDbOperator as soon
 * as the query or config write ends. The "A" variants return a count or result instead of calling
 * Timing.Clock.CheckDog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.Framework.Database;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using LogState;
using System.Linq;
using System.IO;
using System.Management;

namespace BriraLin.RAC.ExtensionService.Impl
{
    /// <summary>
    /// Registered with MEF under IUserBehaviorsDataService, so importers receive it through that
    /// interface contract.
    /// </summary>
    [Export(typeof(IUserBehaviorsDataService))]
    public class UserBehaviorsDataService : ClientServiceBase, IUserBehaviorsDataService
    {
        public void SaveProjectBehaviorInfo(ProjectBehaviorInfo f)
        {
            // Returns at once; the adapter call runs inside the AsyncDo delegate, and its result
            // becomes the delegate's value.
            HttpClientHelper.Instance.AsyncDo(delegate
            {
                var adapter = new UserBehaviorsDataOperatorClientAdapter
                {
                    OperatorClient = base.CreateClient<IProcDataOperator>()
                };

                return adapter.SaveProjectBehaviorInfo(f);
            });
        }


        /// <summary>
        /// Forwards the command string the same way: a new client, one adapter call, all inside
        /// AsyncDo.
        /// </summary>
        public void UseCommand(string f)
        {
            HttpClientHelper.Instance.AsyncDo(delegate
            {
                var adapter = new UserBehaviorsDataOperatorClientAdapter
                {
                    OperatorClient = base.CreateClient<IProcDataOperator>()
                };

                return adapter.UseCommand(f);
            });
        }

        public void SendBehaviorsToServer(string token)
        {
            int behaviorServerMarking = Timing.Clock.Stamp();
            // isDog is fixed at true, so a pass that sends anything ends in
            // Timing.Clock.CheckDog() rather than in another call to this method.
            bool isDog = true;
            HttpClientHelper.Instance.AsyncDo(() =>
            {
                var adapter = new UserBehaviorsDataOperatorClientAdapter
                {
                    OperatorClient = base.CreateClient<IProcDataOperator>()
                };
                int count = 0;
                // Sends at most 1000 non-null behaviors per pass. Null entries are dequeued and
                // dropped without counting toward the cap, so one pass can remove more than 1000
                // items. Whatever is left waits for a later call.
                while (Behaviors.Behavior.Count > 0 && count < 1000)
                {
                    var bv = Behaviors.Behavior.Dequeue();
                    if (bv != null)
                    {
                        adapter.SaveProjectBehaviorInfo(bv.BehaviorInfo);
                        count++;
                    }
                }

                if (count > 0)
                {
                    // service_token is updated only when at least one behavior was sent.
                    service_token = token;
                    if (isDog)
                    {
                        Timing.Clock.CheckDog();
                    }
                    else
                    {
                        SendBehaviorsToServer(token);
                    }
                }
                return true;
            });
        }

        /// <summary>
        /// Counts failures in behaviorErrorCount and retries only while the count is below
        /// ERROR_LIMIT. The counter is not reset here, so once the limit is reached later calls
        /// only increment it.
        /// </summary>
        void DealError(string token, bool isDog)
        {
            behaviorErrorCount++;
            if (behaviorErrorCount < ERROR_LIMIT)
            {
                if (isDog)
                {
                    Timing.Clock.CheckDog();
                }
                else
                {
                    SendBehaviorsToServer(token);
                }
            }
        }

        public void SendLogsToServer(string token)
        {
            int logServerMarking = Timing.Clock.Stamp();
            bool isDog = true;
            var lastUploadLogDate = default(DateTime);
            HttpClientHelper.Instance.AsyncDo(() =>
            {
                // The pooled operator is returned right after the query and before any upload, so
                // it is not held during the network calls.
                var localOperator = GetLocalDbOperator();
                string logServerSql = GetLogSql(localOperator);
                var dt = localOperator.ExecuteQuery(logServerSql);
                UseLocalDbOperator(localOperator);


                if (dt.Rows.Count > 0)
                {
                    // Select is lazy, but the Queue constructor enumerates it at once. After this
                    // line lastUploadLogDate therefore holds the last row's ModifiedTime. For
                    // example, rows stamped 10:00 and 10:05 leave it at 10:05.
                    var logQueue = new Queue<LogUploadState>(dt.AsEnumerable().Select(p =>
                    {
                        lastUploadLogDate = p.Field<DateTime>("ModifiedTime");
                        return new LogUploadState(p);
                    }));

                    var logInfos = GetLogInfos();
                    if (logInfos == null)
                        return true;
                    var logs = logInfos.ToList();
                    // When GetLogInfos returns entries, the marker becomes their latest Date
                    // instead, replacing the value taken from the rows.
                    if (logs.Count > 0)
                        lastUploadLogDate = logs.Max(p =>p.Date);

                    var adapter = new UserBehaviorsDataOperatorClientAdapter
                    {
                        OperatorClient = base.CreateClient<IProcDataOperator>()
                    };
                    int count = 0;

                    // A row is uploaded only if some entry in logs Equals it. Every equal entry is
                    // then removed, so a duplicate row later in the queue finds no match and is
                    // skipped. Unmatched rows are dequeued and dropped. The cap of 1000 counts
                    // uploads, not rows examined.
                    while (logQueue.Count > 0 && count < 1000)
                    {
                        var log = logQueue.Dequeue();
                        if (log != null && logs.Any(p => p.Equals(log)))
                        {
                            adapter.SaveProjectLogInfo(log.LogInfo);
                            logs.RemoveAll(p => p.Equals(log));
                            count++;
                        }
                    }

                    // The marker is persisted only when no row was uploaded. A pass that uploads
                    // anything leaves LAST_UPLOAD_LOGS unchanged and calls CheckDog instead.
                    if (count > 0)
                    {
                        service_token = token;
                        if (isDog)
                        {
                            Timing.Clock.CheckDog();
                        }
                        else
                        {
                            SendLogsToServer(token);
                        }
                    }
                    else
                    {
                        // A second operator is borrowed because the first was already returned to
                        // the pool. The stored text puts a colon, not a period, before the
                        // milliseconds.
                        localOperator = GetLocalDbOperator();
                        localOperator.BeginTransaction();
                        localOperator[BC.ConfigKey.LAST_UPLOAD_LOGS] = lastUploadLogDate.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        localOperator.CommitTransaction();
                        UseLocalDbOperator(localOperator);
                        logs.Clear();
                        logs.TrimExcess();
                    }
                }
                return true;
            });
        }

        /// <summary>
        /// Shares localErrorCount with the install-environment DealError overload, so failures of
        /// either kind use the same ERROR_LIMIT budget.
        /// </summary>
        void DealLogError(string token, bool isDog)
        {
            localErrorCount++;
            if (localErrorCount < ERROR_LIMIT)
            {
                if (isDog)
                {
                    Timing.Clock.CheckDog();
                }
                else
                {
                    SendLogsToServer(token);
                }
            }
        }

        IList<LogUploadState> GetLogInfos()
        {
            // Any failure is logged and returned as null, so callers can skip the pass without
            // moving the upload marker.
            try
            {
                return Timing.Timing.GetLogInfo();
            }
            catch (Exception ex)
            {
                Timing.Timing.Write(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Reads SerialNumber from the first Win32_PhysicalMedia instance only, trims it and gzips
        /// the text. Any exception from the WMI query, the property read or the compression is
        /// swallowed and yields null.
        /// </summary>
        byte[] GetGzipHardwareInfo(IEnumerable<LogUploadState> logInfos)
        {
            try
            {
                string hardwareInfo;
                using (var searcher = new ManagementObjectSearcher("Select SerialNumber From Win32_PhysicalMedia"))
                using (var collection = searcher.Get())
                {
                    var enumerator = collection.GetEnumerator();
                    enumerator.MoveNext();
                    var item = enumerator.Current as ManagementObject;
                    hardwareInfo = item["SerialNumber"].ToString().Trim();
                }
                var csv = hardwareInfo;
                return GZip.Compress(csv);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes the LOG_POS_CAPACITY file under the application data path on a background task.
        /// The catch covers only starting the task; an exception from File.Delete surfaces on the
        /// task, not here.
        /// </summary>
        void BackupLogPosCapacity()
        {
            try
            {
                Task.Factory.StartNew(delegate
                {
                    var logpath = Path.Combine(PathHelp.ApplicationDataPath(), BC.FileName.LOG_POS_CAPACITY);
                    if (File.Exists(logpath))
                    {
                        File.Delete(logpath);
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        private IDbOperator GetLocalDbOperator()
        {
            var localOperator = DbOperatorPool.Instance.GetInstance();
            return localOperator;
        }

        /// <summary>
        /// Every GetLocalDbOperator call in this class is paired with this method. Because of the
        /// as-cast, an instance that is not a DbOperator reaches ClosedInstance as null.
        /// </summary>
        private void UseLocalDbOperator(IDbOperator operator1)
        {
            CloseLocalDbOperator(operator1 as DbOperator);
        }

        private void CloseLocalDbOperator(DbOperator operator1)
        {
            DbOperatorPool.Instance.ClosedInstance(operator1);
        }

        public void SendInstallEnvironment(string token, Func<byte[]> doGetHardwareInfo)
        {
            bool isDog = true;
            HttpClientHelper.Instance.AsyncDo(delegate
            {
                var localOperator = GetLocalDbOperator();
                // Both branches read client_project_identity, aliased ClientProjectIdentity; the
                // getter column tells the loop below which field the value fills.
                var dt = localOperator.ExecuteQuery(@"
select 
p.client_project_identity ClientProjectIdentity,
c.getter getter 
from
ConfigParams c inner join projects p on 
(c.getter = '@_PROFESSIONAL' and Name='PRO_PROJECT_IDENTITY') 
or (c.getter = '@_POSITION' and Name='INSTALL_POSITION')");
                UseLocalDbOperator(localOperator);

                InstallEnvironmentInfo info = new InstallEnvironmentInfo();
                // If several rows share a getter, the last one read wins. A getter with no row
                // leaves its field unset.
                foreach (System.Data.DataRow row in
                    dt.Rows)
                {
                    var getter = row["getter"].ToString();
                    if (getter == "@_PROFESSIONAL")
                    {
                        var value = row["ClientProjectIdentity"].ToString();
                        info.ProfessionalCode = value;
                    }
                    else if (getter == "@_POSITION")
                    {
                        var value = row["ClientProjectIdentity"].ToString();
                        info.InstallPosition = value;
                    }
                }
                // doGetHardwareInfo is invoked inside the AsyncDo delegate, not when
                // SendInstallEnvironment is called. Its bytes go through
                // RallaTra.CloudService.GZip before being sent.
                info.HardwareInfo = RallaTra.CloudService.GZip.Compress(doGetHardwareInfo());

                var adapter = new UserBehaviorsDataOperatorClientAdapter
                {
                    OperatorClient = base.CreateClient<IProcDataOperator>()
                };

                var result = adapter.SaveInstallEnvironmentInfo(info);
                // A result of -1 from SaveInstallEnvironmentInfo is treated as failure. With isDog
                // true this leads to CheckDog, and the result is returned in both cases.
                if(result == -1)
                {
                    if (isDog)
                    {
                        Timing.Clock.CheckDog();
                    }
                    else
                    {
                        SendInstallEnvironment(token, doGetHardwareInfo);
                    }
                }
                return result;
            });
        }

        /// <summary>
        /// Retries the install upload only while localErrorCount is below ERROR_LIMIT; the counter
        /// is not reset here.
        /// </summary>
        void DealError(string token, Func<byte[]> doGetHardwareInfo,bool isDog)
        {
            localErrorCount++;
            if (localErrorCount < ERROR_LIMIT)
            {
                if (isDog)
                {
                    Timing.Clock.CheckDog();
                }
                else
                {
                    SendInstallEnvironment(token, doGetHardwareInfo);
                }
            }
        }


        /// <summary>
        /// Performs the same capped drain as SendBehaviorsToServer, but returns the number of
        /// behaviors sent and does not set service_token or call CheckDog.
        /// </summary>
        public void SendABehaviorsToServer(string token)
        {
            HttpClientHelper.Instance.AsyncDo(delegate
            {
                var adapter = new UserBehaviorsDataOperatorClientAdapter
                {
                    OperatorClient = base.CreateClient<IProcDataOperator>()
                };
                int count = 0;
                while (Behaviors.Behavior.Count > 0 && count < 1000)
                {
                    var bv = Behaviors.Behavior.Dequeue();
                    if (bv != null)
                    {
                        adapter.SaveProjectBehaviorInfo(bv.BehaviorInfo);
                        count++;
                    }
                }
                return count;
            });
        }

        /// <summary>
        /// Returns -1 when the query finds no rows, 0 when GetLogInfos fails, and otherwise the
        /// number uploaded. Unlike SendLogsToServer, it writes the marker after every pass that had
        /// rows, whether or not anything was uploaded.
        /// </summary>
        public void SendALogsToServer(string token)
        {
            HttpClientHelper.Instance.AsyncDo(delegate
            {
                var localOperator = GetLocalDbOperator();
                string logServerSql = GetLogSql(localOperator);
                var dt = localOperator.ExecuteQuery(logServerSql);
                UseLocalDbOperator(localOperator);

                if (dt.Rows.Count > 0)
                {
                    // The query returned rows, so the last row is never null here. Its
                    // ModifiedTime becomes the marker regardless of whether any log matched,
                    // unless the pass stops at the cap before reaching it.
                    var row = dt.AsEnumerable().LastOrDefault();
                    var lastUploadLogDate = row.Field<DateTime>("ModifiedTime");
                    var logQueue = new Queue<LogUploadState>(from p in dt.AsEnumerable() select new LogUploadState(p));
                    var logInfos = GetLogInfos();
                    if (logInfos == null)
                        return 0;
                    var logs = logInfos.ToList();
                    var adapter = new UserBehaviorsDataOperatorClientAdapter
                    {
                        OperatorClient = base.CreateClient<IProcDataOperator>()
                    };
                    int count = 0;

                    while (logQueue.Count > 0 && count < 1000)
                    {
                        var log = logQueue.Dequeue();
                        if (log != null && logs.Any(p => p.Equals(log)))
                        {
                            adapter.SaveProjectLogInfo(log.LogInfo);
                            logs.RemoveAll(p => p.Equals(log));
                            count++;
                        }
                    }
                    // If the cap stopped the loop, the marker moves to the last row dequeued. For
                    // example, 5 rows with 2 still queued give index 5 - 2 - 1 = 2, which is the
                    // third row.
                    if (logQueue.Count > 0)
                        lastUploadLogDate = dt.Rows[dt.Rows.Count - logQueue.Count - 1].Field<DateTime>("ModifiedTime");
                    localOperator = GetLocalDbOperator();
                    localOperator.BeginTransaction();
                    localOperator[BC.ConfigKey.LAST_UPLOAD_LOGS] = lastUploadLogDate.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    localOperator.CommitTransaction();
                    UseLocalDbOperator(localOperator);
                    return count;
                }
                else
                {
                    return -1;
                }
            });
        }

        /// <summary>
        /// Uses the same query and packing as SendInstallEnvironment but does no -1 handling; the
        /// adapter's result is simply the delegate's value.
        /// </summary>
        public void SendAInstallEnvironment(string token, Func<byte[]> doGetHardwareInfo)
        {
            HttpClientHelper.Instance.AsyncDo(delegate
            {
                var localOperator = GetLocalDbOperator();
                var dt = localOperator.ExecuteQuery(@"
select 
p.client_project_identity ClientProjectIdentity,
c.getter getter 
from
ConfigParams c inner join projects p on 
(c.getter = '@_PROFESSIONAL' and Name='PRO_PROJECT_IDENTITY') 
or (c.getter = '@_POSITION' and Name='INSTALL_POSITION')");
                UseLocalDbOperator(localOperator);

                InstallEnvironmentInfo info = new InstallEnvironmentInfo();
                foreach (System.Data.DataRow row in
                    dt.Rows)
                {
                    var getter = row["getter"].ToString();
                    if (getter == "@_PROFESSIONAL")
                    {
                        var value = row["ClientProjectIdentity"].ToString();
                        info.ProfessionalCode = value;
                    }
                    else if (getter == "@_POSITION")
                    {
                        var value = row["ClientProjectIdentity"].ToString();
                        info.InstallPosition = value;
                    }
                }
                info.HardwareInfo = RallaTra.CloudService.GZip.Compress(doGetHardwareInfo());

                var adapter = new UserBehaviorsDataOperatorClientAdapter
                {
                    OperatorClient = base.CreateClient<IProcDataOperator>()
                };

                return adapter.SaveInstallEnvironmentInfo(info);
            });
        }
    }
}
