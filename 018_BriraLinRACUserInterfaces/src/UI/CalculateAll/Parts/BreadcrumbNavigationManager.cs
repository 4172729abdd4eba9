/*
 * Holds one shared navigation content value and raises ContextContentTypeChanged on every set, so
 * listeners read the new ContextContentType from the sender.
 */
using System;
using BriraLin.RAC.UserInterfaces.UI.InstanceAttributes.Enums;

namespace BriraLin.RAC.UserInterfaces.UI.Project.ViewModels
{
    /// <summary>
    /// The content the screens navigate to; a change is announced to the shell.
    /// </summary>
    public class BreadcrumbNavigationManager
    {
        private static readonly BreadcrumbNavigationManager _instance = new BreadcrumbNavigationManager();
        private ContextContentType _contextContentType;

        public static BreadcrumbNavigationManager Instance
        {
            get { return _instance; }
        }

        public event EventHandler ContextContentTypeChanged;

        public ContextContentType ContextContentType
        {
            get { return _contextContentType; }
            set
            {
                // The event fires on every set, even when the new value equals the old one.
                _contextContentType = value;
                // The handler is copied first, so a listener unsubscribing between the null check
                // and the call can't leave a null delegate to invoke.
                var changed = ContextContentTypeChanged;
                if (changed != null)
                {
                    changed(this, EventArgs.Empty);
                }
            }
        }
    }
}
