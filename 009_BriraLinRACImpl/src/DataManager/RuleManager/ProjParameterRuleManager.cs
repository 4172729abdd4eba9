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
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.Framework;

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
      // The model makes its own manager: the rule managers it imports come from the add-in's container.
      MefContainer.Container.ComposeParts(this);
    }

    public IList<ProjectParameterRuleItem> GetParameterRule(bool release)
    {
      // release true is the bill (ZAO) list and false the quota (DE) list; any other mode gets a new
      // empty list on each call, so additions to it are lost.
      switch (release ? Mode.ZAO : Mode.DE)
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
        // Created empty on first use; the project data service fills it when a project is opened,
        // and Clear sets the field back to null so the next use starts empty again.
        if (this.deParameterRules == null)
          this.deParameterRules = new List<ProjectParameterRuleItem>();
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
          this.qdParameterRules = new List<ProjectParameterRuleItem>();
        return this.qdParameterRules;
      }
      private set
      {
        this.qdParameterRules = value;
      }
    }

    public ProjectParameterRuleItem GetParameterRuleItem(int paraId, bool release)
    {
      return this.FindOrLoadRuleItem(paraId, release);
    }

    public void ModifyParameterRuleItem(ProjectParameterRuleItem item, bool release)
    {
      // The cached instance takes the new values, so later lookups see the change without a
      // reload. If the id is not cached, a new item is added first, then overwritten with the
      // saved state. The project data service saves the lists with the project.
      this.FindOrLoadRuleItem(item.Id, release).CopyStateFrom(item);
      EventHandler<RuleItemModifyEventArgs> handler = this._projectParameterRuleModified;
      // Listeners are told only after both the save and the cache update have finished.
      if (handler == null)
        return;
      handler(this, new RuleItemModifyEventArgs { ModifiedRuleItemId = item.Id, Mode = release ? Mode.Mode_Qd : Mode.Mode_De });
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
      ProjectParameterRuleItem parameterRuleItem = this.GetParameterRule(release).FirstOrDefault<ProjectParameterRuleItem>((Func<ProjectParameterRuleItem, bool>) (c => c.Id == paraId));
      // An id not in the list is added to it, so a repeated lookup finds it.
      if (parameterRuleItem == null)
      {
        parameterRuleItem = new ProjectParameterRuleItem();
        parameterRuleItem.Id = paraId;
        this.GetParameterRule(release).Add(parameterRuleItem);
      }
      return parameterRuleItem;
    }

    /// <summary>
    /// The project's item for the calculation rule of the instance's type that matches the instance
    /// and sets the parameter (its quantity code); null when none does or the project has no item
    /// for it.
    /// </summary>
    public ProjectParameterRuleItem GetParameterRuleItem(ModelInstance instance, string attribute, bool isQd)
    {
      ParameterRule rule = this.RuleManager.GetParameterRule(instance.ComponentType);
      ParameterRuleItem ruleItem = rule == null ? null : rule.Items.Values.FirstOrDefault(i => i.QtyCode == attribute && this.RuleManager.IsMatchedParameterRuleItem(instance, i));
      return ruleItem == null ? null : this.GetParameterRule(isQd).FirstOrDefault(c => c.Id == ruleItem.Id);
    }

    /// <summary>
    /// The project's item for a calculation rule of the type that sets the parameter; null when
    /// none does or the project has no item for it.
    /// </summary>
    public ProjectParameterRuleItem GetParameterRuleItem(ComponentType type, string attribute, bool isQd)
    {
      ParameterRule rule = this.RuleManager.GetParameterRule(type);
      IEnumerable<int> ids = rule == null ? Enumerable.Empty<int>() : rule.Items.Values.Where(i => i.QtyCode == attribute).Select(i => i.Id);
      return this.GetParameterRule(isQd).FirstOrDefault(c => ids.Contains(c.Id));
    }
  }
}
