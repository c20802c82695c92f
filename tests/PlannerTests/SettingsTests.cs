/*
 * Drives the settings, trial, tombstone and database code, mostly through the text-mode phone from
 * PhoneTest and once through a view model built by hand. Each test begins on a fresh phone in its
 * own folder, so the database, the stored settings and the reminder list start empty. Tests that
 * add homework first add a class, so the homework can pick class index 0. BuyFullVersion only
 * flips the app's trial field in memory, and the tests check which screens and states follow from
 * that.
 */
using System;
using System.Linq;
using System.Windows;
using LocalDatabaseSample.Model;
using LocalDatabaseSample.ViewModel;
using sdkLocalDatabaseCS;
using Xunit;

namespace PlannerTests
{
    public class SettingsTests : PhoneTest
    {
        [Fact]
        public void SettingsLeadToRemindersAboutAndTheStoreWhileOnTrial()
        {
            Do("tap settings");
            Assert.Contains("2. purchase full version / unlock all the features!", Screen);
            Assert.Contains("STORE:", Do("select listBoxSettings 2"));
            // Each entry opens a page of its own, so "back" returns to the settings list before
            // the next entry is selected.
            Assert.Contains("reminder the day before: On", Do("back", "select listBoxSettings 0"));
            Assert.Contains("help\nAdd your classes from the menu on the main page", Do("back", "select listBoxSettings 1"));
            Assert.True(((App)Application.Current).IsTrial);

            BuyFullVersion();
            // Two backs leave the help page and then the settings list, so tapping settings again
            // builds the list afresh without the purchase entry.
            Assert.DoesNotContain("purchase full version", Do("back", "back", "tap settings"));
        }

        [Fact]
        public void ReminderKindsTurnedOffAreDeletedAndTurnedOnAreScheduledAndTheChoiceIsKept()
        {
            // The due date is three days ahead, so the day-before reminder also falls after today.
            DateTime due = DateTime.Today.AddDays(3);
            AddClass("Math");
            AddHomework("Essay", 0, due);
            // Reminder names join "P" or "PD" with the lower-cased class name and the due date's
            // default string form.
            string dayOf = "Pmath" + due, dayBefore = "PDmath" + due;

            // The reminders are already gone while the settings list is still showing, so they are
            // deleted on leaving the reminder page.
            Do("tap settings", "select listBoxSettings 0", "toggle toggleSwitchDayOf off", "toggle toggleSwitchDayBefore off", "back");
            Assert.Null(Reminder(dayOf));
            Assert.Null(Reminder(dayBefore));
            Assert.Contains("== /Settings.xaml ==", Screen);

            // A restart shows that the Off choice is read back from storage rather than kept in
            // memory.
            Restart();
            Assert.Contains("reminder on the day: Off", Do("tap settings", "select listBoxSettings 0"));
            Do("toggle toggleSwitchDayOf on", "back");
            // Turning day-of back on schedules its reminder for 18:00 on the due date, while
            // day-before stays off and unscheduled.
            Assert.Equal(due.AddHours(18), Reminder(dayOf).BeginTime);
            Assert.Null(Reminder(dayBefore));
            Assert.True(ViewModel.SettingsItems[0].ReminderDayOf);
        }

        [Fact]
        public void LeavingStoresTheOpenItemsAndComingBackShowsThemAgain()
        {
            AddClass("Math");
            AddHomework("Essay", 0, DateTime.Today.AddDays(3));
            AddHomework("Lab", 0, DateTime.Today.AddDays(4));
            ViewModel.AddExam(new ExamItem { Name = "Final", Category = "math", Details = "", Date = DateTime.Today.AddDays(5) });
            // Lab is opened last before "deactivate", so its id is the stored homework, and the
            // exam opened earlier is stored too.
            Do("tap settings", "back", "select longListSelectorExams 0", "back", "select longListSelectorHomework 1", "deactivate");
            Assert.Equal(ViewModel.AllToDoItems.Single(i => i.ItemName == "Lab").ToDoItemId, ViewModel.SettingsItems[0].TombstoneItem);
            Assert.Equal(ViewModel.AllExamItems.Single().ExamItemID, ViewModel.SettingsItems[0].TombstoneExam);

            BuyFullVersion();
            // The trial flag is cleared before activation, yet IsTrial is true again afterwards,
            // so coming back resets it rather than keeping the in-memory value.
            Assert.Contains("Lab", Do("activate"));
            Assert.Equal("Lab", App.MyStorage.GetToDoItem().ItemName);
            Assert.Equal("Final", App.MyStorage.GetExamItem().Name);
            Assert.True(((App)Application.Current).IsTrial);
        }

        [Fact]
        public void TheTestingPageOpensByItsAddressWithAClassPickerAndNoPageTheTrialGuardsDoes()
        {
            AddClass("Math");
            AddClass("History");
            Phone.Close();
            Assert.Contains("ListPicker: math  (0 math, 1 history)", Start("/Testing.xaml"));
            Phone.Close();
            // "?? " is the phone's error marker that Do would reject, so Start is called directly
            // to expect it and to see the phone close.
            Assert.StartsWith("?? ", Start("/AddExam.xaml"));
            Assert.True(Phone.Closed);
        }

        [Fact]
        public void ViewModelCallsChangeTheDatabase()
        {
            // The connection string names the same database file the app uses.
            ToDoViewModel model = new ToDoViewModel("Data Source=isostore:/ToDo.sdf");
            model.LoadCollectionsFromDatabase();
            // Each category takes its index from solveIndex when it is created, and its class
            // collection is reloaded by position: 0 for math, 1 for physics.
            ToDoCategory math = new ToDoCategory { Name = "math", Index = model.solveIndex() };
            model.AddToDoCategory(math);
            model.ReloadClassCollectionFromDB(0);
            ToDoCategory physics = new ToDoCategory { Name = "physics", Index = model.solveIndex() };
            model.AddToDoCategory(physics);
            model.ReloadClassCollectionFromDB(1);
            model.AddToDoItem(new ToDoItem { ItemName = "Essay", Category = physics, CategoryName = "physics", DueDate = DateTime.Today }, 1);
            model.AddExam(new ExamItem { Name = "Final", Category = "math", Date = DateTime.Today });
            // The edit is made on the loaded object and reaches the database only through
            // SaveChangesToDB.
            model.Class1Items.Single().Details = "two pages";
            model.SaveChangesToDB();
            model.EditCategoriesData(math, math, new ToDoCategory { Name = "algebra", Index = "" });

            // A second model reading the same file proves that the changes were written, not just
            // held in the first model's collections.
            ToDoViewModel reloaded = new ToDoViewModel("Data Source=isostore:/ToDo.sdf");
            reloaded.LoadCollectionsFromDatabase();
            Assert.Equal(new[] { "algebra", "physics" }, reloaded.CategoriesData.Select(c => c.Name).OrderBy(n => n));
            Assert.Equal("two pages", reloaded.Class1Items.Single().Details);
            Assert.Equal("Final", reloaded.AllExamItems.Single().Name);

            reloaded.DeleteExamItem(reloaded.AllExamItems[0]);
            reloaded.DeleteToDoItem(reloaded.AllToDoItems[0]);
            reloaded.DeleteCategoriesList(reloaded.CategoriesList[0]);
            reloaded.DeleteCategoriesData(reloaded.CategoriesData[1]);
            // The first model is reloaded after deleting through the second, so empty collections
            // mean the rows were removed from the shared database.
            model.LoadCollectionsFromDatabase();
            Assert.Empty(model.CategoriesData);
            Assert.Empty(model.AllToDoItems);
            Assert.Empty(model.AllExamItems);
        }
    }
}
