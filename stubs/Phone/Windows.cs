// Stand-in for Silverlight for Windows Phone (System.Windows): the element tree, one-way binding,
// resources, message boxes and the application object, with only what the app and its XAML use.
// Nothing is drawn; Microsoft.Phone.TextPhone prints the tree as text.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using Microsoft.Phone;
using Microsoft.Phone.Shell;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    public enum TextWrapping { NoWrap, Wrap }

    public struct Thickness
    {
        /// <summary>
        /// The four values are dropped; in Silverlight a Thickness keeps them as Left, Top, Right
        /// and Bottom.
        /// </summary>
        public Thickness(double left, double top, double right, double bottom) { }
    }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class Style { }

    /// <summary>A property that code names through a static field, such as the transition properties.</summary>
    public class DependencyProperty
    {
        internal readonly string Name;

        internal DependencyProperty(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Base of the tree. Holds the logical parent, one-way bindings and the values of properties
    /// that have no CLR property of their own.
    /// </summary>
    public class DependencyObject
    {
        internal DependencyObject LogicalParent;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, BindingExpression> bindings = new Dictionary<string, BindingExpression>();

        public void SetValue(DependencyProperty dp, object value)
        {
            PropertyInfo property = GetType().GetProperty(dp.Name);
            // A type with a CLR property of that name gets the value through the property's
            // setter. In Silverlight, SetValue writes the property store directly and never calls
            // the CLR wrapper.
            if (property != null)
                property.SetValue(this, value);
            else
                values[dp.Name] = value;
        }

        internal virtual IEnumerable<DependencyObject> LogicalChildren
        {
            get { return Enumerable.Empty<DependencyObject>(); }
        }

        /// <summary>The DataContext bindings of this object read: its own or the nearest parent's.</summary>
        internal virtual object InheritedDataContext
        {
            get { return LogicalParent == null ? null : LogicalParent.InheritedDataContext; }
        }

        internal void Bind(string property, Binding binding)
        {
            BindingExpression old;
            if (bindings.TryGetValue(property, out old))
                old.Detach();
            bindings[property] = new BindingExpression(this, property, binding);
            bindings[property].Update();
        }

        /// <summary>Re-reads every binding here and below, after a DataContext or parent changed.</summary>
        internal void RefreshBindings()
        {
            foreach (BindingExpression expression in bindings.Values.ToList())
                expression.Update();
            foreach (DependencyObject child in LogicalChildren.ToList())
            {
                FrameworkElement element = child as FrameworkElement;
                if (element == null || !element.HasOwnDataContext)
                    child.RefreshBindings();
            }
        }

        internal void Adopt(object child)
        {
            DependencyObject node = child as DependencyObject;
            if (node == null)
                return;
            node.LogicalParent = this;
            node.RefreshBindings();
        }
    }

    /// <summary>A one-way binding at work: reads its path from the source and follows its changes.</summary>
    internal class BindingExpression
    {
        private readonly DependencyObject target;
        private readonly string property;
        private readonly Binding binding;
        private INotifyPropertyChanged watched;
        private string watchedProperty;

        public BindingExpression(DependencyObject target, string property, Binding binding)
        {
            this.target = target;
            this.property = property;
            this.binding = binding;
        }

        public void Detach()
        {
            if (watched != null)
                watched.PropertyChanged -= SourceChanged;
            watched = null;
        }

        private void SourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == watchedProperty)
                Update();
        }

        public void Update()
        {
            Detach();
            object value = target.InheritedDataContext;
            if (value == null)
                return;
            if (!string.IsNullOrEmpty(binding.Path.Path))
            {
                foreach (string part in binding.Path.Path.Split('.'))
                {
                    if (value == null)
                        break;
                    watched = value as INotifyPropertyChanged;
                    watchedProperty = part;
                    PropertyInfo source = value.GetType().GetProperty(part);
                    value = source == null ? null : source.GetValue(value);
                }
                if (watched != null)
                    watched.PropertyChanged += SourceChanged;
            }
            PropertyInfo targetProperty = target.GetType().GetProperty(property);
            Type targetType = targetProperty == null ? typeof(object) : targetProperty.PropertyType;
            if (binding.Converter != null)
                value = binding.Converter.Convert(value, targetType, binding.ConverterParameter, CultureInfo.CurrentCulture);
            if (binding.StringFormat != null)
                value = string.Format(CultureInfo.CurrentCulture, binding.StringFormat, value);
            if (targetType == typeof(string) && value != null)
                value = value.ToString();
            else if (targetType == typeof(Uri) && value is string)
                value = new Uri((string)value, UriKind.RelativeOrAbsolute);
            if (targetProperty != null)
                targetProperty.SetValue(target, value);
            else
                target.SetValue(new DependencyProperty(property), value);
        }
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        private object dataContext;
        internal bool HasOwnDataContext;
        internal Dictionary<string, object> NameScope;
        private ResourceDictionary resources;

        public event RoutedEventHandler Loaded;

        public string Name { get; set; }
        public Thickness Margin { get; set; }
        public double Width { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public Style Style { get; set; }

        public object DataContext
        {
            get { return HasOwnDataContext ? dataContext : base.InheritedDataContext; }
            set
            {
                dataContext = value;
                HasOwnDataContext = true;
                RefreshBindings();
            }
        }

        internal override object InheritedDataContext
        {
            get { return DataContext; }
        }

        public ResourceDictionary Resources
        {
            get { return resources ?? (resources = new ResourceDictionary()); }
        }

        public object FindName(string name)
        {
            for (DependencyObject node = this; node != null; node = node.LogicalParent)
            {
                FrameworkElement element = node as FrameworkElement;
                object found;
                if (element != null && element.NameScope != null)
                    return element.NameScope.TryGetValue(name, out found) ? found : null;
            }
            return null;
        }

        /// <summary>Raises Loaded here and below, as the real tree does when it is shown.</summary>
        internal void RaiseLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
            foreach (FrameworkElement child in LogicalChildren.OfType<FrameworkElement>().ToList())
                child.RaiseLoaded();
        }
    }

    /// <summary>Resources by key; a missing key (such as a phone theme style) reads as null.</summary>
    public class ResourceDictionary : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get
            {
                object value;
                return TryGetValue(key, out value) ? value : null;
            }
            set { base[key] = value; }
        }
    }

    /// <summary>A template kept as its XAML and built anew for every item it shows.</summary>
    public class DataTemplate : DependencyObject
    {
        internal Xml.Linq.XElement Xaml;
        internal object Component;

        public DependencyObject LoadContent()
        {
            return Xaml == null ? null : (DependencyObject)XamlLoader.Create(Xaml, Component, new Dictionary<string, object>());
        }
    }

    /// <summary>Children that know their parent, so DataContext and Loaded reach them.</summary>
    public class OwnedCollection<T> : Collection<T>
    {
        private readonly DependencyObject owner;

        internal OwnedCollection(DependencyObject owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }

    public enum MessageBoxButton { OK, OKCancel }
    public enum MessageBoxResult { None, OK, Cancel }

    /// <summary>Shows the message on the phone's screen; the user's answer was decided beforehand.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            // The button choice only decides whether the preset answer applies; nothing waits for
            // the user, whereas the real call blocks until the box is dismissed.
            MessageBoxResult answer = TextPhone.Current.Answer(button);
            TextPhone.Current.Show("MESSAGE " + caption + ": " + messageBoxText + " -> " + answer);
            return answer;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public class Settings
    {
        /// <summary>
        /// Setting this here shows nothing; on the phone it turns on the frame rate counters drawn
        /// at the edge of the screen.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        private readonly Settings settings = new Settings();

        public Settings Settings
        {
            get { return settings; }
        }
    }

    public class Application
    {
        private readonly ResourceDictionary resources = new ResourceDictionary();
        private readonly IList lifetimeObjects = new List<object>();
        private readonly SilverlightHost host = new SilverlightHost();

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void RaiseUnhandledException()
        {
            if (UnhandledException != null)
                UnhandledException(this, new ApplicationUnhandledExceptionEventArgs());
        }

        public UIElement RootVisual { get; set; }

        public ResourceDictionary Resources
        {
            get { return resources; }
        }

        public IList ApplicationLifetimeObjects
        {
            get { return lifetimeObjects; }
        }

        public SilverlightHost Host
        {
            get { return host; }
        }

        /// <summary>Builds a page or the application from its XAML, embedded in the assembly the URI names.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            XamlLoader.Load(component, Reflection.Assembly.Load(parts[0]), parts[1]);
        }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public class PropertyPath
    {
        public PropertyPath(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public class Binding
    {
        public Binding()
            : this("")
        {
        }

        public Binding(string path)
        {
            Path = new PropertyPath(path);
        }

        public PropertyPath Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string StringFormat { get; set; }
    }
}
