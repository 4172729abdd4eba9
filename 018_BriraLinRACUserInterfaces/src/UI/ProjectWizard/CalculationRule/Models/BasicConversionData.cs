/*
 * Wraps one BasicConversionItem for display in a grid. All properties except IsChecked and Num
 * read and write straight through to the item, while those two live only on this object. Each
 * setter compares first, writes the new value, and only then raises a change notification by
 * property expression, so bound views re-read a value that is already stored and an unchanged
 * value raises nothing. The item is the only state shared with other code. Its members are
 * assigned through the property, so it is a reference type, and edits here change the very object
 * the constructor received.
 */
using System;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    public partial class BasicConversionData : BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Controllers.GridData
    {
        /// <summary>
        /// Set only by the constructor. Every pass-through property dereferences it, so it must be
        /// non-null before any of them is read or set.
        /// </summary>
        public BasicConversionItem BasicConversionItem { get; private set; }

        /// <summary>
        /// Selection flag kept on the wrapper, not on the item, so it is lost when a new wrapper is
        /// made for the same item.
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Row number kept on the wrapper only; it starts at 0.
        /// </summary>
        private int num;
        /// <summary>
        /// Keeps the given item itself, not a copy. A null argument is accepted here but makes
        /// every pass-through property throw on first use.
        /// </summary>
        public BasicConversionData(BasicConversionItem basicConversinoItem)
        {
            this.BasicConversionItem = basicConversinoItem;
        }
        /// <summary>
        /// Leaves BasicConversionItem null, and its setter is private, so on instances built this
        /// way only IsChecked and Num can be used.
        /// </summary>
        public BasicConversionData()
        {

        }
        #region property
        public string AttributeName
        {
            get
            {
                return BasicConversionItem.AttributeName;
            }
            set
            {
                // String comparison with != is by value. Assigning "A" over "A" neither writes nor
                // notifies, while "A" to "B" writes once and raises AttributeName once.
                if (BasicConversionItem.AttributeName != value)
                {
                    BasicConversionItem.AttributeName = value;
                    // Raised after the write, so a handler that reads AttributeName sees the new
                    // value.
                    OnPropertyChanged(() => this.AttributeName);
                }
            }
        }

        public string Code
        {
            get
            {
                return BasicConversionItem.Code;
            }
            set
            {
                if (BasicConversionItem.Code != value)
                {
                    BasicConversionItem.Code = value;
                    OnPropertyChanged(() => this.Code);
                }
            }
        }

        /// <summary>
        /// Compares ints, so setting 5 over 5 is ignored.
        /// </summary>
        public int ComponentId
        {
            get
            {
                return BasicConversionItem.ComponentId;
            }
            set
            {
                if (BasicConversionItem.ComponentId != value)
                {
                    BasicConversionItem.ComponentId = value;
                    OnPropertyChanged(() => this.ComponentId);
                }
            }
        }

        public string ComponentName
        {
            get
            {
                return BasicConversionItem.ComponentName;
            }
            set
            {
                if (BasicConversionItem.ComponentName != value)
                {
                    BasicConversionItem.ComponentName = value;
                    OnPropertyChanged(() => this.ComponentName);
                }
            }
        }

        public string Expression
        {
            get
            {
                return BasicConversionItem.Expression;
            }
            set
            {
                if (BasicConversionItem.Expression != value)
                {
                    BasicConversionItem.Expression = value;
                    OnPropertyChanged(() => this.Expression);
                }
            }
        }

        public int Id
        {
            get
            {
                return BasicConversionItem.Id;
            }
            set
            {
                if (BasicConversionItem.Id != value)
                {
                    BasicConversionItem.Id = value;
                    OnPropertyChanged(() => this.Id);
                }
            }
        }

        public string Pmwz
        {
            get
            {
                return BasicConversionItem.Pmwz;
            }
            set
            {
                if (BasicConversionItem.Pmwz != value)
                {
                    BasicConversionItem.Pmwz = value;
                    OnPropertyChanged(() => this.Pmwz);
                }
            }
        }

        /// <summary>
        /// The item's own flag, distinct from IsChecked below, which is not stored on the item.
        /// </summary>
        public bool IsChange
        {
            get
            {
                return BasicConversionItem.IsChange;
            }
            set
            {
                if (BasicConversionItem.IsChange != value)
                {
                    BasicConversionItem.IsChange = value;
                    OnPropertyChanged(() => this.IsChange);
                }
            }
        }

        public string Qtcl
        {
            get
            {
                return BasicConversionItem.Qtcl;
            }
            set
            {
                if (BasicConversionItem.Qtcl != value)
                {
                    BasicConversionItem.Qtcl = value;
                    OnPropertyChanged(() => this.Qtcl);
                }
            }
        }

        public string Sgfs
        {
            get
            {
                return BasicConversionItem.Sgfs;
            }
            set
            {
                if (BasicConversionItem.Sgfs != value)
                {
                    BasicConversionItem.Sgfs = value;
                    OnPropertyChanged(() => this.Sgfs);
                }
            }
        }

        public bool ShowName
        {
            get
            {
                return BasicConversionItem.ShowName;
            }
            set
            {
                if (BasicConversionItem.ShowName != value)
                {
                    BasicConversionItem.ShowName = value;
                    OnPropertyChanged(() => this.ShowName);
                }
            }
        }

        public string Sxlx
        {
            get
            {
                return BasicConversionItem.Sxlx;
            }
            set
            {
                if (BasicConversionItem.Sxlx != value)
                {
                    BasicConversionItem.Sxlx = value;
                    OnPropertyChanged(() => this.Sxlx);
                }
            }
        }

        public string Type
        {
            get
            {
                return BasicConversionItem.Type;
            }
            set
            {
                if (BasicConversionItem.Type != value)
                {
                    BasicConversionItem.Type = value;
                    OnPropertyChanged(() => this.Type);
                }
            }
        }

        public string Unit
        {
            get
            {
                return BasicConversionItem.Unit;
            }
            set
            {
                if (BasicConversionItem.Unit != value)
                {
                    BasicConversionItem.Unit = value;
                    OnPropertyChanged(() => this.Unit);
                }
            }
        }

        /// <summary>
        /// Backed by the isChecked field, so toggling it leaves the item untouched.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged(() => this.IsChecked);
                }
            }
        }
        /// <summary>
        /// Nothing in this class assigns it, so it stays 0 until a caller does.
        /// </summary>
        public int Num
        {
            get { return num; }
            set
            {
                if (num != value)
                {
                    num = value;
                    OnPropertyChanged(() => this.Num);
                }
            }
        }
        #endregion
    }
}
