/*
 * A check rule: given components and a check item, it returns every irregularity found.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 一条模型检查规则：检查给定的构件，返回不规范信息
    /// </summary>
    public interface IModelChecker
    {
        IList<IrregularInformation> Check(IList<ModelInstance> instances, IModelCheckOption option);
    }
}
