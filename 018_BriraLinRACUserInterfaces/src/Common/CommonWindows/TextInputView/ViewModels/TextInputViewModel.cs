/*
 * Backs a text-entry dialog: it holds the title, text, name and enable flag as change-notifying
 * properties, and three commands act on the view objects handed to them as parameters. Confirming
 * sets IsOk and closes the window, while cancelling only closes it, so whoever opened the dialog
 * reads IsOk afterwards to learn which one happened. MEF creates a new instance for each import,
 * so every dialog starts with IsOk false.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.TextInputView.ViewModels
{
    [Export]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class TextInputViewModel : NotificationObject
    {
        /// <summary>
        /// True only after the confirm command has run; the private setter keeps other code from
        /// changing it.
        /// </summary>
        private bool _IsOk;
        private string _Title;
        private string _Text;
        private string _Name;
        private bool _Enable;
        private DelegateCommand<Window> _EnsureCommand;
        private DelegateCommand<Window> _CancelCommand;
        private DelegateCommand<TextBox> _SetFocusCommand;

        /// <summary>
        /// Creates the three commands; each wraps a private handler that takes the command
        /// parameter typed as the window or text box it acts on.
        /// </summary>
        public TextInputViewModel()
        {
            IsOk = false;
            EnsureCommand = new DelegateCommand<Window>( EnsureCommandExecute );
            CancelCommand = new DelegateCommand<Window>( CancelCommandExecute );
            SetFocusCommand = new DelegateCommand<TextBox>( SetFocusCommandExecute );
            
        }

        public bool IsOk
        {
            get { return _IsOk; }
            private set
            {
                // Raises PropertyChanged only on an actual change; the same guard is in every
                // property below, so setting an equal value notifies nobody.
                if ( _IsOk != value )
                {
                    _IsOk = value;
                    RaisePropertyChanged( "IsOk" );
                }
            }
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                if ( _Title != value )
                {
                    _Title = value;
                    RaisePropertyChanged( "Title" );
                }
            }
        }

        public string Text
        {
            get { return _Text; }
            set
            {
                if ( _Text != value )
                {
                    _Text = value;
                    RaisePropertyChanged( "Text" );
                }
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                if ( _Name != value )
                {
                    _Name = value;
                    RaisePropertyChanged( "Name" );
                }
            }
        }

        public bool Enable
        {
            get { return _Enable; }
            set
            {
                if ( _Enable != value )
                {
                    _Enable = value;
                    RaisePropertyChanged( "Enable" );
                }
            }
        }

        public DelegateCommand<Window> EnsureCommand
        {
            get { return _EnsureCommand; }
            set
            {
                if ( _EnsureCommand != value )
                {
                    _EnsureCommand = value;
                    RaisePropertyChanged( "EnsureCommand" );
                }
            }
        }

        public DelegateCommand<Window> CancelCommand
        {
            get { return _CancelCommand; }
            set
            {
                if ( _CancelCommand != value )
                {
                    _CancelCommand = value;
                    RaisePropertyChanged( "CancelCommand" );
                }
            }
        }

        public DelegateCommand<TextBox> SetFocusCommand
        {
            get { return _SetFocusCommand; }
            set
            {
                if ( _SetFocusCommand != value )
                {
                    _SetFocusCommand = value;
                    RaisePropertyChanged( "SetFocusCommand" );
                }
            }
        }

        /// <summary>
        /// Sets IsOk before closing, so the result is already recorded when the window's close
        /// handling runs and when the caller resumes. The parameter must be the dialog's window.
        /// </summary>
        private void EnsureCommandExecute( Window window )
        {
            IsOk = true;
            window.Close();
            
        }

        /// <summary>
        /// Closes without touching IsOk, so it stays false and the caller sees a cancel.
        /// </summary>
        private void CancelCommandExecute( Window window )
        {
           window.Close();
        }

        /// <summary>
        /// Gives keyboard focus to the text box passed as the command parameter.
        /// </summary>
        private void SetFocusCommandExecute( TextBox textBox )
        {
            textBox.Focus();

        }
    }
}
