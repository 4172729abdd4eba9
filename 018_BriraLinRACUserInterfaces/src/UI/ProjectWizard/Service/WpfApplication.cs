/*
 * An empty subclass of the WPF Application class that adds no members.
 */
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Service
{
    public class WpfApplication : Application
    {
    }
}
