/*
 * Shows a message for a logging level, together with its exception, and asks whether to proceed,
 * returning true for Proceed and false for Abort through DialogResult. The constructor puts the
 * level's description in upper case as the heading, places the message and a closing sentence in
 * one tab and the exception text in another, and makes the suggested button bold and the default.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Valnonex.CustomizingInstaller.Utility;

namespace Valnonex.CustomizingInstaller.Controls
{
    /// <summary>
    /// Interaction logic for ErrorWindow.xaml
    /// </summary>
    public partial class ErrorWindow
    {
        public ErrorWindow()
        {
            InitializeComponent();
        }

        public ErrorWindow(OperationsLoggingLevel kind, string message, Exception exception, bool proceed, bool allowProceed = true)
        {
            InitializeComponent();
            KindLabel.Content = (kind.ToString(EnumStringChoice.Description) + " Message").ToUpperInvariant();

            // Proceeding is suggested only when it is allowed: proceed true with allowProceed
            // false makes Abort the bold default.
            proceed &= allowProceed;

            (proceed ? (ButtonBase)ProceedButton : AbortButton).FontWeight = FontWeights.Bold;
            (proceed ? ProceedButton : AbortButton).IsDefault = true;
            // Hidden rather than Collapsed, so the button keeps its space and Abort stays where it
            // is.
            ProceedButton.Visibility = allowProceed ? Visibility.Visible : Visibility.Hidden;

            // A null message becomes empty, so the text then starts with two line breaks before
            // the closing sentence.
            MessageTextbox.Text = (message ?? "").Trim() + Environment.NewLine + Environment.NewLine + (allowProceed ? "Do you wish to proceed ?" : "The installation cannot proceed.");
            if (exception != null) ExceptionTextbox.Text = exception.ToString();
        }

        /* Local Event Handlers */
        private void ProceedButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void AbortButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
