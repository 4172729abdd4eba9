/*
 * Holds one node of a checkable report tree: display state such as icon, expansion, selection,
 * level, number and column widths, plus a Stimulsoft report for report nodes. Each property setter
 * stores the value and raises a change notification. The constructor listens to its own
 * notifications, so a change to IsChecked is pushed down to the child nodes and then signalled
 * through CheckedEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ViewModel {
    public partial class ReportTreeNodeData : CheckableTreeNode {
        #region 属性
        private ImageSource iconSource;
        private bool isExpanded;
        private bool isSelected;
        private bool isReport;
        private int level;
        private string number;
        private StiReport report;
        private double nameWidth;
        private double printNumberWidth;
        private double selectWidth;

        public ImageSource IconSource {
            get { return iconSource; }
            set {
                iconSource = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsExpanded {
            get { return isExpanded; }
            set {
                isExpanded = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsSelected {
            get { return isSelected; }
            set {
                isSelected = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsReport {
            get { return isReport; }
            set {
                isReport = value;
                NotifyPropertyChanged();
            }
        }

        public int Level {
            get { return level; }
            set {
                level = value;
                NotifyPropertyChanged();
            }
        }

        public string Number {
            get { return number; }
            set {
                number = value;
                NotifyPropertyChanged();
            }
        }

        public StiReport Report {
            get { return report; }
            set {
                report = value;
                NotifyPropertyChanged();
            }
        }

        public double NameWidth {
            get { return nameWidth; }
            set {
                nameWidth = value;
                NotifyPropertyChanged();
            }
        }

        public double PrintNumberWidth {
            get { return printNumberWidth; }
            set {
                printNumberWidth = value;
                NotifyPropertyChanged();
            }
        }

        public double SelectWidth {
            get { return selectWidth; }
            set {
                selectWidth = value;
                NotifyPropertyChanged();
            }
        }

        public void AddChild(ReportTreeNodeData child) {
            // Example: a root at Level 0 gives its child Level 1, and a grandchild added through
            // that child gets Level 2; the level is assigned before the child joins Childs.
            child.LevelChanged(Level + 1);
            Childs.Add(child);
        }
        #endregion

        #region 命令

        private DelegateCommand selectCommand;
        public DelegateCommand SelectCommand {
            get { return selectCommand; }
            set {
                selectCommand = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Raised with a null sender and null arguments after a cascade, and only by nodes that
        /// have children.
        /// </summary>
        public event EventHandler CheckedEvent;
        #endregion

        /// <summary>
        /// 选中命令
        /// </summary>
        private void Select() {
            // Only sets the flag to true; nothing in this class clears it.
            IsSelected = true;
        }

        /// <summary>
        /// 级联选中
        /// </summary>
        private void CheckBoxChecked() {
            // Leaf nodes stop here, so checking a leaf raises no CheckedEvent.
            if (Childs.Count > 0) {
                // Each child gets the parent's value. If a child's IsChecked setter raises a
                // change notification, a ReportTreeNodeData child cascades the same way, so the
                // state spreads down the subtree before this node's event fires.
                Childs.ForEach(c => c.IsChecked = (bool)IsChecked);

                CheckedEvent?.Invoke(null, null);
            }
        }

        public ReportTreeNodeData() {
            Childs = new List<ChangeNodeCheckBoxState>();
            // Set before the handler below is attached, so this initial value starts no cascade.
            IsChecked = false;
            SelectCommand = new DelegateCommand(Select);
            PropertyChanged += (sender, e) => {
                // The property name is matched as a literal string, so renaming IsChecked would
                // stop the cascade without a compile error.
                if (e.PropertyName == "IsChecked") {
                    CheckBoxChecked();
                }
            };
        }
    }
}
