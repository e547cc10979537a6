/*
 * A dialog that edits an IIS application item. The checkbox is ticked only when the app's
 * operation is Install, so None and Remove both show unchecked, the name and virtual path fill
 * the text boxes and the grid lists the app's web services. OK writes the controls back to the
 * app (unticking an Install makes it None) and closes with true; Cancel closes with false.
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
            IisWsDataGrid.ItemsSource = _sourceItem.App.Webservices;
        }
        private void StartButtonClick(object sender, RoutedEventArgs e)
        {
            if (CheckboxEnabled.IsChecked == true)
                _sourceItem.App.Operation = IisOperation.Install;
            else if (_sourceItem.App.Operation == IisOperation.Install)
                _sourceItem.App.Operation = IisOperation.None;
            _sourceItem.App.Name = TextboxName.Text;
            _sourceItem.App.VirtualPath = TextboxPath.Text;
            DialogResult = true;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
