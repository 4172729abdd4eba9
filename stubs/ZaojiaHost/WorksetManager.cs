// Stand-in for the cost program's (造价) workset tree (GclZaojiaAPI's IWorksetManager): the worksets a take-off
// document brings, kept in a list keyed by Id with their parents' ids, and the active one. The cost program itself
// is another program and is not rebuilt here.
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.Zaojia;

namespace ZaojiaHost
{
    public class WorksetManager : IWorksetManager
    {
        private readonly List<Workset> _worksets = new List<Workset>();

        public Workset ActiveWorkset { get; private set; }

        /// <summary>
        /// A workset with the Id of one held replaces it.
        /// </summary>
        public void AddWorkset(Workset workset, bool setActiveWorkset = true)
        {
            _worksets.RemoveAll(w => w.Id == workset.Id);
            _worksets.Add(workset);
            if (setActiveWorkset)
            {
                SetActiveWorkset(workset);
            }
        }

        public bool RemoveWorkset(Workset workset)
        {
            if (ActiveWorkset != null && ActiveWorkset.Id == workset.Id)
            {
                ActiveWorkset = null;
            }
            return _worksets.RemoveAll(w => w.Id == workset.Id) > 0;
        }

        public Workset GetWorkset(Guid worksetId)
        {
            return _worksets.FirstOrDefault(w => w.Id == worksetId);
        }

        public IList<Workset> GetAllWorksets()
        {
            return _worksets.ToList();
        }

        public IList<Workset> GetChildWorksets(Guid parentId)
        {
            return _worksets.Where(w => w.ParentId == parentId).ToList();
        }

        public IList<Workset> GetRootWorksets()
        {
            return GetChildWorksets(Guid.Empty);
        }

        public Workset Exist(string name, Guid parentId)
        {
            return _worksets.FirstOrDefault(w => w.Name == name && w.ParentId == parentId);
        }

        public void SetActiveWorkset(Workset workset)
        {
            ActiveWorkset = workset;
        }
    }
}
