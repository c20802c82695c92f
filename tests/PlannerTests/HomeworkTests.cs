/*
 * Checks the homework pages and the reminders that each homework item sets. Every item due on a
 * future day gets a "P" (day of) and a "PD" (day before) reminder, named by prefix, class and due
 * date. The tests check each reminder's start time and text as items are added, completed,
 * reopened, deleted and moved. The start time depends on the class's times: an hour before the
 * class on the due day, or 6 PM if there is none, and 10 minutes after the latest class end the
 * day before, or 3 PM. Open, Name and AssertReminder locate items on the main page and reminders
 * by name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using LocalDatabaseSample.Model;
using Xunit;

namespace PlannerTests
{
    /// <summary>Jobs 7-9: add homework with its reminders; view, complete, reopen, delete; edit.</summary>
    public class HomeworkTests : PhoneTest
    {
        /// <summary>
        /// A due date three days ahead keeps both reminders in the future.
        /// </summary>
        private static readonly DateTime Due = DateTime.Today.AddDays(3);
        private static readonly DateTime DayBefore = Due.AddDays(-1);

        [Fact]
        public void AddHomeworkFromMainAndClassPageStoresAndListsItAndShowsReminderInfoOnce()
        {
            // Without a class, "new homework" is refused.
            Assert.Contains("MESSAGE Add Class First", Do("tap new homework"));
            AddClass("Math");
            AddClass("History");

            // An empty title is refused before any other field matters.
            Assert.Contains("MESSAGE Error!: You must enter a title!", Do("tap new homework", "tap save"));
            Do("type newTaskNameTextBox Essay", "type textBoxDetails Two pages", "select categoriesListPicker 0", "date datePickerDueDate " + Date(Due));
            Assert.Contains("MESSAGE Reminder Info", Do("tap save"));
            Assert.Contains("Essay / math - due " + Due.ToShortDateString(), Screen);

            // Adding from a class page shows the class name in capitals and no class picker.
            Do("select listBoxClasses 1", "tap add");
            Assert.Contains("==\nHISTORY\nnew homework", Screen);
            Assert.DoesNotContain("categoriesListPicker", Screen);
            Do("type newTaskNameTextBox Reading");
            Assert.DoesNotContain("Reminder Info", Do("tap save"));
            // Saving returns to the class page it came from.
            Assert.Contains("== /ViewClass.xaml?selectedItem=1 ==", Screen);
            Assert.Contains("0. Reading\n", Screen);

            ToDoItem essay = ViewModel.AllToDoItems.Single(t => t.ItemName == "Essay");
            Assert.Equal(new[] { "Essay", "math - due " + Due.ToShortDateString(), "math", "Two pages" },
                new[] { essay.ItemNameIncomplete, essay.SubTitleIncomplete, essay.CategoryName, essay.Details });
            // The item's Category must be the same object as the ViewModel's class, not a copy.
            Assert.Same(ViewModel.CategoriesData[0], essay.Category);
            ToDoItem reading = ViewModel.AllToDoItems.Single(t => t.ItemName == "Reading");
            Assert.Equal("history - due " + Due.ToShortDateString(), reading.SubTitleIncomplete);
            Assert.Same(ViewModel.CategoriesData[1], reading.Category);

            Restart();
            Assert.Contains("Essay / math - due", Screen);
            Assert.Contains("Reading / history - due", Screen);
            Assert.Contains("0. Essay\n", Do("select listBoxClasses 0"));
        }

        [Fact]
        public void DueDateLabelNamesTheDayAndThePageRemembersTheLastClassAndDate()
        {
            AddClass("Math");
            AddClass("History");
            // A new item starts due today.
            Assert.Contains("\nDue Date - Today\n", Do("tap new homework"));
            DateTime today = DateTime.Today;
            // Each day offset maps to a label: -1 gives "Overdue!", 1 gives "Tomorrow", 6 gives
            // "this" plus the weekday, 7 and 13 give "next" plus the weekday, and 14 gives no
            // label.
            foreach (var label in new[] { Tuple.Create(-1, " - Overdue!"), Tuple.Create(1, " - Tomorrow"),
                Tuple.Create(6, " - this " + today.AddDays(6).DayOfWeek), Tuple.Create(7, " - next " + today.AddDays(7).DayOfWeek),
                Tuple.Create(13, " - next " + today.AddDays(13).DayOfWeek), Tuple.Create(14, "") })
                Assert.Contains("\nDue Date" + label.Item2 + "\ndatePickerDueDate", Do("date datePickerDueDate " + Date(today.AddDays(label.Item1))));

            // The page remembers the class and due date from this save.
            Do("select categoriesListPicker 1", "date datePickerDueDate " + Date(Due), "type newTaskNameTextBox Reading", "tap save");
            Do("tap new homework");
            Assert.Contains("categoriesListPicker: history ", Screen);
            Assert.Contains("Due Date - this " + Due.DayOfWeek + "\ndatePickerDueDate: " + Due.ToShortDateString(), Screen);
        }

        [Fact]
        public void RemindersComeAnHourBeforeClassElse6PmAndAfterTheLatestClassTheDayBeforeElse3Pm()
        {
            // Math meets on the due day's weekday at 9:00, and History on the day before's weekday
            // at 1:00 PM.
            AddClass("Math", "tap checkBox" + Day(Due), "time timePicker" + Day(Due) + "Start 9:00 AM");
            AddClass("History", "tap checkBox" + Day(DayBefore), "time timePicker" + Day(DayBefore) + "Start 1:00 PM");
            AddHomework("Essay", 0, Due);
            AddHomework("Reading", 1, Due);
            AddHomework("Notes", 1, DayBefore);
            AddHomework("Late", 0, DateTime.Today.AddDays(-1));

            // 9:00 start minus one hour is 8:00 on the due day.
            AssertReminder("Pmath", Due, Due.AddHours(8), "Your class starts in less than an hour, and you haven't completed: Essay");
            // The latest class the day before is History, ending at 1:50 PM. Ten minutes later
            // gives 2:00 PM, so 14 hours in.
            AssertReminder("PDmath", Due, DayBefore.AddHours(14), "due tomorrow: Essay");
            // History does not meet on the due day's weekday, so its day-of reminder is at 6 PM.
            AssertReminder("Phistory", Due, Due.AddHours(18), "You have one incomplete assignment due today: Reading");
            // The day-before time comes from the latest class of any subject, so History's item
            // also gets 2:00 PM.
            AssertReminder("PDhistory", Due, DayBefore.AddHours(14), "due tomorrow: Reading");
            // Notes is due on History's own day, one hour before its 1:00 PM start: noon.
            AssertReminder("Phistory", DayBefore, DayBefore.AddHours(12), "you haven't completed: Notes");
            // The day before Notes is tomorrow, when no class meets, so the reminder is at 3 PM.
            AssertReminder("PDhistory", DayBefore, DateTime.Today.AddDays(1).AddHours(15), "due tomorrow: Notes");
            // Overdue homework gets no reminders.
            Assert.Null(Reminder(Name("Pmath", DateTime.Today.AddDays(-1))));
            Assert.Null(Reminder(Name("PDmath", DateTime.Today.AddDays(-1))));

            AddHomework("Worksheet", 0, Due);
            // A second item for the same class and due date changes both texts to the "multiple"
            // forms.
            AssertReminder("Pmath", Due, Due.AddHours(8), "Your class starts in less than an hour, and you haven't completed multiple assignments!");
            AssertReminder("PDmath", Due, DayBefore.AddHours(14), "You have multiple items due tomorrow for this class.");
        }

        [Fact]
        public void ViewCompleteReopenAndDeleteHomework()
        {
            AddClass("Math", "tap checkBox" + Day(Due), "time timePicker" + Day(Due) + "Start 9:00 AM");
            AddClass("History");
            AddHomework("Essay", 0, Due);
            AddHomework("Worksheet", 0, Due);
            Do("tap new homework", "type newTaskNameTextBox Reading", "type textBoxDetails Chapter 3", "select categoriesListPicker 1", "tap save");

            Open("Reading");
            Assert.Contains("homework\nReading\nhistory\nDue " + Due.ToLongDateString() + "\nChapter 3\n", Screen);
            // Completing returns to the main page.
            Assert.Contains("== /MainPage.xaml ==", Do("tap complete"));
            ToDoItem reading = ViewModel.AllToDoItems.Single(t => t.ItemName == "Reading");
            Assert.True(reading.IsComplete);
            // The name and subtitle move from the incomplete fields to the complete ones.
            Assert.Equal(new[] { "", "", "Reading", "history - due " + Due.ToShortDateString() },
                new[] { reading.ItemNameIncomplete, reading.SubTitleIncomplete, reading.ItemNameComplete, reading.SubTitleComplete });
            // Reading was History's only item that day, so both reminders go.
            Assert.Null(Reminder(Name("Phistory", Due)));
            Assert.Null(Reminder(Name("PDhistory", Due)));

            Assert.Contains("\nCompleted\n", Open("Reading"));
            // Completing again reopens the item, and the day-of reminder at 6 PM comes back.
            Assert.DoesNotContain("Completed", Do("tap complete"));
            Assert.Equal("Reading", reading.ItemNameIncomplete);
            AssertReminder("Phistory", Due, Due.AddHours(18), "due today: Reading");
            Do("back");

            Open("Essay");
            Do("tap complete");
            AssertReminder("Pmath", Due, Due.AddHours(8), ": Worksheet");
            // After Essay is completed, both reminders name only Worksheet. History has no class
            // days, so the day-before reminder is at 3 PM, not the 2 PM of the earlier test.
            AssertReminder("PDmath", Due, DayBefore.AddHours(15), ": Worksheet");

            Open("Worksheet");
            // Deleting the last open Math item removes both its reminders.
            Assert.DoesNotContain("Worksheet", Do("tap delete"));
            Assert.Null(Reminder(Name("Pmath", Due)));
            Assert.Null(Reminder(Name("PDmath", Due)));
            Restart();
            // Completion and deletion are stored, as the reload shows.
            Assert.Equal(new[] { "Essay", "Reading" }, ViewModel.AllToDoItems.Select(t => t.ItemName).OrderBy(n => n));
            Assert.True(ViewModel.AllToDoItems.Single(t => t.ItemName == "Essay").IsComplete);
        }

        [Fact]
        public void CompletingHomeworkAfterItsRemindersFiredDropsThem()
        {
            AddClass("Math");
            AddHomework("Essay", 0, Due);
            AddHomework("Worksheet", 0, Due);
            // Both reminders fire before the completion.
            Fire(Name("Pmath", Due));
            Fire(Name("PDmath", Due));

            Open("Essay");
            Assert.Contains("== /MainPage.xaml ==", Do("tap complete"));
            Assert.True(ViewModel.AllToDoItems.Single(t => t.ItemName == "Essay").IsComplete);
            // Once the reminders have fired, completing one item removes them rather than setting
            // them again for Worksheet.
            Assert.Null(Reminder(Name("Pmath", Due)));
            Assert.Null(Reminder(Name("PDmath", Due)));
        }

        [Fact]
        public void ViewShowsOverdueTodayAndTomorrow()
        {
            AddClass("Math");
            for (int day = -1; day <= 1; day++)
                AddHomework("Item" + (day + 1), 0, DateTime.Today.AddDays(day));
            Assert.Contains("\nOverdue - " + DateTime.Today.AddDays(-1).ToShortDateString() + "\n", Open("Item0"));
            // The back screen and the opened item's screen are joined, and the label is searched
            // in the combined text.
            Assert.Contains("\nDue Today - " + DateTime.Today.ToShortDateString() + "\n", Do("back") + Open("Item1"));
            Assert.Contains("\nDue Tomorrow - " + DateTime.Today.AddDays(1).ToShortDateString() + "\n", Do("back") + Open("Item2"));
        }

        [Fact]
        public void EditHomeworkRewritesItsFieldsAndRemindersAndMovesItToTheOtherClass()
        {
            AddClass("Math", "tap checkBox" + Day(Due), "time timePicker" + Day(Due) + "Start 9:00 AM");
            AddClass("History");
            Do("tap new homework", "type newTaskNameTextBox Essay", "type textBoxDetails Two pages", "select categoriesListPicker 0",
                "date datePickerDueDate " + Date(Due), "tap save");
            AddHomework("Worksheet", 0, Due);
            AddHomework("Reading", 1, Due);

            Open("Essay");
            Do("tap edit");
            // The edit page comes filled in with the stored title, details and class.
            Assert.Contains("textBoxTitle: [Essay]\nDetails\ntextBoxDetails: [Two pages]\nClass\ncategoriesListPicker: math ", Screen);
            Assert.Contains("datePickerDueDate: " + Due.ToShortDateString(), Screen);
            Assert.Contains("MESSAGE Error!: You must enter a title!", Do("type textBoxTitle", "tap save"));
            DateTime moved = Due.AddDays(7);
            Do("type textBoxTitle Long Essay", "type textBoxDetails Three pages", "select categoriesListPicker 1", "date datePickerDueDate " + Date(moved));
            // Saving shows the view page with the new fields.
            Assert.Contains("homework\nLong Essay\nhistory\nDue " + moved.ToLongDateString() + "\nThree pages\n", Do("tap save"));

            ToDoItem essay = ViewModel.AllToDoItems.Single(t => t.ItemName == "Long Essay");
            Assert.Equal(new[] { "Long Essay", "history - due " + moved.ToShortDateString(), "history", "Three pages" },
                new[] { essay.ItemNameIncomplete, essay.SubTitleIncomplete, essay.CategoryName, essay.Details });
            Assert.Same(ViewModel.CategoriesData[1], essay.Category);
            // Math's reminder now names only Worksheet.
            AssertReminder("Pmath", Due, Due.AddHours(8), ": Worksheet");
            // History has no class days, so the day-of reminder is at 6 PM.
            AssertReminder("Phistory", moved, moved.AddHours(18), "due today: Long Essay");
            // That is the day before at 3 PM: 24 - 9 = 15 hours into that day.
            AssertReminder("PDhistory", moved, moved.AddHours(-9), "due tomorrow: Long Essay");
            // Reading's reminder is unaffected.
            AssertReminder("Phistory", Due, Due.AddHours(18), "due today: Reading");

            Do("back");
            string math = Do("select listBoxClasses 0");
            string history = Do("back", "select listBoxClasses 1");
            Assert.Contains("Worksheet", math);
            Assert.DoesNotContain("Long Essay", math);
            Assert.Contains("Reading", history);
            Assert.Contains("Long Essay", history);
        }

        [Fact]
        public void MovingHomeworkAfterTheFirstClassWasDeletedKeepsBothClassPagesRight()
        {
            AddClass("Art");
            AddClass("Math");
            AddClass("History");
            // Deleting Art moves Math to position 0 and History to position 1.
            Do("select listBoxClasses 0", "answer ok", "tap delete");
            AddHomework("Essay", 0, Due);

            Open("Essay");
            Do("tap edit", "select categoriesListPicker 1", "tap save", "back");
            // Math's page must drop Essay after the move, and History's must show it.
            Assert.DoesNotContain("Essay", Do("select listBoxClasses 0"));
            Assert.Contains("0. Essay\n", Do("back", "select listBoxClasses 1"));
        }

        /// <summary>Opens a homework on the main page by its title.</summary>
        private string Open(string title)
        {
            // The main list prints "N. title /", and N is the position that "select" needs.
            Match item = Regex.Match(Screen, @"(\d+)\. " + Regex.Escape(title) + " /");
            // On failure, the message includes the whole screen.
            Assert.True(item.Success, title + " is not listed:\n" + Screen);
            return Do("select longListSelectorHomework " + item.Groups[1].Value);
        }

        private static string Name(string prefix, DateTime due)
        {
            // due.Date drops the time, so the name always holds the date at midnight in en-US
            // form.
            return prefix + due.Date.ToString(CultureInfo.GetCultureInfo("en-US"));
        }

        private static void AssertReminder(string prefix, DateTime due, DateTime at, string text)
        {
            var reminder = Reminder(Name(prefix, due));
            // The message names the missing reminder.
            Assert.True(reminder != null, Name(prefix, due) + " is not set");
            Assert.Equal(at, reminder.BeginTime);
            // Only part of the text is checked, so callers pass just the part that matters.
            Assert.Contains(text, reminder.Content);
        }
    }
}
