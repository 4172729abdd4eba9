using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels
{
    /// <summary>
    /// The lintel and sill screen as its command and view use it: made for a component type, its
    /// options, its window, and the rule grid (a row per rule, a cell per value of the rule; an
    /// edited cell changes the rule).
    /// </summary>
    public partial class GuoLiangChuangTaiLayoutViewModel
    {
        /// <summary>
        /// The values of a rule the grid shows, one column each.
        /// </summary>
        private static readonly string[] RuleColumns =
        {
            "RuleName", "BianHao", "Material", "WallThickMore", "WallThickLess", "OpeningWideMore", "OpeningWideLess", "Height", "Length",
        };

        private IList<GuoLiangRuleRow> areaLineRules = new List<GuoLiangRuleRow>();

        /// <summary>
        /// The screen of the component type, over the add-in's shared provider; the layout starts
        /// when the screen starts a mode (by openings at once; manual setting on 布置).
        /// </summary>
        public GuoLiangChuangTaiLayoutViewModel(ComponentType componentType)
            : this()
        {
            CommonProvider = MefContainer.Container.GetExportedValue<IBaseCommonProvider>();
            CommonProvider.ArchitectureUpdater.LayoutComponentType = componentType;
            CommonProvider.ModelingService.ModeStarted = OnModeStarted;
            InitializeData(componentType);
            RefreshRuleDic(null);
        }

        public LayoutMode Mode
        {
            get { return LayoutMode; }
            set { LayoutMode = value; }
        }

        /// <summary>
        /// Whether the layout picks the openings itself (all the walls' openings).
        /// </summary>
        public bool AutoSelect { get; set; }

        /// <summary>
        /// Whether the layout makes the components at once.
        /// </summary>
        public bool AutoCreate { get; set; }

        /// <summary>
        /// Whether the window closes when a mode starts.
        /// </summary>
        public bool AutoCloseView { get; set; }

        /// <summary>
        /// The window the screen shows in.
        /// </summary>
        public Window OwnerWindow { get; set; }

        /// <summary>
        /// The rule grid's rows.
        /// </summary>
        public IList<GuoLiangRuleRow> AreaLineRules
        {
            get { return areaLineRules; }
        }

        /// <summary>
        /// The rule grid's columns (the names of the rule's values).
        /// </summary>
        public IList<string> CurrentPhases
        {
            get { return RuleColumns; }
        }

        /// <summary>
        /// The cell of the rule's row in that column.
        /// </summary>
        public IEnumerable<RuleCellStyle> Survey(GuoLiangRuleRow rule, string phase)
        {
            RuleCellStyle cell;
            return rule.RenderingDictionary.TryGetValue(phase, out cell) ? new[] { cell } : new RuleCellStyle[0];
        }

        /// <summary>
        /// Writes the cell's value into the rule.
        /// </summary>
        public void ApplyEdit(GuoLiangRuleRow rule, string phase, RuleCellStyle style)
        {
            PropertyInfo property = typeof(GuoLiangChuangTaiRuleData).GetProperty(phase);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            if (property.PropertyType == typeof(double))
            {
                double value;
                if (double.TryParse(style.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    property.SetValue(rule.Rule, value, null);
                }
            }
            else
            {
                property.SetValue(rule.Rule, style.Value, null);
            }
        }

        /// <summary>
        /// Reads the cells of the rule's row (every row when rule is null) from the rules.
        /// </summary>
        public void RefreshRuleDic(GuoLiangRuleRow rule)
        {
            if (rule != null)
            {
                rule.Refresh(RuleColumns);
                return;
            }
            areaLineRules = (RuleDatas ?? new System.Collections.ObjectModel.ObservableCollection<GuoLiangChuangTaiRuleData>())
                .Select(r => new GuoLiangRuleRow(r, RuleColumns)).ToList();
            RaisePropertyChanged(() => AreaLineRules);
        }

        /// <summary>
        /// Shows the rules again.
        /// </summary>
        public void RefreshGuoLiangWindowCreateds()
        {
            RaisePropertyChanged(() => RuleDatas);
            RaisePropertyChanged(() => SelectedRule);
        }

        private void CloseWindow()
        {
            if (OwnerWindow != null && OwnerWindow.IsVisible)
            {
                OwnerWindow.Close();
            }
        }

        /// <summary>
        /// Lays out by openings as soon as that mode starts.
        /// </summary>
        private void OnModeStarted(LayoutMode mode)
        {
            if (mode == LayoutMode.LayoutByOpening)
            {
                GetAutoLayoutInfos(CommonProvider.LayoutResultShow);
            }
        }
    }

    /// <summary>
    /// A rule as a row of the rule grid: a cell per value.
    /// </summary>
    public class GuoLiangRuleRow
    {
        public GuoLiangRuleRow(GuoLiangChuangTaiRuleData rule, IEnumerable<string> columns)
        {
            Rule = rule;
            RenderingDictionary = new Dictionary<string, RuleCellStyle>();
            Refresh(columns);
        }

        public GuoLiangChuangTaiRuleData Rule { get; private set; }

        public IDictionary<string, RuleCellStyle> RenderingDictionary { get; private set; }

        public void Refresh(IEnumerable<string> columns)
        {
            foreach (string column in columns)
            {
                PropertyInfo property = typeof(GuoLiangChuangTaiRuleData).GetProperty(column);
                object value = property == null ? null : property.GetValue(Rule, null);
                RenderingDictionary[column] = new RuleCellStyle
                {
                    Value = value is double ? ((double)value).ToString(CultureInfo.InvariantCulture) : value as string,
                };
            }
        }
    }

    /// <summary>
    /// A cell of the rule grid: its text.
    /// </summary>
    public class RuleCellStyle
    {
        public string Value { get; set; }

        public RuleCellStyle Clone()
        {
            return new RuleCellStyle { Value = Value };
        }

        public bool IsEqual(RuleCellStyle other)
        {
            return other != null && other.Value == Value;
        }
    }
}
