namespace BriraLin.RAC.UserInterfaces.Common.Utils {
    /// <summary>
    /// A named quantity with its code and display text, such as an illuminance entry.
    /// </summary>
    public class ParticularType {
        /// <summary>
        /// The two choices of whether a component has a particular type.
        /// </summary>
        public static readonly ParticularType HasParticularType = new ParticularType { Name = "有特殊类型", Code = "1" };

        public static readonly ParticularType NoParticularType = new ParticularType { Name = "无特殊类型", Code = "0" };

        /// <summary>
        /// eg: 照度
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// eg: 0x001
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// eg: 300Lx
        /// </summary>
        public string ValueText { get; set; }
    }
}
