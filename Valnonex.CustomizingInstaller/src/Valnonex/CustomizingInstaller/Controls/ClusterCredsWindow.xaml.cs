/*
 * A modal dialog that edits a ClusterDescriptor in place. The constructor copies the enabled flag,
 * name, user and password into the controls, and OK writes them back to the same object before
 * closing with true. Cancel closes with false and leaves the object untouched, so the caller
 * checks ShowDialog's result to learn whether it changed.
 */
using System.Windows;
using Valnonex.CustomizingInstaller.Utility;

namespace Valnonex.CustomizingInstaller.Controls
{
    /// <summary>
    /// Interaction logic for ClusterCredsWindow.xaml
    /// </summary>
    public partial class ClusterCredsWindow
    {
        private ClusterDescriptor _cluster;

        // The parameterless version of the constructor is needed by WPF.
        public ClusterCredsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The descriptor must not be null, because its fields are read immediately.
        /// </summary>
        public ClusterCredsWindow(ClusterDescriptor cluster)
        {
            InitializeComponent();
            _cluster = cluster;

            CheckboxEnabled.IsChecked = _cluster.Enabled;
            TextboxName.Text = _cluster.Name;
            TextboxUser.Text = _cluster.User;
            TextboxPassword.Password = _cluster.Password;
        }

        private void StartButtonClick(object sender, RoutedEventArgs e)
        {
            // An indeterminate checkbox (null) is stored as disabled.
            _cluster.Enabled = CheckboxEnabled.IsChecked.GetValueOrDefault();
            // Name and user are trimmed, but the password is kept exactly as typed so that its
            // spaces still count.
            _cluster.Name = TextboxName.Text.Trim();
            _cluster.User = TextboxUser.Text.Trim();
            _cluster.Password = TextboxPassword.Password;

            DialogResult = true;
        }


        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
