/*
 * Code-behind for a wizard page with registration, sign-in and request fields, where each field's
 * tip appears only while that field has focus. The constructor loads the markup and then attaches
 * a GotFocus and LostFocus handler pair to each field, and each pair switches the matching tip
 * between Visible and Hidden. On load, stored login info removes the first tab and focuses the
 * sign-in field; otherwise the registration name field gets focus. Hyperlinks open outside the
 * application.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Diagnostics;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews
{
    /// <summary>
    /// ActivateRequestControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateRequestControl : UserControl
    {
        public ActivateRequestControl()
        {
            // This must run first, because the named fields used below are assigned only by
            // InitializeComponent, and subscribing before it would throw a NullReferenceException.
            InitializeComponent();
            // Handlers are attached in code, not in the markup, so a new field with a tip needs
            // both a GotFocus and a LostFocus subscription here, or its tip will either never
            // appear or stay shown.
            name.GotFocus += new RoutedEventHandler(name_GotFocus);
            name.LostFocus += new RoutedEventHandler(name_LostFocus);
            email.GotFocus += new RoutedEventHandler(email_GotFocus);
            email.LostFocus += new RoutedEventHandler(email_LostFocus);
            phone.GotFocus += new RoutedEventHandler(phone_GotFocus);
            phone.LostFocus += new RoutedEventHandler(phone_LostFocus);
            areaNumber.GotFocus += new RoutedEventHandler(areaNumber_GotFocus);
            areaNumber.LostFocus += new RoutedEventHandler(areaNumber_LostFocus);
            privatePhone.GotFocus += new RoutedEventHandler(privatePhone_GotFocus);
            privatePhone.LostFocus += new RoutedEventHandler(privatePhone_LostFocus);
            extensionPhone.GotFocus += new RoutedEventHandler(extensionPhone_GotFocus);
            extensionPhone.LostFocus += new RoutedEventHandler(extensionPhone_LostFocus);
            appointment.GotFocus += new RoutedEventHandler(appointment_GotFocus);
            appointment.LostFocus += new RoutedEventHandler(appointment_LostFocus);
            QQ.GotFocus += new RoutedEventHandler(QQ_GotFocus);
            QQ.LostFocus += new RoutedEventHandler(QQ_LostFocus);
            Salesman.GotFocus += new RoutedEventHandler(Salesman_GotFocus);
            Salesman.LostFocus += new RoutedEventHandler(Salesman_LostFocus);
            // The remark field drives ApplyDescriptionTips, not a tip named after Remark.
            Remark.GotFocus += new RoutedEventHandler(Remark_GotFocus);
            Remark.LostFocus += new RoutedEventHandler(Remark_LostFocus);
            department.GotFocus += new RoutedEventHandler(department_GotFocus);
            department.LostFocus += new RoutedEventHandler(department_LostFocus);
            userId.GotFocus += new RoutedEventHandler(userId_GotFocus);
            userId.LostFocus += new RoutedEventHandler(userId_LostFocus);
            password.GotFocus += new RoutedEventHandler(password_GotFocus);
            password.LostFocus += new RoutedEventHandler(password_LostFocus);
            // The registration fields are wired even when the load step later removes the first
            // tab.
            registerName.GotFocus += new RoutedEventHandler(registerName_GotFocus);
            registerName.LostFocus += new RoutedEventHandler(registerName_LostFocus);
            registerPassword.GotFocus += new RoutedEventHandler(registerPassword_GotFocus);
            registerPassword.LostFocus += new RoutedEventHandler(registerPassword_LostFocus);
            registerRePassword.GotFocus += new RoutedEventHandler(registerRePassword_GotFocus);
            registerRePassword.LostFocus += new RoutedEventHandler(registerRePassword_LostFocus);
        }

        private void Activate_Loaded_1(object sender, RoutedEventArgs e)
        {
            // A sign-in kept from an earlier run means the account already exists, so only
            // sign-in is offered.
            if (Utils.ClientManager.GetClientManager().ClientLoginInfos != null)
            {
                // Index 0 must be the tab that the existing comment says is dropped. After removal
                // the remaining tabs shift down by one, so reordering the tabs in the markup would
                // remove a different one.
                LoginRegisterTabControl.Items.RemoveAt(0);
                // Focus is set on load rather than in the constructor because an element can take
                // keyboard focus only once it is part of the loaded visual tree.
                userId.Focus();
            }
            else
                registerName.Focus();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Any failure to launch, such as no registered handler for the address, is swallowed,
            // so a broken link does not bring down the wizard.
            try
            {
                // AbsoluteUri gives the full address, and starting it as a process lets the
                // operating system open it with its registered handler, usually the default
                // browser.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            }
            catch { }
            finally
            {
                // The event is marked handled in finally, whether or not the launch worked, so the
                // hosting window or frame does not also try to navigate to the link.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The name and Salesman fields share a pair of tips: focusing either one shows both
        /// nameTips and SalesmanTips, and leaving either one hides both.
        /// </summary>
        private void name_GotFocus(object sender, RoutedEventArgs e)
        {
            nameTips.Visibility = Visibility.Visible;
            SalesmanTips.Visibility = Visibility.Visible;
        }

        private void name_LostFocus(object sender, RoutedEventArgs e)
        {
            // Hidden rather than Collapsed keeps the tip's layout space reserved, so the form does
            // not shift as focus moves from field to field.
            nameTips.Visibility = Visibility.Hidden;
            SalesmanTips.Visibility = Visibility.Hidden;
        }

        private void email_GotFocus(object sender, RoutedEventArgs e)
        {
            emailTips.Visibility = Visibility.Visible;
        }

        private void email_LostFocus(object sender, RoutedEventArgs e)
        {
            emailTips.Visibility = Visibility.Hidden;
        }

        private void phone_GotFocus(object sender, RoutedEventArgs e)
        {
            phoneTips.Visibility = Visibility.Visible;
        }

        private void phone_LostFocus(object sender, RoutedEventArgs e)
        {
            phoneTips.Visibility = Visibility.Hidden;
        }

        private void areaNumber_GotFocus(object sender, RoutedEventArgs e)
        {
            areaNumberTips.Visibility = Visibility.Visible;
        }

        private void areaNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            areaNumberTips.Visibility = Visibility.Hidden;
        }

        private void privatePhone_GotFocus(object sender, RoutedEventArgs e)
        {
            privPhoneTips.Visibility = Visibility.Visible;
        }

        private void privatePhone_LostFocus(object sender, RoutedEventArgs e)
        {
            privPhoneTips.Visibility = Visibility.Hidden;
        }

        private void extensionPhone_GotFocus(object sender, RoutedEventArgs e)
        {
            extePhoneTips.Visibility = Visibility.Visible;
        }

        private void extensionPhone_LostFocus(object sender, RoutedEventArgs e)
        {
            extePhoneTips.Visibility = Visibility.Hidden;
        }

        private void appointment_GotFocus(object sender, RoutedEventArgs e)
        {
            appointmentTips.Visibility = Visibility.Visible;
        }

        private void appointment_LostFocus(object sender, RoutedEventArgs e)
        {
            appointmentTips.Visibility = Visibility.Hidden;
        }

        private void QQ_GotFocus(object sender, RoutedEventArgs e)
        {
            QQTips.Visibility = Visibility.Visible;
        }

        private void QQ_LostFocus(object sender, RoutedEventArgs e)
        {
            QQTips.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// This mirrors name_GotFocus with the same two tips, so the pair behaves the same
        /// whichever of the two fields has focus.
        /// </summary>
        private void Salesman_GotFocus(object sender, RoutedEventArgs e)
        {
            SalesmanTips.Visibility = Visibility.Visible;
            nameTips.Visibility = Visibility.Visible;
        }

        private void Salesman_LostFocus(object sender, RoutedEventArgs e)
        {
            SalesmanTips.Visibility = Visibility.Hidden;
            nameTips.Visibility = Visibility.Hidden;
        }

        private void Remark_GotFocus(object sender, RoutedEventArgs e)
        {
            ApplyDescriptionTips.Visibility = Visibility.Visible;
        }

        private void Remark_LostFocus(object sender, RoutedEventArgs e)
        {
            ApplyDescriptionTips.Visibility = Visibility.Hidden;
        }


        private void department_GotFocus(object sender, RoutedEventArgs e)
        {
            departmentTips.Visibility = Visibility.Visible;
        }

        private void department_LostFocus(object sender, RoutedEventArgs e)
        {
            departmentTips.Visibility = Visibility.Hidden;
        }

        private void userId_GotFocus(object sender, RoutedEventArgs e)
        {
            userIdTips.Visibility = Visibility.Visible;
        }

        private void userId_LostFocus(object sender, RoutedEventArgs e)
        {
            userIdTips.Visibility = Visibility.Hidden;
        }

        private void password_GotFocus(object sender, RoutedEventArgs e)
        {
            passwordTips.Visibility = Visibility.Visible;
        }

        private void password_LostFocus(object sender, RoutedEventArgs e)
        {
            passwordTips.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// These registration tips sit on the tab that can be removed at load, and their handlers
        /// stay subscribed either way.
        /// </summary>
        private void registerName_GotFocus(object sender, RoutedEventArgs e)
        {
            registerNameTips.Visibility = Visibility.Visible;
        }

        private void registerName_LostFocus(object sender, RoutedEventArgs e)
        {
            registerNameTips.Visibility = Visibility.Hidden;
        }

        private void registerPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            registerPassTips.Visibility = Visibility.Visible;
        }

        private void registerPassword_LostFocus(object sender, RoutedEventArgs e)
        {
            registerPassTips.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The confirmation box has its own tip, separate from registerPassTips, so each password
        /// box shows only its own hint.
        /// </summary>
        private void registerRePassword_GotFocus(object sender, RoutedEventArgs e)
        {
            registerRePassTips.Visibility = Visibility.Visible;
        }

        private void registerRePassword_LostFocus(object sender, RoutedEventArgs e)
        {
            registerRePassTips.Visibility = Visibility.Hidden;
        }
    }
}
