using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    /// <summary>
    /// A define a project's define manager keeps (a decoration define ...).
    /// </summary>
    public abstract class ComponentDefineBase
    {
    }

    /// <summary>
    /// The other half of a decoration define: the storey it is made for, and its height and width.
    /// </summary>
    public partial class ZhuangShiDefine
    {
        public Layer Layer { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }
    }
}
