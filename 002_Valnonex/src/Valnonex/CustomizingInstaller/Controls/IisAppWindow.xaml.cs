/*
 * A dialog that shows an IIS application item. The checkbox is ticked only when the app's
 * operation is Install, so None and Remove both show unchecked, and the name and virtual path fill
 * the text boxes. OK closes with true and Cancel with false, and neither handler writes the
 * controls back to the item.
 */
using System.Windows;
using Valnonex.CustomizingInstaller.Utility;
using static Valnonex.CustomizingInstaller.Utility.Operations;

namespace Valnonex.CustomizingInstaller.Controls
{
    /// <summary>
    /// Interaction logic for IisAppWindow.xaml
    /// </summary>
    public partial class IisAppWindow
    {
        private IisItem _sourceItem;

        // The parameterless version of the constructor is needed by WPF
        public IisAppWindow()
        {
            InitializeComponent();
        }

        public IisAppWindow(IisItem item)
        {
            _sourceItem = item;
            InitializeComponent();

            // The item and its App must not be null, because both are read here.
            CheckboxEnabled.IsChecked = _sourceItem.App.Operation == IisOperation.Install;
            TextboxName.Text = _sourceItem.App.Name;
            TextboxPath.Text = _sourceItem.App.VirtualPath;
        }
        private void StartButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
