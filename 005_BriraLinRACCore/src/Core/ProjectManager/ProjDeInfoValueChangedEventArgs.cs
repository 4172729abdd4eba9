using System;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    public class ProjDeInfoValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Values are fixed at construction; handlers cannot alter them.
        /// </summary>
        public ProjDeInfoValueChangedEventArgs(string qdName, string deName)
        {
            this.QdName = qdName;
            this.DeName = deName;
        }

        public string QdName { get; private set; }
        public string DeName { get; private set; }
    }
}
