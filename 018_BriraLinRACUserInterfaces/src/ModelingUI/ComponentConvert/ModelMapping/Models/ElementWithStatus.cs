/*
 * Pairs an element with its mapping status as two plain settable properties with no checks.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models
{
    /// <summary>
    /// 构件与映射状态类
    /// </summary>
    public class ElementWithStatus
    {
        public IElement Element { get; set; }

        public MappingStatus Status { get; set; }
    }
}
