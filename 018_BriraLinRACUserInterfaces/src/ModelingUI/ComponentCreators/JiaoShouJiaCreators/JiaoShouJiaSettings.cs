using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators
{
    /// <summary>
    /// The scaffolding creator window's settings: the property rows it edits and, once confirmed,
    /// the property values the next scaffolding components get.
    /// </summary>
    public static class LayoutFacade
    {
        private static PropertySettingViewModel current;
        private static IList<ProfessionProperty> confirmed = new List<ProfessionProperty>();

        public static bool IsConfirmed { get; private set; }

        public static IList<ProfessionProperty> ConfirmedProperties
        {
            get { return confirmed; }
        }

        /// <summary>The property rows the window shows are those of the scaffolding component.</summary>
        public static void SetController(PropertySettingViewModel settings)
        {
            current = settings;
            settings.InitializeDataSource(ComponentType.JiaoShouJia, new List<string>());
        }

        public static void ResetConfirmation()
        {
            IsConfirmed = false;
        }

        /// <summary>The entered values become the scaffolding's properties; the user is told so.</summary>
        public static void NotifyUser()
        {
            confirmed = current == null || current.DataSource == null ? new List<ProfessionProperty>()
                : current.DataSource.Where(p => !string.IsNullOrEmpty(p.PropertyValue)).Select(p => p.CreateProfessionProperty()).ToList();
            IsConfirmed = true;
            MessageBox.Show("脚手架属性已设置（" + confirmed.Count + "项）。", "脚手架");
        }
    }

    public static class CommonMethods
    {
        /// <summary>Cancelling leaves the scaffolding as it was: the entered values are dropped.</summary>
        public static void ResumeCurrentComponent()
        {
            LayoutFacade.ResetConfirmation();
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls
{
    public partial class PropertySettingViewModel
    {
        /// <summary>Hands the rows to the one that fills and reads them.</summary>
        public void DoSetController(Action<PropertySettingViewModel> controller)
        {
            if (controller != null) controller(this);
        }
    }
}
