/*
 * A window that shows the description text of a check; the constructor loads the XAML first and
 * then stores the given text in Description.
 */
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck
{
    /// <summary>
    /// Interaction logic for CheckDescriptionWindow.xaml
    /// </summary>
    public partial class CheckDescriptionWindow : BimWindowBase
    {
        public string Description { get; set; }

        public CheckDescriptionWindow(string description)
        {
            this.InitializeComponent();
            this.Description = description;
        }
    }
}
