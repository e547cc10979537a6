/*
 * Wizard page where the user picks a target folder. Label and button texts come from Resources,
 * with literal "\n" sequences turned into line breaks, both on load and in PopulateItems. On load
 * the text box is prefilled from Utilities.GetInstallationFolder only when it is empty. A failure
 * there is logged through the parent form's FileListener rather than thrown. DirectoryPath is set
 * on load and by the browse button, whereas DirInfo reads the text box live, so typing in the box
 * changes only DirInfo.
 */
using System;
using System.Windows.Forms;
using CustomizingInstaller.Helpers;

namespace CustomizingInstaller.Controls
{
    [Serializable]
    public partial class FolderControl : WizardControl
    {
        private string _directoryPath;
        private Label folder;
        private TextBox dirInfo;
        private Label folderLabelDescription;
        private Label folderLabel;
        private Button searchButton;
        public string DirInfo { get { return this.dirInfo.Text; } }
        public string DirectoryPath { get { return this._directoryPath; } set { this._directoryPath = value; } }
        /// <summary>
        /// True when the text box holds null or "".
        /// </summary>
        public bool IsPathEmpty() { return this.dirInfo.Text == null || this.dirInfo.Text.Length == 0; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Resource strings store line breaks as a backslash followed by n; Replace turns each
            // pair into a real newline.
            folderLabelDescription.Text = this.Resources.GetString("folderLabelDescription").Replace("\\n", "\n");
            folderLabel.Text = this.Resources.GetString("folderLabelText").Replace("\\n", "\n");
            folder.Text = this.Resources.GetString("folder");
            searchButton.Text = this.Resources.GetString("search");

            try
            {
                if (string.IsNullOrEmpty(this.dirInfo.Text))
                {
                    // A null result becomes "", so the path copied below is never null.
                    this.dirInfo.Text = Utilities.GetInstallationFolder(this.ParentForm) ?? string.Empty;
                }

                this._directoryPath = this.dirInfo.Text;
            }
            catch (Exception x)
            {
                // If the lookup throws, _directoryPath is not updated.
                this.ParentForm.FileListener.WriteLine(string.Format("Cannot get Valnonex Service Store installation folder: '{0}'.", x.Message));
            }
        }
        public FolderControl() { this.InitializeComponent(); }
        public override string GetCaption() { return this.Resources.GetString("FolderControlCaption"); }
        private void searchButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog brw = new FolderBrowserDialog();
            brw.RootFolder = System.Environment.SpecialFolder.MyComputer;

            // Cancelling leaves both the field and the text box unchanged.
            if (brw.ShowDialog() == DialogResult.OK)
            {
                this._directoryPath = brw.SelectedPath;
                this.dirInfo.Text = this._directoryPath;
            }
        }

        public override void PopulateItems()
        {
            base.PopulateItems();
            this.folderLabelDescription.Text = this.Resources.GetString("folderLabelDescription").Replace("\\n", "\n");
            this.folderLabel.Text = this.Resources.GetString("folderLabelText").Replace("\\n", "\n");
            this.folder.Text = this.Resources.GetString("folder");
            this.searchButton.Text = this.Resources.GetString("search");
            // Unlike OnLoad, this also refreshes the wizard header with the page caption.
            this.SetHeader(GetCaption());
        }
    }
}
