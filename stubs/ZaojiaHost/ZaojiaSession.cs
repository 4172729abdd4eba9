// Stand-in for the cost program's (造价) session, answered to the take-off add-in at its start (GclZaojiaAPI's
// IZaojiaSession). It records what the add-in registers: the take-off document active at RegisterDoc, with its
// project info and the workset and quantities it hands over, and answers the other calls plainly (window state,
// saves, connection). The cost program itself is another program and is not rebuilt here.
using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.GclZaojiaAPI.Zaojia;

namespace ZaojiaHost
{
    public class ZaojiaSession : IZaojiaSession
    {
        private readonly IGclSession _gclSession;
        private readonly WorksetManager _worksetManager = new WorksetManager();
        private bool _connected = true;

        public ZaojiaSession(IGclSession gclSession)
        {
            _gclSession = gclSession;
            Registrations = new Dictionary<Guid, Registration>();
        }

        /// <summary>
        /// What each registered take-off document handed over, by document id.
        /// </summary>
        public IDictionary<Guid, Registration> Registrations { get; private set; }

        /// <summary>
        /// Whether the cost program's window is in front (activated and not minimised since).
        /// </summary>
        public bool IsActive { get; private set; }

        public int SaveCount { get; private set; }

        public IWorksetManager WorksetManager
        {
            get { return _worksetManager; }
        }

        public string Area { get; set; }

        public void ActivateZaoJia()
        {
            IsActive = true;
        }

        public void MinimizeZaoJia()
        {
            IsActive = false;
        }

        /// <summary>
        /// The active take-off document's last workset becomes the active one.
        /// </summary>
        public void OpenLastWorkset()
        {
            var doc = _gclSession == null ? null : _gclSession.ActiveDoc;
            if (doc != null && doc.LastWorkset != null)
            {
                _worksetManager.AddWorkset(doc.LastWorkset);
            }
        }

        /// <summary>
        /// Takes the active take-off document: its project, its last workset and the quantities that workset holds
        /// now; the workset becomes the active one. Without an active document nothing is registered.
        /// </summary>
        public void RegisterDoc()
        {
            var doc = _gclSession == null ? null : _gclSession.ActiveDoc;
            if (doc == null)
            {
                return;
            }
            var workset = doc.LastWorkset;
            Registrations[doc.Id] = new Registration
            {
                Doc = doc,
                ProjectInfo = doc.ProjectInfo,
                Workset = workset,
                Quantities = workset == null ? null : workset.QuantityManager
            };
            if (workset != null)
            {
                _worksetManager.AddWorkset(workset);
            }
        }

        public void DestroyDocId(Guid docId)
        {
            Registration registration;
            if (Registrations.TryGetValue(docId, out registration))
            {
                Registrations.Remove(docId);
                if (registration.Workset != null)
                {
                    _worksetManager.RemoveWorkset(registration.Workset);
                }
            }
        }

        public void Save()
        {
            SaveCount++;
        }

        public bool TestConnect()
        {
            return _connected;
        }

        public void OnShutdown()
        {
            _connected = false;
            IsActive = false;
        }

        public bool IsProjectOpenedInZaoJia(ProjectInfo projectInfo)
        {
            return projectInfo != null && Registrations.ContainsKey(projectInfo.DocId);
        }

        /// <summary>
        /// A registered document's workset becomes the active one.
        /// </summary>
        public bool OpenProjectExistedInZaoJia(Guid docId)
        {
            Registration registration;
            if (!Registrations.TryGetValue(docId, out registration))
            {
                return false;
            }
            if (registration.Workset != null)
            {
                _worksetManager.SetActiveWorkset(registration.Workset);
            }
            return true;
        }
    }

    /// <summary>
    /// What one take-off document handed over when it was registered.
    /// </summary>
    public class Registration
    {
        public IGclDoc Doc { get; set; }

        public ProjectInfo ProjectInfo { get; set; }

        public Workset Workset { get; set; }

        /// <summary>
        /// The workset's quantities as received.
        /// </summary>
        public QuantityManager Quantities { get; set; }
    }
}
