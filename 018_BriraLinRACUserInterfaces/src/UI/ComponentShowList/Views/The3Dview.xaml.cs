/*
 * Provides a WPF CheckBox with a switchable click cycle: when InvertCheckStateOrder is true,
 * clicks step false to true, true to null (or to false when not three-state), and null to false;
 * otherwise toggling uses standard CheckBox behavior.
 */
using System.Windows.Controls;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Views
{
    internal class InvertibleCheckBox : CheckBox
    {
        /// <summary>
        /// Registered as a dependency property with default false, so the box acts like a plain
        /// CheckBox until XAML, a style or a binding sets it.
        /// </summary>
        public static readonly DependencyProperty InvertCheckStateOrderProperty =
            DependencyProperty.Register("InvertCheckStateOrder", typeof(bool), typeof(InvertibleCheckBox), new PropertyMetadata(false));

        protected override void OnToggle()
        {
            if (this.InvertCheckStateOrder)
            {
                switch (base.IsChecked)
                {
                    case false:
                        {
                            base.IsChecked = new bool?(true);
                            return;
                        }
                    case true:
                        {
                            if (base.IsThreeState)
                            {
                                base.IsChecked = null;
                                return;
                            }
                            else
                            {
                                base.IsChecked = new bool?(false);
                                return;
                            }
                        }
                    default:
                        {
                            // With IsThreeState off, a null state can only come from code or a
                            // binding; a click then leaves it null instead of moving on.
                            if (!base.IsThreeState)
                            {
                                return;
                            }
                            else
                            {
                                base.IsChecked = new bool?(false);
                                return;
                            }
                        }
                }
            }
            else
            {
                base.OnToggle();
                return;
            }
        }

        /// <summary>
        /// Wrapper only; XAML and bindings write the dependency property directly, so no logic
        /// belongs in these accessors.
        /// </summary>
        public bool InvertCheckStateOrder
        {
            get
            {
                return (bool)base.GetValue(InvertibleCheckBox.InvertCheckStateOrderProperty);
            }
            set
            {
                base.SetValue(InvertibleCheckBox.InvertCheckStateOrderProperty, value);
            }
        }
    }
}
