/*
 * Holds the state of the level selection dialog. InitData must run first: it turns the supplied
 * level names and an earlier selection string into Level items with preset selection. The
 * select-all and clear-all commands set every item's flag. Confirm sets DialogResult to true and
 * joins the chosen names, plus range text for '~' names, into the comma-separated LevelArray.
 * Cancel only sets DialogResult to false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModel
{
    /// <summary>
    /// 楼层选择
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class LevelSelectViewModel : NotificationObject
    {
        /// <summary>
        /// 对话框的DialogResult属性
        /// </summary>
        private bool? _dialogResult;
        /// <summary>
        /// Plain property without change notification; confirm sets it true and cancel sets it
        /// false, and it stays null until one of them runs.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        /// <summary>
        /// Comma-separated result built by confirm; it stays null until a confirm runs with at
        /// least one selected level.
        /// </summary>
        public string LevelArray { get; private set; }

        /// <summary>
        /// Filled only by InitData and null before that, which the select-all and clear-all
        /// commands check for.
        /// </summary>
        public IList<Level> Levels { get; private set; }
        public IList<string> LevelName { get; private set; }

        public LevelSelectViewModel()
        {
            // Commands are created in the constructor so they exist before the view binds to them.
            this.InitCommands();
        }

        /// <summary>
        /// 全选命令
        /// </summary>
        public ICommand QuanXuanCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 全清命令
        /// </summary>
        public ICommand QuanQingCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitCommands()
        {
            this.QuanXuanCommand = new DelegateCommand(ExecuteAllSelect);
            this.QuanQingCommand = new DelegateCommand(ExecuteAllReset);
            this.ConfirmCommand = new DelegateCommand(ExecuteConfirm);
            this.CancelCommand = new DelegateCommand(ExecuteCancel);
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void ExecuteAllSelect()
        {
            // Returns early if the command runs before InitData has filled the list.
            if (this.Levels == null)
                return;
            foreach (Level lvl in this.Levels)
            {
                lvl.IsSelected = true;
            }
        }

        /// <summary>
        /// 全清
        /// </summary>
        private void ExecuteAllReset()
        {
            if (this.Levels == null)
                return;
            foreach (Level lvl in this.Levels)
            {
                lvl.IsSelected = false;
            }
        }

        /// <summary>
        /// Builds Levels from levelName in its given order, one item per entry, duplicates
        /// included. levelArr is the earlier selection text; when it is null or empty, every level
        /// starts unselected. Throws if levelName is null.
        /// </summary>
        public void InitData(IList<string> levelName,string levelArr)
        {
            // Replaces any previous list, so calling InitData again discards earlier selections.
            this.Levels = new ObservableCollection<Level>();
            // Names containing '-' or '~'; a rebuilt name found here counts as a separate level,
            // and the name that produced it is left unselected.
            IList<string> slevelName = levelName.Where(l => l.Contains('-') || l.Contains('~')).ToList<string>();
            IList<string> levelArray = new List<string>();
            if (!string.IsNullOrEmpty(levelArr))
            {
                // Splits on every separator so only bare tokens remain, e.g. "1-2" gives ["1","2"]
                // and "3~5,7" gives ["3","5","7"].
                levelArray = levelArr.Split(new string[] { @"+", @"-", @"~", @",", @" " }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            }
            foreach (string name in levelName)
            {
                bool isSelected = false;
                //如果是互动添加的UCS如楼层1-2 则默认选中楼层1和楼层-2  若是UCS范围 如楼层1~2 则默认将范围的楼层全选
                if (levelArray.Count > 0)
                {
                    int n;
                    // Exact token match: a plain name such as "2" is selected when levelArr was
                    // "1-2".
                    if (!name.Contains('~') && levelArray.Contains(name))
                    {
                        isSelected = true;
                    }
                    // Nothing before this can select a '~' name, so here only the range check
                    // decides it.
                    if (name.Contains('~'))
                    {
                        if(!isSelected)
                        isSelected = this.GetUCSRangeName(name).Contains(name);
                    }
                    // Every path below assigns isSelected, so for a '-' name this overrides the
                    // earlier checks, and the '+' block after it overrides this one.
                    if (name.Contains('-'))
                    {
                        if (!levelArray.Contains(name))
                        {
                            string[] levelStr = name.Split('-');
                            string lName ;
                            // A numeric suffix is normalised, e.g. "B-01" gives "B-1". Because
                            // every '-' name is in slevelName, "B-1" itself ends unselected, while
                            // "B-01" stays selected only if there is no "B-1" level.
                            if (int.TryParse(levelStr[1], out n))
                            {
                                lName = levelStr[0] + '-' + n;
                                isSelected = true;
                                if (slevelName.Contains(lName))
                                {
                                    isSelected = false;
                                }
                            }
                            else
                            {
                                // Index of the first occurrence, used below to test whether this
                                // name is the last entry.
                                int i =levelName.IndexOf(name);
                                // A non-numeric suffix joins the parts without the dash, e.g.
                                // "F-A" gives "FA", and "F-A" is selected only if a level "FA"
                                // exists and is not in slevelName.
                                lName = levelStr[0]+levelStr[1];
                                if (levelName.Contains(lName))
                                {
                                    isSelected = true;
                                    if (slevelName.Contains(lName))
                                    {
                                        isSelected = false;
                                    }
                                }
                                else
                                {
                                    isSelected = false;
                                    // A '+' form, e.g. "F+A" for "F-A", is tried only when this
                                    // name's first occurrence is the final entry of the list.
                                    if (levelName.Count-1 <= i)
                                    {
                                        lName = levelStr[0] + "+" + levelStr[1];
                                        if (levelName.Contains(lName))
                                        {
                                            if (!slevelName.Contains(lName))
                                            {
                                                isSelected = true;
                                            }
                                        }
                                    }
                                }
                                
                            }
                        }
                        else
                        {
                            isSelected = true;
                            string[] levelStr = name.Split('-');
                            string lName;
                            if (int.TryParse(levelStr[1], out n))
                            {
                                lName = levelStr[0] + '-' + n;
                                if (slevelName.Contains(lName))
                                {
                                    isSelected = false;
                                }
                            }
                        }
                        
                    }
                    // The same scheme applies with '+': "2+03" rebuilds "2+3" and is selected
                    // unless slevelName contains the rebuilt name. Because this block runs last,
                    // it decides the result for names holding both signs.
                    if (name.Contains('+'))
                    {
                        if (!levelArray.Contains(name))
                        {
                            string[] levelStr = name.Split('+');
                            string lName;
                            if (int.TryParse(levelStr[1], out n))
                            {
                                lName = levelStr[0] + '+' + n;
                            }
                            else
                            {
                                lName = levelStr[0] + levelStr[1];
                            }
                            isSelected = true;
                            if (slevelName.Contains(lName))
                            {
                                isSelected = false;
                            }

                        }
                        else
                        {
                            isSelected = true;
                            string[] levelStr = name.Split('+');
                            if (int.TryParse(levelStr[1], out n))
                            {
                                string lName = levelStr[0] + '+' + n;
                                if (slevelName.Contains(lName))
                                {
                                    isSelected = false;
                                }
                            }
                        }
                    }
                }
                Level level = new Level();
                level.Name = name;
                level.IsSelected = isSelected;
                this.Levels.Add(level);
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void ExecuteConfirm()
        {
            // Set before the loop, so DialogResult is true even if no level is selected.
            this.DialogResult = true;
            // Relies on InitData having run, since Levels is null before that.
            foreach (Level lvl in this.Levels)
            {
                if (lvl.IsSelected)
                {
                    // Appends to whatever LevelArray already holds. It starts null, which
                    // concatenates as empty, so a first confirm with "1" and "2" selected gives
                    // "1,2,".
                    this.LevelArray +=lvl.Name + ",";
                    if (lvl.Name.Contains('~'))
                    {
                        // For a '~' name, the range text is appended right after its comma.
                        this.LevelArray += GetUCSRangeName(lvl.Name);
                    }
                }
            }
            if (!string.IsNullOrEmpty(this.LevelArray))
            {
                // Drops the final character; after a plain name that is the trailing comma,
                // turning "1,2," into "1,2".
                this.LevelArray = this.LevelArray.Substring(0, this.LevelArray.Length - 1);
            }          
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void ExecuteCancel()
        {
            // Cancel leaves LevelArray unchanged.
            this.DialogResult = false;
        }
    }
}
