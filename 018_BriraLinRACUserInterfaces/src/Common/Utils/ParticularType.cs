namespace BriraLin.RAC.UserInterfaces.Common.Utils {
    /// <summary>
    /// A named quantity with its code and display text, such as an illuminance entry.
    /// </summary>
    public class ParticularType {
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
