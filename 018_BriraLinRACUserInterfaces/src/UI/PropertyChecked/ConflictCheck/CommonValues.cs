namespace BriraLin.RAC.ConflictCheck
{
    public static class CommonValues
    {
        /// <summary>
        /// The title of the property check's message boxes.
        /// </summary>
        public const string MessageBoxTitle = "属性检查";
    }
}
