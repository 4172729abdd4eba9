using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.RuleManager.RuleEventArgs;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.CalDbManager;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
  public class ProjParameterRuleManager : IProjParameterRuleManager
  {
    private IRuleManager ruleManager;
    private ICalDbDataManager calDbDataManager;
    private EventHandler<RuleItemModifyEventArgs> _projectParameterRuleModified;
    private IList<ProjectParameterRuleItem> deParameterRules;
    private IList<ProjectParameterRuleItem> qdParameterRules;
    [Import]
    private IRuleManager RuleManager
    {
      get
      {
        return this.ruleManager;
      }
      set
      {
        this.ruleManager = value;
      }
    }

    [Import]
    private ICalDbDataManager DbDataManager
    {
      get
      {
        return this.calDbDataManager;
      }
      set
      {
        this.calDbDataManager = value;
      }
    }

    public event EventHandler<RuleItemModifyEventArgs> ProjectParameterRuleModified
    {
      add
      {
        // Adding the same handler a second time is ignored, so a subscriber is raised at most once
        // per change; removal still goes through the normal delegate removal.
        if (this._projectParameterRuleModified == null || !this._projectParameterRuleModified.GetInvocationList().Contains<Delegate>((Delegate) value))
          this._projectParameterRuleModified += value;
      }
      remove
      {
        this._projectParameterRuleModified -= value;
      }
    }

    internal ProjParameterRuleManager()
    {
    }

    public IList<ProjectParameterRuleItem> GetParameterRule(bool release)
    {
      // The release flag is not used here; the list is chosen only by the active mode, and any
      // mode other than DE or ZAO gets a new empty list on each call, so additions to it are lost.
      switch (this.RuleManager.ActiveMode)
      {
        case Mode.DE:
          return this.DeParameterRules;
        case Mode.ZAO:
          return this.QdParameterRules;
        default:
          return (IList<ProjectParameterRuleItem>) new List<ProjectParameterRuleItem>();
      }
    }

    public IList<ProjectParameterRuleItem> DeParameterRules
    {
      get
      {
        // Loaded once per list; a null field means not loaded yet, which is why Clear sets the
        // field back to null to force a reload on next access.
        if (this.deParameterRules == null)
        {
          this.deParameterRules = this.DbDataManager.GetProjParameterRules();
          // Each rule gets its evaluation data loaded right after the list is read, before the
          // list is handed out.
          foreach (ProjectParameterRuleItem parameterRuleItem in (IEnumerable<ProjectParameterRuleItem>) this.deParameterRules)
            this.calDbDataManager.LoadProjParaEval(parameterRuleItem);
        }
        return this.deParameterRules;
      }
      private set
      {
        this.deParameterRules = value;
      }
    }

    public IList<ProjectParameterRuleItem> QdParameterRules
    {
      get
      {
        if (this.qdParameterRules == null)
        {
          this.qdParameterRules = this.DbDataManager.GetQdProjParameterRules();
          foreach (ProjectParameterRuleItem parameterRuleItem in (IEnumerable<ProjectParameterRuleItem>) this.qdParameterRules)
            this.calDbDataManager.LoadProjParaEval(parameterRuleItem);
        }
        return this.qdParameterRules;
      }
      private set
      {
        this.qdParameterRules = value;
      }
    }

    public ProjectParameterRuleItem GetParameterRuleItem(int paraId, bool release)
    {
      ProjectParameterRuleItem parameterRuleItem = this.FindOrLoadRuleItem(paraId, release);
      using (Session session = new Session())
      {
        // The item is queried again every time, even when it was just found in the cache, so
        // callers always get fresh parameter data.
        session.Run(c => !parameterRuleItem.Release ? this.DbDataManager.QueryPara(parameterRuleItem) : this.DbDataManager.QueryParaRlation(parameterRuleItem), -1);
      }
      return parameterRuleItem;
    }

    public void ModifyParameterRuleItem(ProjectParameterRuleItem item, bool release)
    {
      using (Session session = new Session())
      {
        session.Run(c => this.DbDataManager.ModifyEntity((ProjectDataEntityBase) item), -1);
      }
      // The cached instance is updated after the database write, so later lookups see the change
      // without a reload. If the id is not cached, a new item is loaded and added first, then
      // overwritten with the saved state.
      this.FindOrLoadRuleItem(item.PARAMETERID, release).CopyStateFrom((ProjectDataEntityBase) item);
      EventHandler<RuleItemModifyEventArgs> handler = this._projectParameterRuleModified;
      // Listeners are told only after both the save and the cache update have finished.
      if (handler == null)
        return;
      handler((object) this, new RuleItemModifyEventArgs(item.PARAMETERID));
    }

    public void Clear(bool release)
    {
      // release true drops the ZAO list and false drops the DE list, matching the two modes used
      // by GetParameterRule.
      if (release)
        this.QdParameterRules = (IList<ProjectParameterRuleItem>) null;
      else
        this.DeParameterRules = (IList<ProjectParameterRuleItem>) null;
    }

    public void Clear()
    {
      this.QdParameterRules = (IList<ProjectParameterRuleItem>) null;
      this.DeParameterRules = (IList<ProjectParameterRuleItem>) null;
    }

    private ProjectParameterRuleItem FindOrLoadRuleItem(int paraId, bool release)
    {
      ProjectParameterRuleItem parameterRuleItem = this.GetParameterRule(release).FirstOrDefault<ProjectParameterRuleItem>((Func<ProjectParameterRuleItem, bool>) (c => c.PARAMETERID == paraId));
      // An id not in the active list is loaded from the database and appended to it, so a repeated
      // lookup finds it in the cache.
      if (parameterRuleItem == null)
      {
        parameterRuleItem = new ProjectParameterRuleItem();
        parameterRuleItem.PARAMETERID = paraId;
        using (Session session = new Session())
        {
          session.Run(c => !parameterRuleItem.Release ? this.DbDataManager.QueryPara(parameterRuleItem) : this.DbDataManager.QueryParaRlation(parameterRuleItem), -1);
        }
        this.GetParameterRule(release).Add(parameterRuleItem);
      }
      return parameterRuleItem;
    }
  }
}
