using System;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method
{
    /// <summary>
    /// A method defined for a component type; instances copy it (MethodInstance.CopyFromMethodDefine).
    /// </summary>
    public class MethodDefine : MethodBase
    {
        public override MethodType MethodType
        {
            get { return MethodType.Define; }
        }

        public Guid DefineGuid { get; set; }

        /// <summary>
        /// Whether the method is defined for a table's components (DefineGuid names a table define).
        /// </summary>
        public bool TableType { get; set; }
    }
}
