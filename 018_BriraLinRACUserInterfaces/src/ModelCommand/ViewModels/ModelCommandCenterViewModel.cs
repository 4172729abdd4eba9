/*
 * Hands out one lazily created command-centre view model; its window is created on the first read
 * of View, titled 命令中心 with this model as its DataContext, and every later read returns that same
 * window object.
 */
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelCommand.ViewModels
{
    /// <summary>
    /// The model command centre (a collaboration platform's): one, with its window.
    /// </summary>
    public class ModelCommandCenterViewModel
    {
        private static ModelCommandCenterViewModel instance;
        private Window view;

        public static ModelCommandCenterViewModel ModelCommandCenterInstance
        {
            get { return instance ?? (instance = new ModelCommandCenterViewModel()); }
        }

        public Window View
        {
            get { return view ?? (view = new BimWindowBase { Title = "命令中心", DataContext = this }); }
        }
    }
}
