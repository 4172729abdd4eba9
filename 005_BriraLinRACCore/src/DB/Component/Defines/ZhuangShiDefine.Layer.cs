using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    /// <summary>
    /// A define a project's define manager keeps (a decoration define ...).
    /// </summary>
    public abstract class ComponentDefineBase
    {
    }

    /// <summary>
    /// The other half of a decoration define: the storey it is made for, and its height and width
    /// (kept as its properties 高度 and 宽度, so the project file keeps them).
    /// </summary>
    public partial class ZhuangShiDefine
    {
        public Layer Layer { get; set; }

        public double Height
        {
            get { return ValueOf("高度"); }
            set { SetValueOf("高度", value); }
        }

        public double Width
        {
            get { return ValueOf("宽度"); }
            set { SetValueOf("宽度", value); }
        }

        private double ValueOf(string code)
        {
            var property = GetProfessionProperty(code);
            return property == null ? 0 : property.Value;
        }

        private void SetValueOf(string code, double value)
        {
            var property = GetProfessionProperty(code);
            if (property == null)
                ComponentProperties.Add(property = new ProfessionProperty(code) { IsValueFromText = false });
            property.Value = value;
        }
    }
}
