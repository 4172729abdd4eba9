using PreEmptive.Attributes;


namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    ///  地质
    /// </summary>
    [DotfuscatorDoNotRename]
    public class StratumItem
    {
        /// <summary>
        /// There is no Equals override here, so two layers with the same Id compare by reference,
        /// not by value.
        /// </summary>
        [DotfuscatorDoNotRename]
        public int Id { get; set; }
        [DotfuscatorDoNotRename]
        public string Name { get; set; }
        [DotfuscatorDoNotRename]
        public bool IsRock { get; set; }
        [DotfuscatorDoNotRename]
        public string DiaHs { get; set; }
        [DotfuscatorDoNotRename]
        public string DeepHs { get; set; }
        [DotfuscatorDoNotRename]
        public bool WetHs { get; set; }
        /// <summary>
        /// The stratum's number, counted from the top, and its top's height offset.
        /// </summary>
        public int StratumNo { get; set; }
        public double HeightOff { get; set; }
    }
}
