/*
 * Tree view items whose header is a horizontal panel holding a 16-pixel icon and a text block,
 * plus generic subclasses that attach one or two typed values to a node. Every constructor calls
 * SetupItem, which builds the header panel and keeps the icon source in _iconSource. The Icon and
 * HeaderText properties then change the image and text in place. Selecting or unselecting a node
 * re-applies the stored source, so the image shown matches Icon after each selection change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace Valnonex.CustomizingInstaller.Controls
{
    /// <summary>
    /// Our versatile TreeViewItem with a variable numbers of (generic) parameters. 
    /// </summary>
    public class TreeViewItemWithIcon<T1> : TreeViewItemWithIcon
    {
        /// <summary>
        /// our single parameter
        /// </summary>
        public T1 Data { get; set; }

        /// <summary>
        /// Data is assigned only after the base constructor has built the header, so SetupItem
        /// never sees it.
        /// </summary>
        public TreeViewItemWithIcon(T1 data, string text) : base(text)
        {
            Data = data;
        }

        public TreeViewItemWithIcon(T1 data, string text, string imagePath) : base(text, imagePath)
        {
            Data = data;
        }

        public TreeViewItemWithIcon(T1 data, string text, ImageSource imageSource) : base(text, imageSource)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Derives from the one-value version, so these nodes also expose Data and can be used wherever
    /// TreeViewItemWithIcon&lt;T1&gt; is expected.
    /// </summary>
    public class TreeViewItemWithIcon<T1, T2> : TreeViewItemWithIcon<T1>
    {
        /// <summary>
        /// our other parameter
        /// </summary>
        public T2 Data2 { get; set; }

        public TreeViewItemWithIcon(T1 data, T2 data2, string text) : base(data, text)
        {
            Data2 = data2;
        }

        public TreeViewItemWithIcon(T1 data, T2 data2, string text, string imagePath) : base(data, text, imagePath)
        {
            Data2 = data2;
        }

        public TreeViewItemWithIcon(T1 data, T2 data2, string text, ImageSource imageSource) : base(data, text, imageSource)
        {
            Data2 = data2;
        }
    }

    /// <summary>
    /// Our custom TreeViewItem with an icon next to its header text. 
    /// </summary>
    public class TreeViewItemWithIcon : TreeViewItem
    {
        /// <summary>
        /// The image source of the Icon
        /// </summary>
        protected ImageSource _iconSource;

        /// <summary>
        /// Textblock which holds the Header.
        /// </summary>
        protected TextBlock _textBlock;

        /// <summary>
        /// Image which holds the icon.
        /// </summary>
        protected Image _icon;

        /* Constructors */
        #region constructors

        public TreeViewItemWithIcon() { SetupItem("", null); }

        public TreeViewItemWithIcon(string text) { SetupItem(text, null); }

        /// <summary>
        /// The path is passed to new Uri inside CreateImage, so it must be an absolute path or URI;
        /// a relative path throws UriFormatException.
        /// </summary>
        public TreeViewItemWithIcon(string text, string imagePath) { SetupItem(text, CreateImage(imagePath)); }

        public TreeViewItemWithIcon(string text, ImageSource imageSource) { SetupItem(text, imageSource); }

        #endregion

        // Setup our custom TreeViewItem 
        private void SetupItem(string text, ImageSource imageSource)
        {
            // new StackPanel to hold the image & text block within our TreeViewEntry
            var stackPanel = new StackPanel { Orientation = Orientation.Horizontal, Height = 20.0 };
            // The panel replaces the Header, so the header is no longer a plain string, and its
            // text is read and written through HeaderText.
            Header = stackPanel;

            // A null source is allowed and gives an image with nothing to draw, which still
            // occupies its right margin of 4.
            _iconSource = imageSource;

            // new Image to hold the icon within our TreeViewEntry
            _icon = new Image { Height = 16.0, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0.0, 0.0, 4.0, 0.0), Source = _iconSource };

            stackPanel.Children.Add(_icon);

            // new text block to hold our header text for this TreeViewEntry
            _textBlock = new TextBlock { VerticalAlignment = VerticalAlignment.Center };

            // Null or empty text leaves the text block at its default empty text.
            if (!string.IsNullOrEmpty(text)) _textBlock.Text = text;
            stackPanel.Children.Add(_textBlock);
        }

        /// <summary>
        /// The icon of our TreeViewEntry
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return _iconSource;
            }
            set
            {
                _iconSource = value;
                // Both the stored source and the displayed image change, so later selection
                // changes keep showing the new icon.
                _icon.Source = _iconSource;
            }
        }

        /// <summary>
        /// Restore our icon when the node gets unselected.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnUnselected(RoutedEventArgs args)
        {
            base.OnUnselected(args);
            // _icon is protected, so a subclass may swap its Source; selection changes put back
            // the stored _iconSource.
            _icon.Source = _iconSource;
        }

        /// <summary>
        /// Restore our icon when the node gets selected.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnSelected(RoutedEventArgs args)
        {
            base.OnSelected(args);
            _icon.Source = _iconSource;
        }


        /// <summary>
        /// The text of our TreeViewEntry's header
        /// </summary>
        public string HeaderText
        {
            get
            {
                return _textBlock.Text;
            }
            set
            {
                _textBlock.Text = value;
            }
        }

        /// <summary>
        /// Create an image from a file
        /// </summary>
        public BitmapImage CreateImage(string path)
        {
            var bi = new BitmapImage();
            bi.BeginInit();
            // UriSource must be set between BeginInit and EndInit, because a BitmapImage cannot be
            // changed after initialization.
            bi.UriSource = new Uri(path);
            bi.EndInit();

            return bi;
        }
    }
}
