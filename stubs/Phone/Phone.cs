// Stand-in for the Windows Phone SDK and the phone toolkit (Microsoft.Phone.*): pages and the frame
// with its back stack, pivot, pickers, toggle switch, long list, transitions, application bar,
// lifetime events, the scheduler's reminders, the store, the licence (always trial) and the ads,
// with only what the app and its XAML use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    using Microsoft.Phone.Shell;

    public class PhoneApplicationPage : Page
    {
        public IApplicationBar ApplicationBar { get; set; }

        protected virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }

        internal void BackKeyPress(CancelEventArgs e)
        {
            OnBackKeyPress(e);
        }
    }

    /// <summary>
    /// The frame and its back stack of live pages. Navigate and GoBack only ask; the phone carries
    /// the navigation out once the handler that asked has returned (see DoPendingNavigation).
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        internal class Entry
        {
            public Uri Uri;
            public PhoneApplicationPage Page;
        }

        private readonly List<Entry> backStack = new List<Entry>();
        private Entry current;
        private Uri pending;
        private bool pendingBack;

        /// <summary>The phone navigates the first frame the app makes.</summary>
        public PhoneApplicationFrame()
        {
            TextPhone.Current.FrameCreated(this);
        }

        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        internal bool HasPending
        {
            get { return pending != null || pendingBack; }
        }

        internal Uri CurrentUri
        {
            get { return current == null ? null : current.Uri; }
        }

        public bool Navigate(Uri source)
        {
            if (!HasPending)
                pending = source;
            return true;
        }

        public void GoBack()
        {
            if (!CanGoBack)
                throw new InvalidOperationException("Cannot go back: the back stack is empty.");
            if (!HasPending)
                pendingBack = true;
        }

        /// <summary>Carries out the navigation asked for, and any that the new page asks for in turn.</summary>
        internal void DoPendingNavigation()
        {
            while (HasPending)
            {
                Entry to;
                if (pendingBack)
                {
                    pendingBack = false;
                    to = backStack[backStack.Count - 1];
                    backStack.RemoveAt(backStack.Count - 1);
                    if (to.Page == null)
                        to.Page = CreatePage(to.Uri);
                }
                else
                {
                    to = new Entry { Uri = pending };
                    pending = null;
                    to.Page = CreatePage(to.Uri);
                    if (current != null)
                        backStack.Add(current);
                }
                Arrive(to);
            }
        }

        /// <summary>The app was ended while away; a new frame takes over its pages as URIs and shows the top one again.</summary>
        internal void Resume(PhoneApplicationFrame previous)
        {
            foreach (Entry entry in previous.backStack)
                backStack.Add(new Entry { Uri = entry.Uri });
            Entry top = new Entry { Uri = previous.current.Uri };
            top.Page = CreatePage(top.Uri);
            Arrive(top);
        }

        /// <summary>
        /// The back key: the page may cancel it; else the frame goes back, or the app closes (returns false).
        /// A navigation the page asked for and did not cancel the key for is carried out first, so the frame goes back after it.
        /// </summary>
        internal bool BackKey()
        {
            CancelEventArgs e = new CancelEventArgs();
            current.Page.BackKeyPress(e);
            if (e.Cancel)
                return true;
            DoPendingNavigation();
            if (!CanGoBack)
                return false;
            GoBack();
            return true;
        }

        private void Arrive(Entry to)
        {
            current = to;
            Content = to.Page;
            to.Page.Navigation = new NavigationService(this);
            to.Page.Context = new NavigationContext(Query(to.Uri));
            NavigationEventArgs e = new NavigationEventArgs();
            if (Navigated != null)
                Navigated(this, e);
            to.Page.NavigatedTo(e);
            to.Page.RaiseLoaded();
        }

        private PhoneApplicationPage CreatePage(Uri uri)
        {
            string path = uri.OriginalString.Split('?')[0].TrimStart('/');
            Assembly app = Application.Current.GetType().Assembly;
            Stream xaml = app.GetManifestResourceStream(path);
            if (xaml == null)
            {
                if (NavigationFailed != null)
                    NavigationFailed(this, new NavigationFailedEventArgs());
                throw new InvalidOperationException("No page at " + uri.OriginalString);
            }
            string type = (string)XDocument.Load(xaml).Root.Attribute(XamlLoader.X + "Class");
            return (PhoneApplicationPage)Activator.CreateInstance(app.GetType(type));
        }

        private static IDictionary<string, string> Query(Uri uri)
        {
            Dictionary<string, string> query = new Dictionary<string, string>();
            string[] parts = uri.OriginalString.Split('?');
            if (parts.Length > 1)
            {
                foreach (string pair in parts[1].Split('&'))
                {
                    string[] keyValue = pair.Split('=');
                    query[Uri.UnescapeDataString(keyValue[0])] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : "";
                }
            }
            return query;
        }
    }

    public class TransitionFrame : PhoneApplicationFrame { }

    [ContentProperty("Items")]
    public class Pivot : ItemsControl
    {
        public object Title { get; set; }
    }

    public class PivotItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class DateTimeValueChangedEventArgs : EventArgs { }

    /// <summary>The toolkit's date and time pickers: ValueChanged fires when Value changes.</summary>
    public abstract class DateTimePickerBase : Control
    {
        private DateTime? value;

        public event EventHandler<DateTimeValueChangedEventArgs> ValueChanged;

        public DateTime? Value
        {
            get { return value; }
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                if (ValueChanged != null)
                    ValueChanged(this, new DateTimeValueChangedEventArgs());
            }
        }

        public abstract string ValueString { get; }
    }

    public class DatePicker : DateTimePickerBase
    {
        public DatePicker()
        {
            Value = DateTime.Now.Date;
        }

        public override string ValueString
        {
            get { return Value.HasValue ? Value.Value.ToShortDateString() : ""; }
        }
    }

    public class TimePicker : DateTimePickerBase
    {
        public TimePicker()
        {
            Value = DateTime.Now;
        }

        public override string ValueString
        {
            get { return Value.HasValue ? Value.Value.ToShortTimeString() : ""; }
        }
    }

    /// <summary>The toolkit's list picker; with items, one of them is always selected.</summary>
    public class ListPicker : Selector
    {
        /// <summary>Opens the full-screen list; on the text-mode phone the user picks with "select".</summary>
        public void Open()
        {
        }

        internal override void OnItemsSourceChanged()
        {
            SelectFirst();
        }
    }

    public class ToggleSwitch : ContentControl
    {
        public object Header { get; set; }
        public bool? IsChecked { get; set; } = false;
    }

    /// <summary>The toolkit's long list: its source is a list of groups, each shown under a header.</summary>
    public class LongListSelector : Control
    {
        private IEnumerable itemsSource;
        private object selectedItem;

        public event SelectionChangedEventHandler SelectionChanged;

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                selectedItem = null;
            }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value))
                    return;
                selectedItem = value;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs());
            }
        }

        public DataTemplate GroupHeaderTemplate { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }

    public interface ITransition
    {
        event EventHandler Completed;
        void Begin();
        void Stop();
    }

    /// <summary>An animation that, with nothing to draw, completes as soon as it begins.</summary>
    internal class Transition : ITransition
    {
        public event EventHandler Completed;

        public void Begin()
        {
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }

        public void Stop()
        {
        }
    }

    public abstract class TransitionElement : DependencyObject
    {
        public ITransition GetTransition(UIElement element)
        {
            return new Transition();
        }
    }

    public enum SlideTransitionMode { SlideUpFadeOut, SlideDownFadeOut, SlideLeftFadeOut, SlideRightFadeIn, SlideRightFadeOut }
    public enum TurnstileTransitionMode { ForwardIn, ForwardOut, BackwardIn, BackwardOut }

    public class SlideTransition : TransitionElement
    {
        public SlideTransitionMode Mode { get; set; }
    }

    public class TurnstileTransition : TransitionElement
    {
        public TurnstileTransitionMode Mode { get; set; }
    }

    public class NavigationTransition : DependencyObject
    {
        public TransitionElement Backward { get; set; }
        public TransitionElement Forward { get; set; }
    }

    public class NavigationInTransition : NavigationTransition { }
    public class NavigationOutTransition : NavigationTransition { }

    public static class TransitionService
    {
        private static readonly DependencyProperty NavigationInTransitionProperty = new DependencyProperty("NavigationInTransition");
        private static readonly DependencyProperty NavigationOutTransitionProperty = new DependencyProperty("NavigationOutTransition");

        public static void SetNavigationInTransition(UIElement element, NavigationInTransition value)
        {
            element.SetValue(NavigationInTransitionProperty, value);
        }

        public static void SetNavigationOutTransition(UIElement element, NavigationOutTransition value)
        {
            element.SetValue(NavigationOutTransitionProperty, value);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public interface IApplicationBar
    {
        IList Buttons { get; }
        IList MenuItems { get; }
        bool IsVisible { get; set; }
    }

    [ContentProperty("Buttons")]
    public class ApplicationBar : IApplicationBar
    {
        private readonly IList buttons = new List<object>();
        private readonly IList menuItems = new List<object>();

        public IList Buttons
        {
            get { return buttons; }
        }

        public IList MenuItems
        {
            get { return menuItems; }
        }

        public bool IsVisible { get; set; }
    }

    public class ApplicationBarMenuItem
    {
        public event EventHandler Click;

        public string Text { get; set; }

        internal void RaiseClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem { }

    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }

    /// <summary>The lifetime object App.xaml declares; the phone raises its events.</summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        internal void RaiseLaunching()
        {
            if (Launching != null)
                Launching(this, new LaunchingEventArgs());
        }

        internal void RaiseActivated()
        {
            if (Activated != null)
                Activated(this, new ActivatedEventArgs());
        }

        internal void RaiseDeactivated()
        {
            if (Deactivated != null)
                Deactivated(this, new DeactivatedEventArgs());
        }

        internal void RaiseClosing()
        {
            if (Closing != null)
                Closing(this, new ClosingEventArgs());
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    /// <summary>Shows the app's page in the store. The store stand-in never sells: nothing is bought.</summary>
    public class MarketplaceDetailTask
    {
        public void Show()
        {
            TextPhone.Current.Open("STORE: this app's page in the store. Nothing is bought here; back returns to the app.");
        }
    }
}

namespace Microsoft.Phone.Marketplace
{
    /// <summary>The store's licence for this app. The stand-in always answers trial.</summary>
    public class LicenseInformation
    {
        public bool IsTrial()
        {
            return true;
        }
    }
}

namespace Microsoft.Phone.Scheduler
{
    public abstract class ScheduledAction
    {
        protected ScheduledAction(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public DateTime BeginTime { get; set; }
    }

    public abstract class ScheduledNotification : ScheduledAction
    {
        protected ScheduledNotification(string name)
            : base(name)
        {
        }

        public string Title { get; set; }
        public string Content { get; set; }
    }

    public sealed class Reminder : ScheduledNotification
    {
        public Reminder(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// The phone's list of scheduled reminders. It belongs to the phone, not the app, so it is kept
    /// in the file "reminders" in the phone's folder and outlives the app. A reminder that has fired
    /// stays in the list; one whose begin time has passed is not taken.
    /// </summary>
    public static class ScheduledActionService
    {
        internal const string File = "reminders";

        public static ScheduledAction Find(string name)
        {
            return Load().FirstOrDefault(r => r.Name == name);
        }

        public static void Add(ScheduledAction action)
        {
            List<Reminder> all = Load();
            if (all.Any(r => r.Name == action.Name))
                throw new InvalidOperationException("BNS Error: The action is already exists. " + action.Name);
            if (action.BeginTime <= DateTime.Now)
                throw new InvalidOperationException("BNS Error: The begin time is not in the future. " + action.Name);
            all.Add((Reminder)action);
            Save(all);
        }

        public static void Remove(string name)
        {
            List<Reminder> all = Load();
            all.RemoveAll(r => r.Name == name);
            Save(all);
        }

        internal static List<Reminder> Load()
        {
            if (!System.IO.File.Exists(File))
                return new List<Reminder>();
            return System.IO.File.ReadAllLines(File).Select(line => line.Split('\t')).Select(f => new Reminder(Unescape(f[0]))
            {
                BeginTime = DateTime.Parse(f[1], CultureInfo.InvariantCulture),
                Title = Unescape(f[2]),
                Content = Unescape(f[3])
            }).ToList();
        }

        private static void Save(List<Reminder> all)
        {
            System.IO.File.WriteAllLines(File, all.Select(r => Escape(r.Name) + "\t" + r.BeginTime.ToString("s", CultureInfo.InvariantCulture)
                + "\t" + Escape(r.Title) + "\t" + Escape(r.Content)));
        }

        private static string Escape(string text)
        {
            return (text ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            return text.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
        }
    }
}

namespace Microsoft.Phone.Info
{
    /// <summary>Only here so that the app's using directive resolves; the app reads no device status.</summary>
    public static class DeviceStatus { }
}

namespace GoogleAds
{
    /// <summary>Only here so that the app's using directive resolves; no ad is shown.</summary>
    public class AdView { }
}
