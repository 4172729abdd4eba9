using System;

namespace BriraLin.RAC.UserInterfaces.Properties
{
    /// <summary>
    /// Indicates that the value of the marked element could be <c>null</c> sometimes,
    /// so the check for <c>null</c> is necessary before its usage
    /// </summary>
    /// <example><code>
    /// [CanBeNull] public object Test() { return null; }
    /// public void UseTest() {
    ///   var p = Test();
    ///   var s = p.ToString(); // Warning: Possible 'System.NullReferenceException'
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
      AttributeTargets.Delegate | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class CanBeNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the value of the marked element could never be <c>null</c>
    /// </summary>
    /// <example><code>
    /// [NotNull] public object Foo() {
    ///   return null; // Warning: Possible 'null' assignment
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the marked method builds string by format pattern and (optional) arguments
    /// Parameter, which contains format string, should be given in constructor
    /// </summary>
    /// <example><code>
    /// [StringFormatMethod("message")]
    /// public void ShowError(string message, params object[] args) { /* do something */ }
    /// public void Foo() {
    ///   ShowError("Failed: {0}"); // Warning: Non-existing argument in format string
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        /// Holds the name given to the constructor; it is read-only after construction because the
        /// setter is private.
        /// </summary>
        private string formatParameterName;

        /// <param name="format">Indicates the parameter, containing format string</param>
        public StringFormatMethodAttribute(string format)
        {
            // The value is stored as given; null or a name that matches no parameter is not
            // checked here.
            FormatParameterName = format;
        }

        public string FormatParameterName
        {
            get
            {
                // Returns the parameter name exactly as it was passed to the constructor.
                return formatParameterName;
            }
            private set
            {
                formatParameterName = value;
            }
        }
    }

    /// <summary>
    /// For a parameter that is expected to be one of the limited set of values.
    /// Specify fields of which type should be used as values for this parameter
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class InvokerParameterNameAttribute : Attribute { }

    /// <summary>
    /// Indicates that the function is used to notify about change any of the properties
    /// </summary>
    /// <example><code>
    /// public class FooBar {
    ///   private string _name;
    /// 
    ///   [CanBeNull] public string Name {
    ///     get { return _name; }
    ///     set { _name = value; NotifyPropertyChanged("Name"); }
    ///   }
    /// 
    ///   [NotifyPropertyChangedInvocator]
    ///   protected virtual void NotifyPropertyChanged(string propertyName) {
    ///     handler(this, new PropertyChangedEventArgs(propertyName));
    ///   }
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        private string parameterName;

        /// <summary>
        /// Use this form when the marked method takes the changed property's name as its only
        /// string argument.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute() { }

        /// <summary>
        /// Use this form to name which parameter carries the property name when the method has more
        /// than one.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName) {
            ParameterName = parameterName;
        }

        public string ParameterName
        {
            get
            {
                // Null means no parameter was named, because the parameterless constructor was
                // used.
                return parameterName;
            }
            private set
            {
                // A private setter keeps the attribute immutable once it is applied.
                parameterName = value;
            }
        }
    }
}
