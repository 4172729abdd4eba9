using System;

namespace BriraLin.RvtWrapper
{
    /// <summary>
    /// Marks a wrapper class with three types: the Revit type it wraps, the core interface it
    /// implements and the wrapper class itself. At most one may be placed on a class, and it is not
    /// passed on to subclasses. The values are set only by the constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal class TypeMatcherAttribute : Attribute
    {
        private Type _rvtType;
        private Type _bimInterfaceType;
        private Type _bimInstanceType;

        internal TypeMatcherAttribute(Type rvtType, Type bimInterfaceType, Type bimInstanceType)
        {
            RevitType = rvtType;
            BimInterfaceType = bimInterfaceType;
            BimInstanceType = bimInstanceType;
        }

        public Type RevitType
        {
            get { return _rvtType; }
            private set { _rvtType = value; }
        }

        public Type BimInterfaceType
        {
            get { return _bimInterfaceType; }
            private set { _bimInterfaceType = value; }
        }

        public Type BimInstanceType
        {
            get { return _bimInstanceType; }
            private set { _bimInstanceType = value; }
        }
    }
}
