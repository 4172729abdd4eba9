namespace BriraLin.RAC.UserInterfaces.Helpers
{
    /// <summary>
    /// Names of the element parameters the component filters read.
    /// </summary>
    public class AicsRequestContext
    {
        private static readonly AicsRequestContext instance = new AicsRequestContext();

        public static AicsRequestContext Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The parameter holding the code of a component's construct type (ConstructType.Code).
        /// </summary>
        public string PropertyNameConstructTypeCode
        {
            get { return "构造类型编码"; }
        }
    }
}
