// Stand-in for the attribute types of PreEmptive Dotfuscator (PreEmptive.Attributes; no vendor
// source recalled; written from the attributes the parts apply). Markers only.
using System;

namespace PreEmptive.Attributes
{
    /// <summary>Asks the obfuscator to keep the marked member's name.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class DotfuscatorDoNotRenameAttribute : Attribute
    {
    }
}
