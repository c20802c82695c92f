/*
 * Checks what the app does at launch: creating the database and default settings, showing a
 * welcome until a class is saved, and clearing old completed homework. It also checks how the main
 * page groups homework under due-date headers. Each test restarts the same phone so the stored
 * state carries over.
 */
using System;
using System.IO;
using System.Linq;
using LocalDatabaseSample.Model;
using Xunit;

namespace PlannerTests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void FirstStartCreatesTheDatabaseAndWelcomesUntilTheFlagIsSaved()
        {
            // The path is read relative to the test's own folder, which the constructor made
            // current.
            Assert.True(File.Exists("isostore:/ToDo.sdf"));
            Assert.Contains("Start by opening the menu below and adding a class!", Screen);
            SettingsData settings = ViewModel.SettingsItems.Single();
            Assert.True(settings.ReminderDayBefore && settings.ReminderDayOf && settings.FirstClass && settings.FirstHomework && settings.FirstViewClass);

            AddClass("Math");
            // With a class saved, the restart no longer welcomes and lists the class by index and
            // lower-cased name.
            Restart();

            Assert.DoesNotContain("Welcome", Screen);
            Assert.Contains("0. math", Screen);
            // "back" on the main page closes the app.
            Do("back");
            Assert.True(Phone.Closed);
        }

        [Fact]
        public void StartDeletesCompletedHomeworkWhoseDayHasPassedAndKeepsTheRest()
        {
            AddClass("Math");
            AddHomework("Done", 0, DateTime.Today.AddDays(3));
            AddHomework("Late", 0, DateTime.Today.AddDays(3));
            AddHomework("Done today", 0, DateTime.Today);
            // These taps complete "Done" and "Done today"; "Late" stays open.
            Do("select longListSelectorHomework 1", "tap complete", "select longListSelectorHomework 0", "tap complete");
            // Moving the other two to yesterday makes "Done" completed and past, so it is removed,
            // and "Late" past but open, so it is shown as overdue.
            foreach (ToDoItem item in ViewModel.AllToDoItems.Where(i => i.ItemName != "Done today"))
                item.DueDate = DateTime.Today.AddDays(-1);
            ViewModel.SaveChangesToDB();

            Restart();

            Assert.Equal(new[] { "Done today", "Late" }, ViewModel.AllToDoItems.Select(i => i.ItemName).OrderBy(n => n));
            Assert.Contains("-- overdue! --", Screen);
        }

        [Fact]
        public void HomeworkIsGroupedUnderHeadersSayingWhenItIsDue()
        {
            AddClass("Math");
            // Each offset reaches one header: 0 today, 1 tomorrow, 2 two days, 3 this weekday, 8
            // next weekday, 20 the full date.
            int[] days = { 0, 1, 2, 3, 8, 20 };
            foreach (int day in days)
                AddHomework("In " + day, 0, DateTime.Today.AddDays(day));

            // Header lines are the ones that start with two spaces and "-- ".
            string[] headers = Screen.Split('\n').Where(l => l.StartsWith("  -- ")).ToArray();

            Assert.Equal(new[]
            {
                "  -- due today --",
                "  -- due tomorrow --",
                "  -- due in two days --",
                "  -- due this " + DateTime.Today.AddDays(3).DayOfWeek + " --",
                "  -- due next " + DateTime.Today.AddDays(8).DayOfWeek + " --",
                "  -- due " + DateTime.Today.AddDays(20).ToString("dddd, MMMM d") + " --"
            }, headers);
        }
    }
}
