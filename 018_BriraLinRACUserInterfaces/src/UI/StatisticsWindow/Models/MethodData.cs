/*
 * Models one editable row whose quantity is kept as text, with change-checked setters that pass
 * through Set and an Owner link to a parent row. The Work getter turns plain integer text into a
 * '#'-prefixed form, and IsEmptyRow reads that getter, so integer text is judged after prefixing.
 * UpdateWork and SetVaild write a numeric quantity and mark the row valid, and SetVaild also does
 * so for every row up the Owner chain. Clone gives a shallow copy, and Empty gives a blank row
 * with a preset unit.
 */
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// 工程量
    /// </summary>
    public class MethodData : DisplayObject, ICloneable
    {
        private string _Bh;
        private string _Name;
        private string _Unit;


        private string _Work;
        private bool _IsVaild;

        private string _Tag = "";
        private bool _IsCs;
        private MethodData _Owner;
        private MethodDataType _DataType;
        public string Bh {
            get {
                return this._Bh;
            }
            set {
                if (this._Bh != value) {
                    this.Set<string>("Bh", ref this._Bh, value);
                }
            }
        }


        public string Name {
            get {
                return this._Name;
            }
            set {
                if (this._Name != value) {
                    this.Set<string>("Name", ref this._Name, value);
                }
            }
        }

        public string Work {
            get {
                long number;
                // Text that is nonempty, does not already start with '@' or '#', and parses as a
                // long gets a '#' prefix. So "123" reads as "#123" and "-5" as "#-5", while
                // "12.5", "@x" and "#7" come back unchanged. The stored field itself is never
                // altered here.
                if (!string.IsNullOrEmpty(this._Work) && !this._Work.StartsWith("@") && !this._Work.StartsWith("#") && long.TryParse(this._Work, out number)) {
                    return "#" + this._Work;
                }
                return this._Work;
            }
            set {
                if (this._Work != value) {
                    // The property name passed here is Work, while Work_Amount is raised
                    // as well so bindings on the derived amount refresh together with the raw
                    // text.
                    this.Set<string>("Work", ref this._Work, value);
                    this.InvokePropertyChanged("Work_Amount");
                }
            }
        }

        public bool IsVaild {
            get {
                return this._IsVaild;
            }
            set {
                if (this._IsVaild != value) {
                    this.Set<bool>("IsVaild", ref this._IsVaild, value);
                }
            }
        }

        public string Unit {
            get {
                return this._Unit;
            }
            set {
                if (this._Unit != value) {
                    this.Set<string>("Unit", ref this._Unit, value);
                }
            }
        }

        public bool IsCs {
            get {
                return this._IsCs;
            }
            set {
                if (this._IsCs != value) {
                    this.Set<bool>("IsCs", ref this._IsCs, value);
                }
            }
        }

        public MethodData Owner {
            get {
                return this._Owner;
            }
            set {
                this._Owner = value;
            }
        }

        public MethodDataType DataType {
            get {
                return this._DataType;
            }
            set {
                this._DataType = value;
            }
        }
        public void UpdateWork(double work) {
            // Writes the field directly, skipping the Work setter's equality check, so both
            // notifications below are raised even when the text is unchanged.
            this._Work = work.ToString();
            this.IsVaild = true;
            this.InvokePropertyChanged("Work_Amount");
            this.InvokePropertyChanged("Work");
        }

        public void SetVaild(double work) {
            this.IsVaild = true;
            // IsVaild is already true at this point, so the assignment inside UpdateWork finds no
            // change and does not call Set again.
            this.UpdateWork(work);
            if (this.Owner != null) {
                // Recurses upward: each ancestor reached through Owner receives the same quantity
                // and becomes valid. The recursion ends at the first row whose Owner is null.
                this.Owner.SetVaild(work);
            }
        }

        public bool IsEmptyRow() {
            // Uses the Work getter rather than the field. So null, empty or decimal text such as
            // "12.5" counts as empty, but integer text like "123" arrives as "#123", fails to
            // parse and does not.
            return this.IsNumberOrEmpty(this.Work);
        }
        private bool IsNumberOrEmpty(string text) {
            double parsed;
            return string.IsNullOrEmpty(text) || double.TryParse(text, out parsed);
        }

        public object Clone() {
            // MemberwiseClone copies fields shallowly, so the clone refers to the same Owner
            // object as the source.
            return base.MemberwiseClone();
        }

        public static MethodData Empty() {
            MethodData result = new MethodData();
            // Assigns the field directly, so no change notification is raised. Every other field
            // keeps its default or initializer value.
            result._Unit = "m";
            return result;
        }
    }
}
