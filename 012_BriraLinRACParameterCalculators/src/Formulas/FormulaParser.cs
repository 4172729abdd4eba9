/*
 * Evaluates an arithmetic formula by recursive descent over one string, whose text and cursor are
 * fields shared by every parse method. EvalDoubleValue resets the cursor and calls Sum. Sum calls
 * Product, Product calls Unary, Unary calls Primary, and Primary calls Sum again inside
 * parentheses, so * and / bind tighter than + and -. Named values must be set with SetValue before
 * evaluating, and they stay set across evaluations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BriraLin.RAC.ParameterCalculators.Formulas
{
    /// <summary>
    /// Evaluates a calculation formula: numbers, named values set beforehand (SetValue), + - * /,
    /// unary minus and parentheses. A name may hold any letters (增加值1 as well as l1); a name not
    /// set, or a formula that does not parse, throws FormatException.
    /// </summary>
    public class FormulaParser
    {
        /// <summary>
        /// Ordinal comparison makes names case-sensitive, so "L1" and "l1" are different values.
        /// </summary>
        private readonly IDictionary<string, double> _values = new Dictionary<string, double>(StringComparer.Ordinal);
        private string _text;
        private int _pos;

        public void SetValue(string name, double value)
        {
            // Setting a name again overwrites its earlier value.
            _values[name] = value;
        }

        public double GetValue(string name)
        {
            double value;
            if (!_values.TryGetValue(name, out value))
            {
                throw new FormatException("The formula names '" + name + "', which has no value.");
            }
            return value;
        }

        public double EvalDoubleValue(string formula)
        {
            if (string.IsNullOrWhiteSpace(formula))
            {
                throw new FormatException("No formula.");
            }
            _text = formula;
            _pos = 0;
            var value = Sum();
            SkipSpaces();
            // Text left after the outermost sum is rejected: for "2 3" the parse stops after 2,
            // and this throws instead of returning 2.
            if (_pos < _text.Length)
            {
                throw new FormatException("Unexpected '" + _text[_pos] + "' in the formula '" + formula + "'.");
            }
            return value;
        }

        private double Sum()
        {
            var value = Product();
            while (true)
            {
                SkipSpaces();
                if (Take('+'))
                {
                    // The loop makes operators left-associative: "8-2-1" becomes (8-2)-1 = 5.
                    value += Product();
                }
                else if (Take('-'))
                {
                    value -= Product();
                }
                else
                {
                    return value;
                }
            }
        }

        private double Product()
        {
            var value = Unary();
            while (true)
            {
                SkipSpaces();
                // Both the ASCII asterisk and × are read as multiplication.
                if (Take('*') || Take('×'))
                {
                    value *= Unary();
                }
                else if (Take('/'))
                {
                    // This is double division, so 1/0 yields positive infinity rather than an
                    // exception.
                    value /= Unary();
                }
                else
                {
                    return value;
                }
            }
        }

        private double Unary()
        {
            SkipSpaces();
            // Recursing here lets "--3" give 3, and because unary binds tighter than *, "-2*3" is
            // (-2)*3.
            if (Take('-'))
            {
                return -Unary();
            }
            if (Take('+'))
            {
                return Unary();
            }
            return Primary();
        }

        private double Primary()
        {
            SkipSpaces();
            // Full-width parentheses are accepted too, and either closing form ends either opening
            // form.
            if (Take('(') || Take('（'))
            {
                var value = Sum();
                SkipSpaces();
                if (!Take(')') && !Take('）'))
                {
                    throw new FormatException("A parenthesis is not closed in the formula '" + _text + "'.");
                }
                return value;
            }
            var start = _pos;
            // A leading digit or dot starts a number, so a name cannot begin with a digit: "1a"
            // reads 1 and then fails on 'a'. A run like "1.2.3" makes double.Parse throw
            // FormatException.
            if (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
            {
                while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                {
                    _pos++;
                }
                return double.Parse(_text.Substring(start, _pos - start), CultureInfo.InvariantCulture);
            }
            // char.IsLetterOrDigit accepts CJK letters, so 增加值1 is read as one name.
            while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
            {
                _pos++;
            }
            // Nothing readable is here, as when a formula ends after an operator, as in "3+".
            if (_pos == start)
            {
                throw new FormatException("A value is missing in the formula '" + _text + "'.");
            }
            return GetValue(_text.Substring(start, _pos - start));
        }

        private bool Take(char c)
        {
            if (_pos < _text.Length && _text[_pos] == c)
            {
                _pos++;
                return true;
            }
            return false;
        }

        private void SkipSpaces()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
            {
                _pos++;
            }
        }
    }
}
