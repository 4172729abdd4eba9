namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    using System;

    public abstract partial class MethodHandlerBase
    {
        private MethodHandlerMethod method;

        /// <summary>
        /// The kind of handler (its own type), which rows compare against a handler type.
        /// </summary>
        public virtual Type Mode
        {
            get { return GetType(); }
        }

        /// <summary>
        /// The handler's method side: the helper that edits a row's expressions.
        /// </summary>
        public MethodHandlerMethod Method
        {
            get { return method ?? (method = new MethodHandlerMethod()); }
        }
    }
}
