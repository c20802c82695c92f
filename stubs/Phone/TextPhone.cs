// The text-mode phone: stands in for the phone that hosts the app. It starts the app as the phone
// does, carries out navigation, raises the lifetime events, takes the user's commands one a line
// and prints the screen after each. See the README for the commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Scheduler;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public class TextPhone
    {
        private readonly string appAssembly;
        private readonly StringBuilder shown = new StringBuilder();
        private PhoneApplicationFrame frame;
        private PhoneApplicationFrame awayFrame;
        private MessageBoxResult nextAnswer = MessageBoxResult.OK;
        private Control focused;
        private string overlay;

        public TextPhone(string appAssembly)
        {
            this.appAssembly = appAssembly;
        }

        public static TextPhone Current { get; private set; }

        /// <summary>Neither running nor away: closed by back or by the end of the input.</summary>
        public bool Closed { get; private set; }

        /// <summary>
        /// Starts the app as the phone does: the App object, Launching, then the start page: the app
        /// manifest's default task, or the testing page, which a developer's deep link names. Any
        /// other start page is refused and the app is not started, so no start passes a page the
        /// trial offer guards.
        /// </summary>
        public string Start(string startPage = "/MainPage.xaml")
        {
            if (startPage != "/MainPage.xaml" && startPage != "/Testing.xaml")
            {
                Closed = true;
                return "?? The phone starts the app on /MainPage.xaml or /Testing.xaml, not on " + startPage + "\n";
            }
            Current = this;
            // Every start sets the culture to en-US, so dates and numbers read and print the same
            // way on any machine; a real phone uses the culture of the user's region settings.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            Directory.CreateDirectory("isostore:");
            CreateApp();
            PhoneApplicationService.Current.RaiseLaunching();
            frame.Navigate(new Uri(startPage, UriKind.Relative));
            return Screen();
        }

        /// <summary>The user asked for something the phone does not have or the screen does not show.</summary>
        private class NotOnScreen : Exception
        {
            public NotOnScreen(string message)
                : base(message)
            {
            }
        }

        /// <summary>Carries out one command and returns what the screen shows afterwards.</summary>
        public string Do(string command)
        {
            try
            {
                return Run(command);
            }
            catch (NotOnScreen e)
            {
                return "?? " + e.Message + "\n";
            }
            catch (Exception)
            {
                // The app did not handle it: the phone tells the app, then ends it.
                Application.Current.RaiseUnhandledException();
                // The app ends here even after its handler has run. On a phone, a handler that
                // sets e.Handled keeps the app running, but the event arguments in this stub have
                // no Handled to set.
                Closed = true;
                throw;
            }
        }

        private string Run(string command)
        {
            string[] words = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0] : "show";
            string name = words.Length > 1 ? words[1] : "";
            string rest = words.Length > 2 ? words[2] : "";
            if (Closed)
                return "The app is closed.\n";
            if (verb == "reminders")
                return Reminders();
            if (verb == "answer")
                nextAnswer = name == "cancel" ? MessageBoxResult.Cancel : MessageBoxResult.OK;
            else if (verb == "deactivate")
                Deactivate();
            else if (verb == "activate")
                Activate();
            else if (awayFrame != null)
                return "The app is away; \"activate\" brings it back.\n";
            else if (overlay != null && verb != "back" && verb != "show")
                return "?? The app is not on the screen; back returns to it.\n";
            else if (verb == "back")
                Back();
            else if (verb == "tap")
                Tap(command.Trim().Substring(4).Trim());
            else if (verb == "select")
                Select(Find(name), int.Parse(rest));
            else if (verb == "type")
            {
                TextBox box = (TextBox)Find(name);
                box.Focus();
                box.Text = rest;
                Focus(null);
            }
            else if (verb == "key")
                ((Control)Find(name)).RaiseKeyDown((Key)Enum.Parse(typeof(Key), rest));
            else if (verb == "date")
                PickDate((DateTimePickerBase)Find(name), DateTime.ParseExact(rest, "yyyy-MM-dd", CultureInfo.InvariantCulture).Date, true);
            else if (verb == "time")
                PickDate((DateTimePickerBase)Find(name), DateTime.Parse(rest, CultureInfo.GetCultureInfo("en-US")), false);
            else if (verb == "toggle")
                ((ToggleSwitch)Find(name)).IsChecked = rest == "on";
            else if (verb != "show")
                throw new NotOnScreen("Unknown command: " + command);
            return Screen();
        }

        /// <summary>The end of the input: the app closes.</summary>
        public void Close()
        {
            if (Closed)
                return;
            if (awayFrame == null)
                PhoneApplicationService.Current.RaiseClosing();
            Closed = true;
        }

        internal void FrameCreated(PhoneApplicationFrame created)
        {
            if (frame == null)
                frame = created;
        }

        internal MessageBoxResult Answer(MessageBoxButton button)
        {
            MessageBoxResult answer = button == MessageBoxButton.OK ? MessageBoxResult.OK : nextAnswer;
            // A preset answer serves one message box only, so each box after it answers OK unless
            // "answer" is given again. On a phone, the user answers each box on the screen as it
            // appears.
            nextAnswer = MessageBoxResult.OK;
            return answer;
        }

        internal void Show(string message)
        {
            shown.AppendLine(message);
        }

        /// <summary>Another program takes the screen (the store, the browser) until the user goes back.</summary>
        internal void Open(string screen)
        {
            // No lifetime event is raised and the app stays alive. On a phone, opening the browser
            // or the store sends the app away with Deactivated and brings it back with Activated.
            overlay = screen;
        }

        internal void Focus(Control control)
        {
            Control old = focused;
            focused = control;
            if (old != null && old != control)
                old.RaiseLostFocus();
        }

        private void CreateApp()
        {
            Assembly app = Assembly.Load(appAssembly);
            frame = null;
            Activator.CreateInstance(app.GetTypes().First(t => typeof(Application).IsAssignableFrom(t)));
        }

        private void Back()
        {
            if (overlay != null)
                overlay = null;
            else if (!frame.BackKey())
            {
                PhoneApplicationService.Current.RaiseClosing();
                Closed = true;
            }
        }

        /// <summary>The app is sent away and, as the phone may do, ended after Deactivated.</summary>
        private void Deactivate()
        {
            PhoneApplicationService.Current.RaiseDeactivated();
            awayFrame = frame;
        }

        /// <summary>The app comes back: a new App object, Activated, then the page it was on.</summary>
        private void Activate()
        {
            if (awayFrame == null)
                throw new NotOnScreen("The app is on the screen; only an app sent away comes back.");
            // Every return builds a new App object, so the app is always tested as though its
            // instance was ended while away. A real phone may instead keep the instance and resume
            // it as it was.
            CreateApp();
            PhoneApplicationService.Current.RaiseActivated();
            frame.Resume(awayFrame);
            awayFrame = null;
        }

        private void Tap(string text)
        {
            PhoneApplicationPage page = Page;
            IApplicationBar bar = page.ApplicationBar;
            if (bar != null)
            {
                ApplicationBarMenuItem item = bar.Buttons.Cast<ApplicationBarMenuItem>().Concat(bar.MenuItems.Cast<ApplicationBarMenuItem>())
                    .FirstOrDefault(b => b.Text == text);
                if (item != null)
                {
                    item.RaiseClick();
                    return;
                }
            }
            DependencyObject target = Visible(page).FirstOrDefault(d => NameOf(d) == text || Label(d) == text);
            if (target is CheckBox)
                ((CheckBox)target).Tap();
            else if (target is ToggleSwitch)
                ((ToggleSwitch)target).IsChecked = ((ToggleSwitch)target).IsChecked != true;
            else if (target is Hyperlink)
                Open("BROWSER: " + ((Hyperlink)target).NavigateUri + "\nThe web browser shows the page; back returns to the app.");
            else
                throw new NotOnScreen("Nothing to tap called " + text);
        }

        private static void Select(object list, int index)
        {
            IList<object> items = list is Selector ? ((Selector)list).Shown : ((LongListSelector)list).ItemsSource.Cast<IEnumerable>().SelectMany(g => g.Cast<object>()).ToList();
            if (index < 0 || index >= items.Count)
                throw new NotOnScreen("The list shows no item " + index);
            if (list is Selector)
                ((Selector)list).SelectedIndex = index;
            else
                ((LongListSelector)list).SelectedItem = items[index];
        }

        /// <summary>The toolkit's picker pages keep the other half of the old value: the time when a date is picked, and the date when a time is.</summary>
        private static void PickDate(DateTimePickerBase picker, DateTime picked, bool date)
        {
            DateTime old = picker.Value ?? DateTime.Now;
            picker.Value = date ? picked.Date + old.TimeOfDay : old.Date + picked.TimeOfDay;
        }

        private PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)frame.Content; }
        }

        /// <summary>An element by its x:Name, or by the page field that holds a control the page built in code.</summary>
        private object Find(string name)
        {
            object found = Page.FindName(name) ?? Fields(Page).Where(f => f.Value == name).Select(f => f.Key).FirstOrDefault();
            if (found == null)
                throw new NotOnScreen("No element called " + name);
            return found;
        }

        private static Dictionary<object, string> Fields(PhoneApplicationPage page)
        {
            Dictionary<object, string> fields = new Dictionary<object, string>();
            foreach (FieldInfo field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object value = field.GetValue(page);
                if (value is DependencyObject && !fields.ContainsKey(value))
                    fields[value] = field.Name;
            }
            return fields;
        }

        private string NameOf(DependencyObject node)
        {
            FrameworkElement element = node as FrameworkElement;
            if (element != null && !string.IsNullOrEmpty(element.Name))
                return element.Name;
            string field;
            return Fields(Page).TryGetValue(node, out field) ? field : null;
        }

        private static string Label(DependencyObject node)
        {
            if (node is ToggleSwitch)
                return Convert.ToString(((ToggleSwitch)node).Header);
            if (node is ContentControl)
                return Convert.ToString(((ContentControl)node).Content);
            if (node is Hyperlink)
                return string.Concat(((Hyperlink)node).Inlines.OfType<Run>().Select(r => r.Text));
            return null;
        }

        private static IEnumerable<DependencyObject> Visible(DependencyObject node)
        {
            UIElement element = node as UIElement;
            if (element != null && element.Visibility == Visibility.Collapsed)
                yield break;
            yield return node;
            foreach (DependencyObject child in node.LogicalChildren)
                foreach (DependencyObject shown in Visible(child))
                    yield return shown;
        }

        private string Reminders()
        {
            StringBuilder text = new StringBuilder("REMINDERS\n");
            foreach (Reminder r in ScheduledActionService.Load().OrderBy(r => r.BeginTime))
                text.AppendLine(r.Name + " | " + r.BeginTime.ToString("g") + " | " + r.Title + " | " + r.Content);
            return text.ToString();
        }

        /// <summary>Carries out the navigation the last action asked for, then prints what the user sees.</summary>
        private string Screen()
        {
            if (!Closed && awayFrame == null)
                frame.DoPendingNavigation();
            StringBuilder text = new StringBuilder(shown.ToString());
            shown.Clear();
            if (Closed)
                text.AppendLine("The app is closed.");
            else if (awayFrame != null)
                text.AppendLine("The app is away (start screen).");
            else if (overlay != null)
                text.AppendLine(overlay);
            else
                Render(text);
            return text.ToString();
        }

        private void Render(StringBuilder text)
        {
            text.AppendLine("== " + frame.CurrentUri.OriginalString + " ==");
            Render(Page, text);
            IApplicationBar bar = Page.ApplicationBar;
            if (bar != null && bar.IsVisible)
            {
                text.AppendLine("app bar: " + string.Join(" | ", bar.Buttons.Cast<ApplicationBarMenuItem>().Select(b => b.Text)));
                if (bar.MenuItems.Count > 0)
                    text.AppendLine("menu: " + string.Join(" | ", bar.MenuItems.Cast<ApplicationBarMenuItem>().Select(b => b.Text)));
            }
        }

        private void Render(DependencyObject node, StringBuilder text)
        {
            UIElement element = node as UIElement;
            if (element != null && element.Visibility == Visibility.Collapsed)
                return;
            string name = NameOf(node) ?? node.GetType().Name;
            if (node is TextBlock)
                Line(text, ((TextBlock)node).Text);
            else if (node is TextBox)
                text.AppendLine(name + ": [" + ((TextBox)node).Text + "]");
            else if (node is CheckBox)
                text.AppendLine((((CheckBox)node).IsChecked == true ? "[x] " : "[ ] ") + Label(node) + " (" + name + ")");
            else if (node is ToggleSwitch)
                text.AppendLine(Label(node) + ": " + (((ToggleSwitch)node).IsChecked == true ? "On" : "Off") + " (" + name + ")");
            else if (node is DateTimePickerBase)
                text.AppendLine(name + ": " + ((DateTimePickerBase)node).ValueString);
            else if (node is ListPicker)
            {
                ListPicker picker = (ListPicker)node;
                IList<object> items = picker.Shown;
                text.AppendLine(name + ": " + (picker.SelectedItem == null ? "" : Item(picker.SelectedItem, picker.ItemTemplate))
                    + "  (" + string.Join(", ", items.Select((item, i) => i + " " + Item(item, picker.ItemTemplate))) + ")");
            }
            else if (node is ItemsControl && !(node is Pivot))
            {
                ItemsControl list = (ItemsControl)node;
                text.AppendLine(name + ":");
                int i = 0;
                foreach (object item in list.Shown)
                {
                    string line = Item(item, list.ItemTemplate);
                    if (line.Length > 0 || !(item is UIElement))
                        text.AppendLine("  " + i + ". " + line);
                    i++;
                }
            }
            else if (node is LongListSelector)
            {
                LongListSelector list = (LongListSelector)node;
                text.AppendLine(name + ":");
                int i = 0;
                foreach (IEnumerable group in list.ItemsSource == null ? new IEnumerable[0] : list.ItemsSource.Cast<IEnumerable>())
                {
                    text.AppendLine("  -- " + Item(group, list.GroupHeaderTemplate) + " --");
                    foreach (object item in group)
                        text.AppendLine("  " + i++ + ". " + Item(item, list.ItemTemplate));
                }
            }
            else if (node is Paragraph)
                Line(text, Inline(node));
            else
            {
                if (node is Pivot)
                    Line(text, Convert.ToString(((Pivot)node).Title));
                if (node is PivotItem)
                    text.AppendLine("== " + ((PivotItem)node).Header + " ==");
                foreach (DependencyObject child in node.LogicalChildren.ToList())
                    Render(child, text);
            }
        }

        /// <summary>One item as its template shows it, on one line.</summary>
        private string Item(object item, DataTemplate template)
        {
            DependencyObject shown = item as DependencyObject;
            if (template != null)
            {
                shown = template.LoadContent();
                ((FrameworkElement)shown).DataContext = item;
            }
            if (shown == null)
                return Convert.ToString(item);
            StringBuilder text = new StringBuilder();
            Render(shown, text);
            return string.Join(" / ", text.ToString().Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static string Inline(DependencyObject node)
        {
            if (node is Run)
                return ((Run)node).Text;
            if (node is Hyperlink)
                return "<link " + string.Concat(((Hyperlink)node).Inlines.Select(Inline)) + " -> " + ((Hyperlink)node).NavigateUri + ">";
            return string.Concat(node.LogicalChildren.Select(Inline));
        }

        private static void Line(StringBuilder text, string line)
        {
            if (!string.IsNullOrEmpty(line))
                text.AppendLine(line);
        }
    }
}
