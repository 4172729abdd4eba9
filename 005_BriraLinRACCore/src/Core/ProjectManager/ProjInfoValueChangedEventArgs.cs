/*
 * Event data carrying one code and its new value as strings, both fixed when the event is built.
 */
using System;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    public class ProjInfoValueChangedEventArgs : EventArgs
    {
        public ProjInfoValueChangedEventArgs(string code, string value)
        {
            this.Code = code;
            this.Value = value;
        }

        public string Code { get; private set; }
        public string Value { get; private set; }
    }
}
