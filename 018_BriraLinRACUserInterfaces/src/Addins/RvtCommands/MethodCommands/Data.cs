namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// What the method commands read of the project's state.
    /// </summary>
    public class Data
    {
        private static readonly Data instance = new Data();

        public static Data Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The name of the method standard in use; empty when there is none.
        /// </summary>
        public string MethodName
        {
            get
            {
                var standard = DataContextManager.Instance.CreateMethodStandardModelInstance().GetMethodStandard();
                return standard == null ? string.Empty : standard.Name;
            }
        }
    }
}
