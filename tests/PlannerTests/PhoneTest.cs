using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using LocalDatabaseSample.ViewModel;
using Microsoft.Phone;
using Microsoft.Phone.Scheduler;
using sdkLocalDatabaseCS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlannerTests
{
    /// <summary>
    /// Each test runs the app on a new text-mode phone in a folder of its own, so it starts with
    /// empty isolated storage and no reminders.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        private readonly string previousFolder = Directory.GetCurrentDirectory();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "planner-test-" + Guid.NewGuid().ToString("N"));
        protected TextPhone Phone;
        protected string Screen;

        protected PhoneTest()
        {
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            Start();
        }

        protected static ToDoViewModel ViewModel
        {
            get { return App.ViewModel; }
        }

        protected string Start(string page = "/MainPage.xaml")
        {
            Phone = new TextPhone("sdkLocalDatabaseCS");
            return Screen = Phone.Start(page);
        }

        /// <summary>Closes the app and starts it again on the same phone.</summary>
        protected string Restart()
        {
            Phone.Close();
            return Start();
        }

        protected string Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Screen = Phone.Do(command);
                Assert.False(Screen.StartsWith("?? "), command + ": " + Screen);
            }
            return Screen;
        }

        /// <summary>Adds a class from the main page's menu; the commands fill in the page before save.</summary>
        protected string AddClass(string title, params string[] commands)
        {
            Do("tap add class", "type textBoxTitle " + title);
            Do(commands);
            return Do("tap save");
        }

        protected string AddHomework(string title, int classIndex, DateTime due)
        {
            return Do("tap new homework", "type newTaskNameTextBox " + title, "select categoriesListPicker " + classIndex,
                "date datePickerDueDate " + Date(due), "tap save");
        }

        protected static string Date(DateTime day)
        {
            return day.ToString("yyyy-MM-dd");
        }

        /// <summary>The check box of a day in the class pages: checkBoxMon for Monday.</summary>
        protected static string Day(DateTime day)
        {
            return day.DayOfWeek.ToString().Substring(0, 3);
        }

        protected static Reminder Reminder(string name)
        {
            return (Reminder)ScheduledActionService.Find(name);
        }

        /// <summary>The phone's clock passes the reminder's begin time: it has fired and stays in the phone's list (the file "reminders").</summary>
        protected static void Fire(string name)
        {
            File.WriteAllLines("reminders", File.ReadAllLines("reminders").Select(line => !line.StartsWith(name + "\t") ? line
                : name + "\t" + DateTime.Now.AddMinutes(-1).ToString("s", CultureInfo.InvariantCulture) + line.Substring(line.IndexOf('\t', name.Length + 1))));
        }

        /// <summary>The store never sells; only a test makes the app believe it was bought.</summary>
        protected static void BuyFullVersion()
        {
            typeof(App).GetField("_isTrial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        public void Dispose()
        {
            Phone.Close();
            Directory.SetCurrentDirectory(previousFolder);
            Directory.Delete(folder, true);
        }
    }
}
