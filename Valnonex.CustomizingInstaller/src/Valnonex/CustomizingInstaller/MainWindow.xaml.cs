/*
 * Shows an installer's configuration as a tree of nodes beside a set of tab pages, and runs the
 * installation while reporting its progress. Selecting a node selects the matching tab and fills
 * that tab's data grid from Utility.Operations.Configuration, usually only the first time. The
 * constructor subscribes to the static Operations.Running and OperationsLogger.Logging events.
 * Start calls Operations.Run, and each Running event moves the progress bar, may open an
 * ErrorWindow and sets e.Proceed. The nested Nodes and Icons classes hold tree items and images
 * that are created once, and the Nodes items wrap tab pages reached through App.MainWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Valnonex.CustomizingInstaller.Controls;
using static Valnonex.CustomizingInstaller.DataContracts.Certificate;
using Valnonex.CustomizingInstaller.Utility;
using static Valnonex.CustomizingInstaller.Utility.Operations;

namespace Valnonex.CustomizingInstaller
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Folder last shown in the Files grid; UpdateFilesList compares against it so that
        /// selecting the same folder again does not rebuild the list.
        /// </summary>
        private Folder _folder;
        /// <summary>
        /// Schema collection last shown in the Schema grid, where null stands for the summary list
        /// of all collections.
        /// </summary>
        private SchemaCollection _schema;

        public MainWindow()
        {
            // Height is read after InitializeComponent, so _savedHeight holds the height the XAML
            // sets rather than the default.
            InitializeComponent();

            // to restore initial startup size when we switch it off and back on after resize 
            _savedHeight = this.Height;

            // The handlers go on static events, so the static event sources keep a reference to
            // this window; Running is raised for each operation step and Logging for each log
            // message.
            Utility.Operations.Running += OperationRunning;
            OperationsLogger.Logging += OperationLogging;

            Title = Utility.Operations.Configuration.Project.MainWindowTitle;
        }
        #region Form operations
        /// <summary>
        /// Loaded handler; the setup is deferred to here, when the named controls and tab items
        /// exist and the Nodes properties can wrap them.
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            WindowLoading();
        }

        private void WindowLoading()
        {
            // The startup size is applied before the tree is filled; in the Collapsed case this
            // also stores the current Height into _savedHeight.
            SetTreeVisibility(Utility.Operations.Configuration.StartupSize); // maybe collapsed

            // Hidden, unlike Collapsed, keeps the button's layout space, so the textbox margin is
            // set to 4 at the top to hold its position.
            if (!_showFolderBrowseButton)
            {
                FolderBrowseButton.Visibility = Visibility.Hidden;
                PathTextbox.Margin = new Thickness(0, 4, 0, 0);
            }

            FeatureLabel.Content = Utility.Operations.Configuration.Project.Feature;

            PathTextbox.Text = Utility.Operations.TargetDir;
            // Missing host or connect-string values become empty text rather than null.
            HostTextbox.Text = Utility.Operations.AppHost ?? "";
            DbHostTextbox.Text = Utility.Operations.SpsConfig?.ConnectString?.Server ?? "";
            DbNameTextbox.Text = Utility.Operations.SpsConfig?.ConnectString?.Database ?? "";

            // The order of these calls sets the display order of the nodes; each Nodes property
            // builds its item on first access here.
            MainTreeView.Items.Add(Nodes.General);
            MainTreeView.Items.Add(Nodes.Schema);
            MainTreeView.Items.Add(Nodes.Config);
            MainTreeView.Items.Add(Nodes.Services);
            MainTreeView.Items.Add(Nodes.Cluster);
            MainTreeView.Items.Add(Nodes.Files);
            MainTreeView.Items.Add(Nodes.Executables);
            // The IIS node joins the tree only when IIS applications are configured, so
            // UpdateIisList is reached only in that case.
            if (Utility.Operations.Configuration.IisApps.Count > 0)
                MainTreeView.Items.Add(Nodes.Iis);
            MainTreeView.Items.Add(Nodes.Log);

            // Fills the Files node with a child node for every subfolder, recursively, starting at
            // the root folder.
            BuildFolderTree(Nodes.Files, Utility.Operations.RootFolder);

            // Each schema item gets its icon before any grid shows it: Type, Class, Attribute and
            // Relation items get Document, all other kinds get DocumentPlain; each collection then
            // becomes one child node under Schema.
            if (Utility.Operations.Configuration.Schemas != null && Utility.Operations.Configuration.Schemas.Any())
            {
                foreach (var schemaCollection in Utility.Operations.Configuration.Schemas)
                {
                    foreach (var schemaItem in schemaCollection.SchemaItems)
                        schemaItem.Icon = schemaItem.Kind.In(TransferItemKind.Type, TransferItemKind.Class, TransferItemKind.Attribute,
                                                             TransferItemKind.Relation)
                            ? Icons.Document
                            : Icons.DocumentPlain;

                    Nodes.Schema.Items.Add(new TreeViewItemWithIcon<SchemaCollection>(schemaCollection, schemaCollection.FullName, Icons.SubFolder));
                }
            }

            // Selecting General raises SelectedItemChanged, which selects the General tab and
            // fills its grid. Because the node objects are TreeViewItems, each one serves as its
            // own container and is found directly.
            var tvItem = FindTviFromObjectRecursive(MainTreeView, Nodes.General);
            if (tvItem != null)
                tvItem.IsSelected = true;

            // OperationRunning computes its progress values on this same scale.
            MainProgressBar.Maximum = Utility.Operations.ProgressMax;
        }

        /// <summary>
        /// Looks among the direct children first, then descends depth-first into each child's
        /// container and returns the first match, or null when nothing matches.
        /// </summary>
        public static TreeViewItem FindTviFromObjectRecursive(ItemsControl ic, object o)
        {
            //Search for the object model in first level children (recursively)
            if (ic.ItemContainerGenerator.ContainerFromItem(o) is TreeViewItem tvi)
                return tvi;
            //Loop through user object models
            foreach (object i in ic.Items)
            {
                //Get the TreeViewItem associated with the iterated object model
                TreeViewItem childTvi = ic.ItemContainerGenerator.ContainerFromItem(i) as TreeViewItem;
                tvi = FindTviFromObjectRecursive(childTvi, o);
                if (tvi != null)
                    return tvi;
            }
            return null;
        }

        /// <summary>
        /// Depth-first; a folder with no subfolders ends the recursion for that branch. Each child
        /// node wraps its Folder so that selection handling can read it back.
        /// </summary>
        private void BuildFolderTree(TreeViewItemWithIcon parentNode, Folder parentFolder)
        {
            foreach (var folder in parentFolder.SubFolders)
            {
                TreeViewItemWithIcon childNode = new TreeViewItemWithIcon<Folder>(folder, folder.Name, Icons.SubFolder);
                parentNode.Items.Add(childNode);
                BuildFolderTree(childNode, folder);
            }
        }

        /// <summary>
        /// Walks up the Parent chain to the top-level node and selects that node's TabItem, then
        /// chooses the grid to fill by comparing the root's reference with each Nodes item.
        /// topLevel is true only when the root node itself was clicked, which tells the Files and
        /// Schema lists to rebuild. The Log node has no branch here; selecting it only switches the
        /// tab.
        /// </summary>
        private void MainTreeSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!(e.NewValue is TreeViewItemWithIcon tvi))
                return;

            TreeViewItemWithIcon root = tvi;
            while (root.Parent is TreeViewItemWithIcon parent)
                root = parent;
            if (root is TreeViewItemWithIcon<TabItem> typedRoot)
                typedRoot.Data.IsSelected = true;

            if (root == Nodes.General)
                UpdateGeneralList();
            else if (root == Nodes.Files)
                UpdateFilesList((tvi as TreeViewItemWithIcon<Folder>)?.Data ?? Nodes.Files.Data2, (tvi == Nodes.Files));
            else if (root == Nodes.Schema)
                UpdateSchemaList((tvi as TreeViewItemWithIcon<SchemaCollection>)?.Data, (tvi == Nodes.Schema));
            else if (root == Nodes.Services)
                UpdateServicesList();
            else if (root == Nodes.Executables)
                UpdateExecutablesList();
            else if (root == Nodes.Cluster)
                UpdateClusterList();
            else if (root == Nodes.Iis)
                UpdateIisList();
            else if (root == Nodes.Config)
                UpdateConfigList();
        }

        /// <summary>
        /// Built once: an empty grid means not yet filled, and later selections keep the existing
        /// rows.
        /// </summary>
        private void UpdateGeneralList()
        {
            if (GeneralDataGrid.Items.Count < 1)
            {
                var list = new InfoItem.List
                {
                    { "Feature", Utility.Operations.Configuration.Project.Feature, null, Icons.Document },
                    { "Company", Utility.Operations.Configuration.Project.Company, null, Icons.Document },
                    { "for .NET Version", $"{Utility.Operations.Configuration.MinimumDotNetVersion} or higher   ({DotNetVersion.HighestVersion()} detected)", null, Icons.DocumentPlain },
                };
                // With a minimum version X and no detected product version, the row reads "X not
                // set"; otherwise it appends the detected version in parentheses.
                if (Utility.Operations.Configuration.MinimumSasmVersion?.Value != null)
                    list.Add("min. SASM Version", $"{Utility.Operations.Configuration.MinimumSasmVersion.Value}" +
                                                     $"{(Utility.Operations.ProductVersion == null ? "not set" : $"   ({Utility.Operations.ProductVersion} detected)")}", null, Icons.DocumentPlain);
                // The detected version is appended here only when no minimum row exists, so it is
                // never shown twice.
                if (Utility.Operations.Configuration.MaximumSasmVersion?.Value != null)
                    list.Add("max. SASM Version", $"{Utility.Operations.Configuration.MaximumSasmVersion.Value}" +
                                                     $"{(Utility.Operations.ProductVersion == null || Utility.Operations.Configuration.MinimumSasmVersion?.Value != null ? "" : $"   ({Utility.Operations.ProductVersion} detected)")}", null, Icons.DocumentPlain);
                list.Add("needed PowerShell policy", $"{Utility.Operations.Configuration.PowerShellExecutionPolicy.Required.ToString(EnumStringChoice.StandardWithBlanks)}", null, Icons.DocumentPlain);
                // One row per required certificate, showing the known certificate's text, or its
                // reference Key when Certificate is null.
                if (Utility.Operations.Configuration.RequiredCertificates.HasValues())
                {
                    foreach (var certificateReference in Utility.Operations.Configuration.RequiredCertificates)
                    {
                        KnownCertificate certificate = certificateReference.Certificate;
                        list.Add("needed Certificate", certificate != null ? $"{certificate.ToString()}" : certificateReference.Key, null, Icons.DocumentPlain);
                    }
                }
                GeneralDataGrid.ItemsSource = list;
            }
        }

        /// <summary>
        /// Built once unless reset is true. When no services are configured, a placeholder row
        /// comes first, and a "Cluster Enabled" row is appended at the end, which reads No when no
        /// cluster is defined.
        /// </summary>
        private void UpdateServicesList(bool reset = false)
        {
            if (ServicesDataGrid.Items.Count < 1 || reset)
            {
                var list = new ServiceItem.List();
                foreach (var svc in Utility.Operations.Configuration.Services)
                    list.Add(new ServiceItem(svc, Icons.Forms));
                if (list.Count < 1)
                    list.Add("no services referenced", null, ServiceReferenceOperation.None, Icons.ExecutablePlain);
                bool enabled = Utility.Operations.Configuration.Cluster?.Enabled ?? false;
                list.Add(new ServiceItem("Cluster Enabled", enabled ? "Yes" : "No", ServiceReferenceOperation.None, Icons.Cluster));
                ServicesDataGrid.ItemsSource = list;
            }
        }

        /// <summary>
        /// reset is passed after the cluster credentials dialog so that edited values replace the
        /// cached rows. Without a cluster only one placeholder row is shown; otherwise four fixed
        /// rows are followed by one row per group, or a "none defined" row.
        /// </summary>
        private void UpdateClusterList(bool reset = false)
        {
            if (ClusterDataGrid.Items.Count < 1 || reset)
            {
                InfoItem.List list;
                if (Utility.Operations.Configuration.Cluster == null)
                    list = new InfoItem.List
                    {
                        { "no cluster defined", null, null, Icons.DocumentPlain },
                    };
                else
                {
                    list = new InfoItem.List
                    {
                        { "Enabled", Utility.Operations.Configuration.Cluster.Enabled ? "Yes" : "No", null, Icons.DocumentPlain },
                        { "Name", Utility.Operations.Configuration.Cluster.Name, null, Icons.Document },
                        { "User", Utility.Operations.Configuration.Cluster.User, null, Icons.DocumentPlain },
                        { "Password", PasswordSubst(Utility.Operations.Configuration.Cluster.Password), null, Icons.DocumentPlain }
                    };
                    if (Utility.Operations.Configuration.Cluster.Groups.IsNullOrEmpty())
                        list.Add("Groups", "none defined", null, Icons.DocumentPlain);
                    else
                    {
                        foreach (var grp in Utility.Operations.Configuration.Cluster.Groups)
                            list.Add("Group", grp.Name, grp.Operation.ToString(EnumStringChoice.Description), Icons.Document);
                    }
                }
                ClusterDataGrid.ItemsSource = list;
            }
        }

        /// <summary>
        /// Masks a password with one dot per character, so "abc" becomes "●●●"; null, empty or
        /// whitespace gives "none".
        /// </summary>
        private string PasswordSubst(string password)
        {
            if (string.IsNullOrWhiteSpace(password))
                return "none";
            else
                return "".PadLeft(password.Length, '●');
        }

        /// <summary>
        /// Built once; when there are no commands a single ExecutableSequence.None row with empty
        /// fields is shown instead.
        /// </summary>
        private void UpdateExecutablesList()
        {
            if (ExecsDataGrid.Items.Count < 1)
            {
                var list = new ExecItem.List();
                foreach (var exec in Utility.Operations.Configuration.ExecuteCommands)
                    list.Add(exec, Icons.ExecutableExe);
                if (list.Count < 1)
                    list.Add(ExecutableSequence.None, "", "", Icons.ExecutablePlain);
                ExecsDataGrid.ItemsSource = list;
            }
        }

        /// <summary>
        /// Rebuilds when the folder differs from the last one or the root node was clicked.
        /// Subfolders come first with size 0, then files. A file marked Delete gets the delete
        /// icon; otherwise .exe or .dll names, matched case-insensitively (for example
        /// "Setup.DLL"), get Document and the rest get DocumentPlain.
        /// </summary>
        private void UpdateFilesList(Folder folder, bool topLevel)
        {
            if (_folder != folder || topLevel)
            {
                List<FileProps> list = new List<FileProps>();
                list.AddRange(folder.SubFolders
                    .Select(a => new FileProps { Icon = Icons.SubFolder, Name = a.Name, Size = 0 }));
                list.AddRange(folder.Files
                    .Select(a => new FileProps
                    {
                        Icon = a.Operation == FileOperation.Delete
                            ? Icons.DocumentDelete
                            : (a.Name.EndsWithAny(StringComparison.OrdinalIgnoreCase, ".exe", ".dll"))
                                ? Icons.Document : Icons.DocumentPlain,
                        Name = a.Name,
                        FullPath = a.FullName,
                        Size = a.Length
                    }));
                FilesDataGrid.ItemsSource = list;
            }
            // Updated even when nothing was rebuilt, so the next comparison is made against the
            // current selection.
            _folder = folder;
        }

        /// <summary>
        /// A null schema or the root node shows one summary row per collection; any other schema
        /// binds its own items directly.
        /// </summary>
        private void UpdateSchemaList(SchemaCollection schema, bool topLevel)
        {
            if ((_schema != schema) || topLevel)
            {
                if ((schema == null) || topLevel)
                {
                    var list = new List<SchemaCollectionItem>();
                    // A null Schemas list yields an empty summary grid.
                    foreach (var coll in Utility.Operations.Configuration.Schemas ?? Enumerable.Empty<SchemaCollection>())
                    {
                        var lastItem = coll.SchemaItems.LastOrDefault();
                        // The version shown comes from the collection's last item; an empty
                        // collection shows the fixed values 2, 90 and 5000.
                        list.Add(new SchemaCollectionItem { Icon = Icons.SubFolder, Major = lastItem?.Major ?? 2, Minor = lastItem?.Minor ?? 90, Build = lastItem?.Build ?? 5000, Name = coll.FullName, Kind = TransferItemKind.Schema_Folder });
                    }
                    SchemaDataGrid.ItemsSource = list;
                }
                else
                {
                    SchemaDataGrid.ItemsSource = schema.SchemaItems;
                }
            }
            _schema = schema;
        }

        /// <summary>
        /// Built once, flattening every document poke into rows through AddManipulations.
        /// </summary>
        private void UpdateConfigList()
        {
            if (ConfigDataGrid.Items.Count < 1)
            {
                var list = new InfoItem.List();
                foreach (var manipulation in Utility.Operations.Configuration.DocPokes)
                    AddManipulations(list, manipulation.Document, manipulation.Locations);
                ConfigDataGrid.ItemsSource = list;
            }
        }

        /// <summary>
        /// Recursive: each location's path is joined to its parent's with "/". For example,
        /// document "app.config" with location "configuration" holding child "appSettings" produces
        /// rows under "app.config/configuration" and "app.config/configuration/appSettings". Null
        /// arrays count as empty. Each row holds the path, "Operation Target" and the value.
        /// </summary>
        private static void AddManipulations(InfoItem.List list, string path, DocManipulationLocation[] locations)
        {
            foreach (var location in locations ?? new DocManipulationLocation[0])
            {
                var locationPath = $"{path}/{location.Path}";
                foreach (var entity in location.Manipulations ?? new DocManipulationEntity[0])
                    list.Add(locationPath, $"{entity.Operation} {entity.Target}", entity.Value, Icons.Config);
                AddManipulations(list, locationPath, location.Locations);
            }
        }

        /// <summary>
        /// Uses ItemsSource rather than the item count as the built-once guard, so an empty list is
        /// also built only once.
        /// </summary>
        private void UpdateIisList()
        {
            if (IisAppsDataGrid.ItemsSource != null)
                return;

            List<IisItem> list = new List<IisItem>();
            // One row per pair of an application and one of its web services.
            foreach (var app in Utility.Operations.Configuration.IisApps)
            {
                foreach (var svc in app.Webservices)
                    list.Add(new IisItem(app, svc) { Icon = Icons.Document });
            }
            IisAppsDataGrid.ItemsSource = list;
        }
            #endregion

        #region Events
        /// <summary>
        /// The Log node is made visible and selected before Run is called, so the log tab is
        /// already showing when the first messages arrive.
        /// </summary>
        private void StartButtonClick(object sender, RoutedEventArgs e)
        {
            MainTreeView.Dispatcher?.Invoke(new Action(() =>
            {
                Nodes.Log.Visibility = Visibility.Visible;
                var tvItem = FindTviFromObjectRecursive(MainTreeView, Nodes.Log);
                if (tvItem != null)
                    tvItem.IsSelected = true;
            }));

            Utility.Operations.Run();
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Read in WindowLoading to decide whether the folder browse button is shown.
        /// </summary>
        private bool _showFolderBrowseButton = false;
        /// <summary>
        /// Height restored when the details area is expanded again; set in the constructor and on
        /// each collapse.
        /// </summary>
        private double _savedHeight = 0;

        private void PathButtonClick(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region Operations events
        /// <summary>
        /// Image cache keyed by resource name, compared case-insensitively. As a static field of
        /// the outer class it is initialized when Icons' field initializers first reach it.
        /// </summary>
        private static SortedList<string, BitmapImage> _nodeIcons = new SortedList<string, BitmapImage>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Each property creates its node on first access and returns that same instance
        /// afterwards; the reference comparisons in MainTreeSelectedItemChanged depend on this.
        /// Creating a node needs App.MainWindow and its tab items to exist already.
        /// </summary>
        internal static class Nodes
        {
            public static void Test()
            {
                var window = App.MainWindow;
            }

            private static TreeViewItemWithIcon<TabItem> _general;
            public static TreeViewItemWithIcon<TabItem> General => _general ?? (_general = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemGeneral, "General", Icons.Dorvevel));
            private static TreeViewItemWithIcon<TabItem> _schema;
            public static TreeViewItemWithIcon<TabItem> Schema => _schema ?? (_schema = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemSchema, "Schema", Icons.ItemKind));
            private static TreeViewItemWithIcon<TabItem> _services;
            public static TreeViewItemWithIcon<TabItem> Services => _services ?? (_services = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemServices, "Services", Icons.Forms));
            private static TreeViewItemWithIcon<TabItem> _cluster;
            public static TreeViewItemWithIcon<TabItem> Cluster => _cluster ?? (_cluster = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemCluster, "Cluster", Icons.Schema));
            private static TreeViewItemWithIcon<TabItem> _themes;
            public static TreeViewItemWithIcon<TabItem> Themes => _themes ?? (_themes = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemThemes, "Themes", Icons.Themes));
            private static TreeViewItemWithIcon<TabItem> _exec;
            public static TreeViewItemWithIcon<TabItem> Executables => _exec ?? (_exec = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemExecs, "Executables", Icons.Executable));
            private static TreeViewItemWithIcon<TabItem> _config;
            /// <summary>
            /// Hidden when no document manipulations are configured.
            /// </summary>
            public static TreeViewItemWithIcon<TabItem> Config => _config ?? (_config = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemConfig, "Configurations", Icons.Config) { Visibility = Utility.Operations.Configuration.DocManipulations.IsNullOrEmpty() ? Visibility.Collapsed : Visibility.Visible });
            private static TreeViewItemWithIcon<TabItem, Folder> _files;
            public static TreeViewItemWithIcon<TabItem, Folder> Files => _files ?? (_files = new TreeViewItemWithIcon<TabItem, Folder>(App.MainWindow.TabItemFiles, Utility.Operations.RootFolder, "Files", Icons.Folder));
            private static TreeViewItemWithIcon<TabItem> _iis;
            public static TreeViewItemWithIcon<TabItem> Iis => _iis ?? (_iis = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemIisApps, "IIS Applications", Icons.IisApp));
            private static TreeViewItemWithIcon<TabItem> _log;
            /// <summary>
            /// Collapsed until StartButtonClick makes it visible.
            /// </summary>
            public static TreeViewItemWithIcon<TabItem> Log => _log ?? (_log = new TreeViewItemWithIcon<TabItem>(App.MainWindow.TabItemLog, "Installer Log", Icons.Log) { Visibility = Visibility.Collapsed });
        }

        /// <summary>
        /// Static fields initialize in textual order on first use of Icons, so _images must stay
        /// declared above the image fields, because GetImageSourceFromResource adds to it.
        /// </summary>
        internal static class Icons
        {
            /// <summary>
            /// Loads the image from the application's Resources folder through a pack URI; the
            /// cache lookup keeps a second BitmapImage from being created for the same name.
            /// </summary>
            private static ImageSource GetImageSourceFromResource(string resourceName)
            {
                _images.Add(resourceName);
                if (!_nodeIcons.TryGetValue(resourceName, out var source))
                {
                    source = new BitmapImage(new Uri($@"pack://application:,,,/Resources/{resourceName}", UriKind.RelativeOrAbsolute));
                    _nodeIcons[resourceName] = source;
                }
                return source;
            }
            private static HashSet<string> _images = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            public static ImageSource Dorvevel = GetImageSourceFromResource("FaviconCampus16.png");
            public static ImageSource ItemKind = GetImageSourceFromResource("PLTOItemKind_16.png");
            public static ImageSource Config = GetImageSourceFromResource("Config16.png");
            public static ImageSource Forms = GetImageSourceFromResource("Forms16.png");
            public static ImageSource Schema = GetImageSourceFromResource("Schema01.png");
            public static ImageSource Folder = GetImageSourceFromResource("Folder.png");
            public static ImageSource Executable = GetImageSourceFromResource("Mostar0005a.png");
            public static ImageSource Themes = GetImageSourceFromResource("Themes.png");
            public static ImageSource SubFolder = GetImageSourceFromResource("SubFolder.png");
            public static ImageSource Document = GetImageSourceFromResource("document.png");
            public static ImageSource DocumentPlain = GetImageSourceFromResource("document_plain.png");
            public static ImageSource DocumentDelete = GetImageSourceFromResource("document_delete.png");
            public static ImageSource ExecutablePlain = GetImageSourceFromResource("Executable00.png");
            public static ImageSource ExecutableExe = GetImageSourceFromResource("Executable01.png");
            public static ImageSource IisApp = GetImageSourceFromResource("iis_app.png");
            public static ImageSource IisAppService = GetImageSourceFromResource("iis_app_service.png");
            public static ImageSource Cluster = GetImageSourceFromResource("cluster01.png");
            public static ImageSource Log = GetImageSourceFromResource("Log16.png");
            public static ImageSource DetailsUp = GetImageSourceFromResource("ButtonArrowLight15up.png");
            public static ImageSource DetailsDown = GetImageSourceFromResource("ButtonArrowLight15down.png");
        }

        /// <summary>
        /// Handles one step of the operations run. Steps.First throws if the step has no entry. The
        /// info text is the step's description, with "..." added for steps before Finished.
        /// </summary>
        private void OperationRunning(object sender, RunEventArgs e)
        {
            // Set first, so log messages written during this step are attributed to it.
            OperationsLogger.CurrentLoggingStep = e.Step;
            var step = Utility.Operations.Steps.First(a => a.Step == e.Step);

            var finished = false;

            var info = $"{e.Step.ToString(EnumStringChoice.Description)}{(e.Step < OperationsStep.Finished ? "..." : "")}";
            switch (e.Step)
            {
                case OperationsStep.Start:
                    StartButton.IsEnabled = false;
                    StartButton.Content = "Running";
                    MainProgressInfo.Content = "Running";
                    break;
                case OperationsStep.Finished:
                    // Only a Finished step with Processing.Stop ends the run; other Finished
                    // events just update progress.
                    if(e.Process == Utility.Operations.Processing.Stop) // End of all operations
                    {
                        finished = true;
                        StartButton.IsEnabled = false;
                        StartButton.Content = "Finished";
                        CancelButton.Content = "Close";
                        info = @"Please click the 'Close' button to leave the Installer.";
                    }
                    break;
            }

            // For example, Index 3 with AddSchema 1, SchemaProgress 10 and AddFiles 0 gives 2*3 +
            // 10 = 16; when the run has finished the bar is set to its maximum instead.
            var value = 2 * e.Index + step.AddSchema * Utility.Operations.SchemaProgress + step.AddFiles * Utility.Operations.FilesProgress;

            // Both updates are marshalled at Background priority through each control's
            // dispatcher.
            MainProgressInfo.Dispatcher?.Invoke(new Func<object>(() => MainProgressInfo.Content = info), DispatcherPriority.Background);
            MainProgressBar.Dispatcher?.Invoke(new Func<double>(() => MainProgressBar.Value = (finished ? MainProgressBar.Maximum : value)), DispatcherPriority.Background);

            // When an error is reported, the dialog decides: Proceed is true only if it returns
            // true, and a closed or cancelled dialog stops the run. Without an error the run
            // always continues.
            if (!string.IsNullOrWhiteSpace(e.LastError))
            {
                var form = new ErrorWindow(e.Kind, e.LastError, e.Exception, e.Proceed, e.AllowProceed);
                var result = form.ShowDialog();
                e.Proceed = true == result;
            }
            else
            {
                e.Proceed = true;
            }
        }

        /// <summary>
        /// Marshals to the UI thread, appends one line per message and scrolls to the newest.
        /// </summary>
        private void OperationLogging(object sender, OperationsLogger.LogEventArgs e)
        {
            LogTextbox.Dispatcher?.Invoke(new Action(() =>
            {
                LogTextbox.AppendText(e.Message + Environment.NewLine);
                LogTextbox.ScrollToEnd();
            }));
        }
        #endregion

        private void WindowClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When no cluster exists, an empty descriptor is created and kept in the configuration
        /// even if the dialog is cancelled; the dialog edits it in place. On OK the lists are
        /// refreshed and the settings are written.
        /// </summary>
        private void ClusterCredsButtonClick(object sender, RoutedEventArgs e)
        {
            if (Utility.Operations.Configuration.Cluster == null)
                Utility.Operations.Configuration.Cluster = new ClusterDescriptor();

            var form = new ClusterCredsWindow(Utility.Operations.Configuration.Cluster);
            var result = form.ShowDialog();
            if (true == result)
            {
                UpdateServicesList();
                UpdateClusterList(true);
                Utility.Operations.WriteSettings();
            }
        }

        /// <summary>
        /// Collapsed saves the current height and pins the window at 300 by setting both MinHeight
        /// and MaxHeight. Expanded sets MinHeight to 640, removes the maximum and restores the
        /// saved height. For example, collapsing from 700 saves 700, and expanding then returns to
        /// 700.
        /// </summary>
        private void SetTreeVisibility(WindowStartupSize size)
        {
            this.Dispatcher?.Invoke(new Action(() =>
            {
                switch (size)
                {
                    case WindowStartupSize.Collapsed:
                        _savedHeight = this.Height;
                        TreeGrid.Visibility = Visibility.Collapsed;
                        this.MaxHeight = this.MinHeight = 300D; // not allowed for resize
                        this.Height = 300D; // supprresses resizing
                        DetailsButtonImage.Source = Icons.DetailsDown;
                        break;
                    case WindowStartupSize.Expanded:
                        this.MinHeight = 640D;
                        this.MaxHeight = Double.PositiveInfinity;
                        this.Height = _savedHeight;
                        TreeGrid.Visibility = Visibility.Visible;
                        DetailsButtonImage.Source = Icons.DetailsUp;
                        break;
                }
            }));
        }

        /// <summary>
        /// Toggles between the two states based on whether the tree grid is currently visible.
        /// </summary>
        private void DetailsButtonClick(object sender, RoutedEventArgs e)
        {
            this.Dispatcher?.Invoke(new Action(() =>
            {
                SetTreeVisibility((TreeGrid.Visibility == Visibility.Visible) ? WindowStartupSize.Collapsed : WindowStartupSize.Expanded);
            }));
        }

        /// <summary>
        /// Opens the IIS application dialog for the selected row; settings are written only when
        /// the dialog returns true.
        /// </summary>
        private void IisRow_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = IisAppsDataGrid.SelectedItem as Utility.Operations.IisItem;

            var win = new IisAppWindow(item);
            var result = win.ShowDialog();
            if (result == true)
            {
                Utility.Operations.WriteSettings();
            }
        }
    }
}
