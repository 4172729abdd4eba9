using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Loader
{
    /// <summary>
    /// The data of a session (the document in use).
    /// </summary>
    public static class CtxHelper
    {
        /// <summary>
        /// The session's data of that kind (a new one the first time).
        /// </summary>
        public static T GetData<T>(IRevitModel session) where T : class, new()
        {
            return session.ExtendedData.GetDocData<T>();
        }
    }
}
