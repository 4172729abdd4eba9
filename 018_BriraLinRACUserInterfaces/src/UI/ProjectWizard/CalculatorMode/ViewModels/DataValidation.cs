/*
 * A WPF ValidationRule that accepts text parsing as an integer within the inclusive range Min to
 * Max, both set on the rule instance. Empty text, unparseable or out-of-int-range text, and
 * integers outside the bounds each fail with their own message.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.ViewModels
{
    #region ValidationRule
    public class DataValidation : ValidationRule
    {
        #region Public Properties
        /// <summary>
        /// Min and Max default to 0, so a rule with neither set accepts only "0".
        /// </summary>
        private int _min;
        public int Min
        {
            get { return _min; }
            set { _min = value; }
        }

        private int _max;
        public int Max
        {
            get { return _max; }
            set { _max = value; }
        }
        #endregion Public Properties 

        #region Public methods
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            int cellValue;

            // The value must not be null, because ToString on null throws. An empty string fails
            // with the enter-a-value message.
            if (value.ToString() != "")
            {
                // The text is parsed with the binding's culture. Text such as "12a", or digits
                // beyond the int range, fails here before the bounds are checked.
                if (!int.TryParse(value.ToString(), System.Globalization.NumberStyles.Integer, cultureInfo, out cellValue))
                {
                    return new ValidationResult(false, "Illegal characters or " + System.Environment.NewLine + "The number is too big or too small！");
                }


                int i = int.Parse(value.ToString());
                // Both bounds are inclusive, so with Min 0 and Max 100 the text "100" passes and
                // "101" fails.
                if (i > Max || i < Min)
                {
                    return new ValidationResult(false, "The number is too big or too small！");
                }
                else
                {
                    return new ValidationResult(true, null);
                }
            }
            else
            {
                return new ValidationResult(false, "Please enter a value！");
            }
        }
        #endregion Public methods
    }

    #endregion



}
