using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Property.Types
{
    /// <summary>The names of the panel properties the railing deductions read.</summary>
    public static class PropertyType
    {
        /// <summary>The share of the panel taken (1 when whole).</summary>
        public const string Gs = "Gs";
    }
}

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>A named value of a component, read as a type.</summary>
    public class ModelPropertyInstance
    {
        private readonly object _value;

        public ModelPropertyInstance(object value)
        {
            _value = value;
        }

        public static implicit operator ModelPropertyInstance(NamedValue value)
        {
            return value == null ? null : new ModelPropertyInstance(value.RealValue);
        }

        /// <summary>The value as T: Success tells whether it reads as one.</summary>
        public ReadValue<T> GetValue<T>()
        {
            if (_value is T)
            {
                return new ReadValue<T>(true, (T)_value);
            }
            try
            {
                return _value == null ? new ReadValue<T>(false, default(T)) : new ReadValue<T>(true, (T)System.Convert.ChangeType(_value, typeof(T), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (System.Exception)
            {
                return new ReadValue<T>(false, default(T));
            }
        }
    }

    public class ReadValue<T>
    {
        public ReadValue(bool success, T element)
        {
            Success = success;
            Element = element;
        }

        public bool Success { get; private set; }
        public T Element { get; private set; }
    }
}
