/*
 * Shared base for the command base classes. Its static constructor fills a map from each command
 * class to its ribbon command name. AuditCommandBehavior, which subclasses enable by overriding
 * IsNeedAudit, compares that map with the items loaded in the add-in's panel. It picks one push
 * button whose command-type custom property names a mapped class. It then reports entries whose
 * name equals that button's name as a type mismatch, and entries with no panel item of that name
 * as missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

using BriraLin.RAC.UserInterfaces.Addins;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    public abstract class CommandCommon
    {
        /// <summary>
        /// Defaults to false, which makes the audit return immediately; a derived command returns
        /// true to turn it on.
        /// </summary>
        protected virtual bool IsNeedAudit
        {
            get
            {
                return false;
            }
        }

        protected void AuditCommandBehavior(ExternalCommandData commandData)
        {
            if (!IsNeedAudit) return;

            RibbonPanel ribbonPanel = null;
            try
            {
                // Any failure while looking up the panel is swallowed and leaves the panel null,
                // which skips the audit.
                ribbonPanel = commandData.Application.ActiveAddInId.LoadedPanels().FindPanel(AddinPanelProvider.GetPanelName(typeof(Addins.AddinPanel)));
            }
            catch { }
            if (ribbonPanel == null) return;

            // Only push buttons are considered. The first one whose command-type property equals
            // some mapped type's FullName is the one audited.
            PushButton pushButton = ribbonPanel.GetItems().OfType<PushButton>().FirstOrDefault((item) => TypeToCommandNameDict.Keys.Any((type) => type.FullName == GetTypeFromAttribute(item)));
            if (pushButton == null) return;
            // Cannot throw, since the button was found with the same predicate. The value is the
            // mapped name used to prefix both messages.
            string tempPluginName = TypeToCommandNameDict.First((pair) => pair.Key.FullName == GetTypeFromAttribute(pushButton)).Value;

            string error = null, warn = null;
            // Example: suppose the map has entries A to "Login" and B to "Help", the found button
            // is named "Login", and no panel item is named "Help". Then error ends as A's full
            // name and warn as B's full name.
            foreach (var item in TypeToCommandNameDict)
            {
                if (pushButton.Name == item.Value)
                {
                    // The separator is added only before the second and later names, so neither
                    // list starts with a newline.
                    if (!String.IsNullOrEmpty(error))
                    {
                        error += Environment.NewLine;
                    }
                    error += item.Key.FullName;
                }
                else if (ribbonPanel.GetItems().All((ribbonItem) => item.Value != ribbonItem.Name))
                {
                    if (!String.IsNullOrEmpty(warn))
                    {
                        warn += Environment.NewLine;
                    }
                    warn += item.Key.FullName;
                }
            }

            if (!String.IsNullOrEmpty(error))
            {
                System.Windows.MessageBox.Show(tempPluginName + " TypeMismatch:\n" + error, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            if (!String.IsNullOrEmpty(warn))
            {
                System.Windows.MessageBox.Show(tempPluginName + "Command Missing:\n" + warn, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Only the static constructor assigns this map. It is keyed by command class, so each
        /// class has exactly one command name.
        /// </summary>
        public static Dictionary<Type, string> TypeToCommandNameDict { get; private set; }

        private string GetTypeFromAttribute(RibbonPanel ribbonPanel)
        {
            string retType = ribbonPanel.GetCustomPropertyValue(AddinPanelProvider.CommandTypeAttribName);
            // Turns a missing property into an empty string, which never equals a mapped type's
            // FullName.
            return String.IsNullOrEmpty(retType) ? String.Empty : retType;
        }

        /// <summary>
        /// Same normalization as the panel overload; the audit uses this one for each ribbon item.
        /// </summary>
        private string GetTypeFromAttribute(RibbonItem ribbonItem)
        {
            string retType = ribbonItem.GetCustomPropertyValue(AddinPanelProvider.CommandTypeAttribName);
            return String.IsNullOrEmpty(retType) ? String.Empty : retType;
        }

        static CommandCommon()
        {
            // The collection initializer throws on a duplicate key, so listing a class twice would
            // make static initialization of this type fail. A new command class needs its own
            // entry here to take part in the audit.
            TypeToCommandNameDict = new Dictionary<Type, string>(){
                { typeof(Configs.LoginCommand       ), RvtCommandHelper.LoginCommandName},
                { typeof(Configs.Install3DCommand   ), RvtCommandHelper.Install3DCommandName},
                { typeof(UpdatesCommand             ), RvtCommandHelper.UpdatesCommandName},
                { typeof(QueryUpdatesCommand        ), RvtCommandHelper.QueryUpdatesCommandName},
                { typeof(OpenWorksetCommand         ), RvtCommandHelper.OpenWorksetCommandName},
                { typeof(CalculateCommands.ExportToZaoJiaCommand), RvtCommandHelper.SendCommandName},
                { typeof(IssueManageCommand         ), RvtCommandHelper.IssueManageCommandName},
                { typeof(ErrorMessageBoxCommand     ), RvtCommandHelper.ErrorMessageBoxCommandName},
                { typeof(WarningMessageBoxCommand   ), RvtCommandHelper.WarningMessageBoxCommandName},
                { typeof(LoggingCommand             ), RvtCommandHelper.LoggingCommandName},
                { typeof(CheckUpdateInfoCommand     ), RvtCommandHelper.CheckUpdateInfoCommandName},
                { typeof(ListStructureCommand       ), RvtCommandHelper.ListStructureCommandName},
                { typeof(AssemblyCodeCommand        ), RvtCommandHelper.AssemblyCodeCommandName},
                { typeof(TotalQuantityCommand       ), RvtCommandHelper.TotalQuantityCommandName},
                { typeof(CompleteQuantityCommand    ), RvtCommandHelper.CompleteQuantityCommandName},
                { typeof(PlanningQuantityCommand    ), RvtCommandHelper.PlanningQuantityCommandName},
                { typeof(ComponentEditCommands.ViewCommands.ComponentShowPaneCommand), RvtCommandHelper.ProjectComponentsCommandName},
                { typeof(CalculateCommands.StatisticsCommand), RvtCommandHelper.ProjectStatisticsCommandName},
                { typeof(WorksetManageCommand       ), RvtCommandHelper.WorksetManageCommandName},
                { typeof(HelpCommand                ), RvtCommandHelper.HelpCommandName},
                { typeof(AboutCommand               ), RvtCommandHelper.AboutCommandName},
                { typeof(Configs.InstallComplete3DChecker), RvtCommandHelper.InstallComplete3DCheckerName },
                { typeof(Configs.InstallComplete3DCheckerForBase), RvtCommandHelper.InstallComplete3DCheckerForBaseName },
                { typeof(Configs.ChangeProjectLoginCommand), RvtCommandHelper.ChangeProjectLoginCommandName }
            };
        }
    }
}
