// Stand-in for the attribute types of PvLogiciels.dotNetProtector (no vendor source recalled;
// written from the attributes the parts apply). Markers only: they change nothing at run time.
using System;

namespace PvLogiciels.dotNetProtector
{
    /// <summary>Marks code for the protector's obfuscation feature named in Feature.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class ObfuscationAttribute : Attribute
    {
        public string Feature { get; set; }
    }

    /// <summary>Marks code for the protector's virtualization.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class VirtualizationAttributes : Attribute
    {
    }

    /// <summary>Per-method protection markers.</summary>
    public static class MethodProtection
    {
        [AttributeUsage(AttributeTargets.All, Inherited = false)]
        public sealed class NativeJITAttribute : Attribute
        {
        }

        [AttributeUsage(AttributeTargets.All, Inherited = false)]
        public sealed class StringEncryptionAttribute : Attribute
        {
        }
    }
}

namespace PvLogiciels.dotNetProtector.Runtime
{
    /// <summary>Marks code to be compiled to native code by the protector.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class NativeAttribute : Attribute
    {
    }
}

namespace PvLogiciels.dotNetProtector.Runtime.Attributes
{
    /// <summary>Marks a class for the protector's class protection.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class SecureClassAttribute : Attribute
    {
    }
}
