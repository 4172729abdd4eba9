using System;
using System.Windows;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Progress
{
    /// <summary>
    /// Runs a job with the wait cursor shown; a job that fails is told and counts as not done.
    /// </summary>
    public static class ProgressResolver
    {
        public static bool DoWithProgress(MyTaskExtraInfo task, string message, object[] args)
        {
            var cursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                return task.Task.Run(args);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, task.Name, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            finally
            {
                Mouse.OverrideCursor = cursor;
            }
        }
    }
}
