// Stand-in for Silverlight for Windows Phone's controls, documents, input and navigation types
// (System.Windows.Controls, .Documents, .Input, .Navigation), with only what the app and its XAML
// use. Properties keep their values; events fire where the real controls fire them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Phone;

namespace System.Windows.Markup
{
    /// <summary>Builds an object, such as a DataTemplate, from a string of XAML, as the phone's XAML reader does.</summary>
    public static class XamlReader
    {
        public static object Load(string xaml)
        {
            return XamlLoader.Create(Xml.Linq.XElement.Parse(xaml), null, new Dictionary<string, object>());
        }
    }

    /// <summary>Names the property that a XAML element's child elements fill.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace System.Windows.Controls
{
    using System.Windows.Markup;

    public enum Orientation { Vertical, Horizontal }

    public class Control : FrameworkElement
    {
        public event KeyEventHandler KeyDown;
        public event RoutedEventHandler LostFocus;

        /// <summary>
        /// This stub always returns true; the real Control.Focus returns false when the control
        /// cannot take focus, for example when it is disabled or not visible.
        /// </summary>
        public bool Focus()
        {
            TextPhone.Current.Focus(this);
            return true;
        }

        internal void RaiseKeyDown(Key key)
        {
            if (KeyDown != null)
                KeyDown(this, new KeyEventArgs(key));
        }

        internal void RaiseLostFocus()
        {
            if (LostFocus != null)
                LostFocus(this, new RoutedEventArgs());
        }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        private readonly OwnedCollection<UIElement> children;

        public Panel()
        {
            children = new OwnedCollection<UIElement>(this);
        }

        public OwnedCollection<UIElement> Children
        {
            get { return children; }
        }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { return children; }
        }
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public class Grid : Panel { }

    public class TextBlock : FrameworkElement
    {
        private string text;

        public string Text
        {
            get { return text ?? ""; }
            set { text = value; }
        }

        public TextWrapping TextWrapping { get; set; }
    }

    public class TextBox : Control
    {
        private string text;

        public string Text
        {
            get { return text ?? ""; }
            set { text = value; }
        }

        public InputScope InputScope { get; set; }
        public bool AcceptsReturn { get; set; }
        public TextWrapping TextWrapping { get; set; }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        private object content;

        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                Adopt(value);
            }
        }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { return content is DependencyObject ? new[] { (DependencyObject)content } : base.LogicalChildren; }
        }
    }

    public class ScrollViewer : ContentControl { }

    public class UserControl : Control
    {
        private UIElement content;

        public UIElement Content
        {
            get { return content; }
            set
            {
                content = value;
                Adopt(value);
            }
        }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { return content != null ? new DependencyObject[] { content } : base.LogicalChildren; }
        }
    }

    [ContentProperty("Content")]
    public class Page : UserControl
    {
        internal NavigationService Navigation;
        internal NavigationContext Context;

        public NavigationService NavigationService
        {
            get { return Navigation; }
        }

        public NavigationContext NavigationContext
        {
            get { return Context; }
        }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        internal void NavigatedTo(NavigationEventArgs e)
        {
            OnNavigatedTo(e);
        }
    }

    public class CheckBox : ContentControl
    {
        public event RoutedEventHandler Click;

        public bool? IsChecked { get; set; } = false;

        /// <summary>The user taps it: the check flips, then Click fires.</summary>
        internal void Tap()
        {
            IsChecked = IsChecked != true;
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs { }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        private readonly OwnedCollection<object> items;
        private IEnumerable itemsSource;

        public ItemsControl()
        {
            items = new OwnedCollection<object>(this);
        }

        public OwnedCollection<object> Items
        {
            get { return items; }
        }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            // The stub accepts a source even when Items already holds entries. The real
            // ItemsControl throws an InvalidOperationException in that case, because Items must be
            // empty before ItemsSource is used.
            set
            {
                if (itemsSource == value)
                    return;
                itemsSource = value;
                OnItemsSourceChanged();
            }
        }

        public DataTemplate ItemTemplate { get; set; }

        /// <summary>What the control shows: its source's items, or the items added to it.</summary>
        internal IList<object> Shown
        {
            get { return itemsSource != null ? itemsSource.Cast<object>().ToList() : items.ToList(); }
        }

        internal virtual void OnItemsSourceChanged()
        {
        }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { return items.OfType<DependencyObject>(); }
        }
    }

    /// <summary>A list whose selection the user changes by tapping an item.</summary>
    public class Selector : ItemsControl
    {
        private int selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                    return;
                selectedIndex = value;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs());
            }
        }

        public object SelectedItem
        {
            get
            {
                IList<object> shown = Shown;
                return selectedIndex >= 0 && selectedIndex < shown.Count ? shown[selectedIndex] : null;
            }
        }

        /// <summary>A new source starts with nothing selected.</summary>
        internal override void OnItemsSourceChanged()
        {
            selectedIndex = -1;
        }

        internal void SelectFirst()
        {
            selectedIndex = Shown.Count > 0 ? 0 : -1;
        }
    }

    public class ListBox : Selector { }

    [ContentProperty("Blocks")]
    public class RichTextBox : Control
    {
        private readonly OwnedCollection<Block> blocks;

        public RichTextBox()
        {
            blocks = new OwnedCollection<Block>(this);
        }

        public OwnedCollection<Block> Blocks
        {
            get { return blocks; }
        }

        public bool IsReadOnly { get; set; }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { return blocks; }
        }
    }
}

namespace System.Windows.Documents
{
    using System.Windows.Markup;

    public class TextElement : DependencyObject { }

    public class Block : TextElement { }

    public class Inline : TextElement { }

    [ContentProperty("Inlines")]
    public class Paragraph : Block
    {
        private readonly OwnedCollection<Inline> inlines;

        public Paragraph()
        {
            inlines = new OwnedCollection<Inline>(this);
        }

        public OwnedCollection<Inline> Inlines
        {
            get { return inlines; }
        }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { return inlines; }
        }
    }

    public class Run : Inline
    {
        public string Text { get; set; }
    }

    [ContentProperty("Inlines")]
    public class Hyperlink : Inline
    {
        private readonly OwnedCollection<Inline> inlines;

        public Hyperlink()
        {
            inlines = new OwnedCollection<Inline>(this);
        }

        public OwnedCollection<Inline> Inlines
        {
            get { return inlines; }
        }

        public Uri NavigateUri { get; set; }
        public string TargetName { get; set; }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { return inlines; }
        }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Only these two keys exist in this stub, whereas the real Key enumeration names every key the
    /// platform knows.
    /// </summary>
    public enum Key { None, Enter }

    public class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key)
        {
            Key = key;
        }

        public Key Key { get; private set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public enum InputScopeNameValue { Text, Url, EmailNameOrAddress }

    public class InputScopeName
    {
        public InputScopeNameValue NameValue { get; set; }
    }

    public class InputScope
    {
        private readonly IList names = new List<InputScopeName>();

        public IList Names
        {
            get { return names; }
        }
    }
}

namespace System.Windows.Navigation
{
    using Microsoft.Phone.Controls;

    /// <summary>
    /// These arguments carry nothing in the stub. The real NavigationEventArgs also gives the Uri
    /// and Content of the page navigated to.
    /// </summary>
    public class NavigationEventArgs : EventArgs { }

    public class NavigationFailedEventArgs : EventArgs { }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public sealed class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString)
        {
            QueryString = queryString;
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }

    /// <summary>A page's way to its frame: the frame navigates once the current handler has returned.</summary>
    public sealed class NavigationService
    {
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool CanGoBack
        {
            get { return frame.CanGoBack; }
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }
}

// Namespaces the app names in using directives but takes nothing from.
namespace System.Windows.Media.Animation
{
    /// <summary>Only here so that the app's using directive resolves; the app uses no storyboard.</summary>
    public class Storyboard { }
}

namespace System.Windows.Ink
{
    /// <summary>Only here so that the app's using directive resolves; the app draws no ink.</summary>
    public class Stroke { }
}
