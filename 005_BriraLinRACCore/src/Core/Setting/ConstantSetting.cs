namespace BriraLin.RAC.Core.Core.Setting
{
    public static class ConstantSetting
    {
        /// <summary>
        /// The most storeys a project defines; a storey index past it names none.
        /// </summary>
        public const int LAYER_DEFINE_COUNT = 999;
    }
}
