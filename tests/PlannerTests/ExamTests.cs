/*
 * Checks the exam pages: adding on the trial and on the full version, the main page grouping,
 * viewing, deleting and editing. Each test drives the pages with Do and checks the Screen text,
 * ViewModel.AllExamItems, and reminders found by name. AddExam fills the add page and turns on the
 * reminder only when a time is given. ExamReminder rebuilds the reminder name from class, date and
 * title, so the tests can tell whether an edit or delete moved or removed the reminder.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using LocalDatabaseSample.Model;
using Microsoft.Phone.Scheduler;
using Xunit;

namespace PlannerTests
{
    /// <summary>Jobs 10-12: add, view, delete and edit an exam, each with its reminder.</summary>
    public class ExamTests : PhoneTest
    {
        /// <summary>
        /// A fixed culture keeps the "d" and "D" dates, times and reminder names the same on any
        /// machine.
        /// </summary>
        private static readonly CultureInfo US = CultureInfo.GetCultureInfo("en-US");
        private static DateTime Today { get { return DateTime.Today; } }

        private static string Short(DateTime day)
        {
            // "d" in en-US gives the M/d/yyyy short date that the pages print.
            return day.ToString("d", US);
        }

        /// <summary>The exam's reminder: named "E" + class + date.ToString() + title.</summary>
        private static Reminder ExamReminder(string className, DateTime day, string title)
        {
            // day.ToString(US) includes the time part, so callers pass the exam's date with no
            // time, just as it was saved.
            return Reminder("E" + className + day.ToString(US) + title);
        }

        /// <summary>Adds an exam on the add exam page (full version); a reminder checks the box and sets its date and time.</summary>
        private string AddExam(string title, int classIndex, DateTime day, string details = "", DateTime? reminder = null)
        {
            // Details are typed even when empty.
            Do("tap add exam", "type textBoxTitle " + title, "select categoriesListPicker " + classIndex, "date datePickerDueDate " + Date(day),
                "type textBoxDetails " + details);
            // The box is ticked first, and then the reminder date and time are set. The time is
            // written as "8:00 AM" to match the picker's text.
            if (reminder.HasValue)
                Do("tap checkBoxReminder", "date datePickerReminder " + Date(reminder.Value), "time timePickerReminder " + reminder.Value.ToString("h:mm tt", US));
            // The screen after saving is returned, so callers can check a refusal message.
            return Do("tap save");
        }

        [Fact]
        public void AddExamOnTrialOnlyOffersTheFullVersion()
        {
            AddClass("Math");

            // On the trial, "add exam" shows this message and then the store. Going back returns
            // to the main page.
            Assert.Contains("MESSAGE Trial Version: Adding exams is only available in the full version.", Do("tap add exam"));
            Assert.Contains("STORE:", Screen);
            Assert.Contains("== /MainPage.xaml ==", Do("back"));
            // Answered Cancel, the message leaves the main page showing and opens no store.
            Assert.Contains("-> Cancel\n== /MainPage.xaml ==", Do("answer cancel", "tap add exam"));

            Assert.Empty(ViewModel.AllExamItems);
            // An empty reminder list prints only its heading line.
            Assert.Equal("REMINDERS\n", Do("reminders"));
        }

        [Fact]
        public void AddExamNeedsAClassThenSavesTheExamAndItsReminder()
        {
            BuyFullVersion();
            // With no class to pick, the page refuses and stays on the main page.
            Assert.Contains("MESSAGE Add Class First", Do("tap add exam"));
            Assert.Contains("== /MainPage.xaml ==", Screen);
            AddClass("Math");
            AddClass("History");
            DateTime tomorrow = Today.AddDays(1), nextWeek = Today.AddDays(7);

            // Midterm goes to History (position 1) with a reminder at 8:00 AM tomorrow.
            AddExam("Midterm", 1, tomorrow, "Chapters 1-3", tomorrow.AddHours(8));
            // The reminder date follows the exam date while the box is unchecked.
            Do("tap add exam", "type textBoxTitle Final", "date datePickerDueDate " + Date(nextWeek), "tap checkBoxReminder", "time timePickerReminder 9:00 AM");
            // The due date was set before the box was ticked, and the reminder date picked it up.
            Assert.Contains("datePickerReminder: " + Short(nextWeek), Screen);
            Do("tap save");

            // The exam tomorrow is grouped under "tomorrow" and comes before next week's Final.
            Assert.Contains("-- tomorrow --\n  0. Midterm / history - on " + Short(tomorrow) + "\n", Screen);
            Assert.Contains("1. Final / math - on " + Short(nextWeek) + "\n", Screen);
            ExamItem midterm = ViewModel.AllExamItems.Single(e => e.Name == "Midterm");
            Assert.Equal(new[] { "history", "Chapters 1-3" }, new[] { midterm.Category, midterm.Details });
            Assert.Equal(tomorrow, midterm.Date);
            Reminder reminder = ExamReminder("history", tomorrow, "Midterm");
            // The reminder's Content is the exam's details.
            Assert.Equal(new object[] { tomorrow.AddHours(8), "Midterm", "Chapters 1-3" }, new object[] { reminder.BeginTime, reminder.Title, reminder.Content });
            reminder = ExamReminder("math", nextWeek, "Final");
            // Final has no details, so its reminder Content is the fixed text. No reminder date
            // was typed, so it starts at 9:00 on the exam day.
            Assert.Equal(new object[] { nextWeek.AddHours(9), "You have an exam!" }, new object[] { reminder.BeginTime, reminder.Content });
        }

        [Fact]
        public void AddExamRefusesAnEmptyTitleAndAReminderInThePast()
        {
            BuyFullVersion();
            AddClass("Math");

            // The title is checked first, before any reminder rule.
            Assert.Contains("MESSAGE Error!: You must enter a title!", Do("tap add exam", "tap save"));
            // A reminder at 12:00 AM today has already passed, so saving is refused and nothing is
            // stored.
            Do("type textBoxTitle Quiz", "tap checkBoxReminder", "date datePickerReminder " + Date(Today), "time timePickerReminder 12:00 AM");
            Assert.Contains("MESSAGE Reminder Error:", Do("tap save"));
            Assert.Contains("== /AddExam.xaml ==", Screen);
            Assert.Empty(ViewModel.AllExamItems);

            // Unchecked, the past reminder time neither blocks the save nor is set.
            Assert.Contains("0. Quiz / math - on " + Short(Today), Do("tap checkBoxReminder", "tap save"));
            // The unchecked reminder was not set at all.
            Assert.Equal("REMINDERS\n", Do("reminders"));
        }

        [Fact]
        public void MainPageGroupsExamsByDateAndDropsPastOnesOnStart()
        {
            AddClass("Math");
            // Exams are added straight to the ViewModel, not through the page, including one dated
            // yesterday (-1).
            foreach (int days in new[] { 20, -1, 0, 2, 3, 8 })
                ViewModel.AddExam(new ExamItem { Name = "Exam" + days, Category = "math", Details = "", Date = Today.AddDays(days), SubTitle = "math" });

            // The reload drops the past exam.
            Restart();

            string exams = Screen.Substring(Screen.IndexOf("longListSelectorExams:"));
            exams = exams.Substring(0, exams.IndexOf("== classes =="));
            // Each offset maps to a label: 0 gives "today!", 2 gives "in two days", 3 gives "on
            // this" plus the weekday, 8 gives "on next" plus the weekday, and 20 gives the full
            // "dddd, MMMM d" date.
            Assert.Equal(new[] { "today!", "in two days", "on this " + Today.AddDays(3).DayOfWeek, "on next " + Today.AddDays(8).DayOfWeek,
                "on " + Today.AddDays(20).ToString("dddd, MMMM d", US) },
                Regex.Matches(exams, "-- (.*) --").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.DoesNotContain("Exam-1", Screen);
            // The past exam is gone from the data, not just from the screen.
            Assert.Equal(new[] { "Exam0", "Exam2", "Exam3", "Exam8", "Exam20" }, ViewModel.AllExamItems.OrderBy(e => e.Date).Select(e => e.Name));
        }

        [Fact]
        public void ViewExamShowsItsTextsAndDeleteRemovesItAndItsReminder()
        {
            BuyFullVersion();
            AddClass("Math");
            DateTime tomorrow = Today.AddDays(1), later = Today.AddDays(10);
            AddExam("Midterm", 0, tomorrow, "Chapters 1-3", tomorrow.AddHours(8));
            AddExam("Final", 0, later);

            // The view shows the title, the relative date, the class, the reminder's date and
            // time, and the details.
            Assert.Contains("Midterm\nTomorrow - " + Short(tomorrow) + "\nmath\n" + Short(tomorrow) + " 8:00 AM\nChapters 1-3\napp bar: edit | delete",
                Do("select longListSelectorExams 0"));
            // An exam without a reminder shows "no reminder", and its date in the long "D" form.
            Assert.Contains("Final\nOn " + later.ToString("D", US) + "\nmath\nno reminder\napp bar", Do("back", "select longListSelectorExams 1"));

            Do("back", "select longListSelectorExams 0", "tap delete");

            // Final, 10 days ahead, is left alone and labelled "on next" plus its weekday.
            Assert.Contains("longListSelectorExams:\n  -- on next " + later.DayOfWeek + " --\n  0. Final /", Screen);
            Assert.Null(ExamReminder("math", tomorrow, "Midterm"));
            Restart();
            // The delete is also stored, so only Final comes back after a reload.
            Assert.Equal("Final", ViewModel.AllExamItems.Single().Name);
        }

        [Fact]
        public void EditExamComesFilledInAndSaveUpdatesTheExamAndMovesItsReminder()
        {
            BuyFullVersion();
            AddClass("Math");
            AddClass("History");
            DateTime tomorrow = Today.AddDays(1), moved = Today.AddDays(3);
            AddExam("Midterm", 1, tomorrow, "Chapters 1-3", tomorrow.AddHours(8));
            AddExam("Final", 0, Today.AddDays(7), "", Today.AddDays(6).AddHours(9));

            // Midterm is earlier than Final, so it is at position 0.
            Do("select longListSelectorExams 0", "tap edit");
            Assert.Contains("textBoxTitle: [Midterm]\nClass\ncategoriesListPicker: history ", Screen);
            Assert.Contains("Date - Tomorrow\ndatePickerDueDate: " + Short(tomorrow) + "\nDetails\ntextBoxDetails: [Chapters 1-3]\n[x] Reminder (checkBoxReminder)\n"
                + "datePickerReminder: " + Short(tomorrow) + "\ntimePickerReminder: 8:00 AM\n", Screen);

            // Every field changes: title, class, date, details, and the reminder's date and time.
            Do("type textBoxTitle Midterm 2", "select categoriesListPicker 0", "date datePickerDueDate " + Date(moved), "type textBoxDetails Chapters 1-4",
                "date datePickerReminder " + Date(moved.AddDays(-1)), "time timePickerReminder 9:00 AM", "tap save");

            Assert.Contains("== /ViewExam.xaml ==", Screen);
            Assert.Contains("Midterm 2\nOn " + moved.ToString("D", US) + "\nmath\n" + Short(moved.AddDays(-1)) + " 9:00 AM\nChapters 1-4", Screen);
            ExamItem exam = ViewModel.AllExamItems.Single(e => e.Name == "Midterm 2");
            Assert.Equal(new object[] { "math", moved, "math - on " + Short(moved) }, new object[] { exam.Category, exam.Date, exam.SubTitle });
            Assert.Null(ExamReminder("history", tomorrow, "Midterm"));
            // The reminder is the day before at 9:00 AM, which is 24 - 15 = 9 hours into that day,
            // so moved.AddHours(-15).
            Assert.Equal(moved.AddHours(-15), ExamReminder("math", moved, "Midterm 2").BeginTime);

            // Unchecking the box removes the reminder; the other exam keeps its own.
            Assert.Contains("no reminder", Do("tap edit", "tap checkBoxReminder", "tap save"));
            Assert.Null(ExamReminder("math", moved, "Midterm 2"));
            // Final's reminder, which has a different name, is left alone.
            Assert.NotNull(ExamReminder("math", Today.AddDays(7), "Final"));
        }

        [Fact]
        public void EditExamRefusesAnEmptyTitleAndAReminderInThePast()
        {
            BuyFullVersion();
            AddClass("Math");
            DateTime day = Today.AddDays(3);
            AddExam("Midterm", 0, day, "", Today.AddDays(2).AddHours(8));
            AddExam("Final", 0, Today.AddDays(7));
            Do("select longListSelectorExams 0", "tap edit");

            // An emptied title is refused before the reminder is checked.
            Assert.Contains("MESSAGE Error!: You must enter a title!", Do("type textBoxTitle", "tap save"));
            // A reminder dated yesterday is refused.
            Do("type textBoxTitle Midterm 2", "date datePickerReminder " + Date(Today.AddDays(-1)));
            Assert.Contains("MESSAGE Reminder Error:", Do("tap save"));
            // Today, at a time already past: the time picker still holds the old reminder's date.
            Do("date datePickerReminder " + Date(Today), "time timePickerReminder 12:00 AM");
            Assert.Contains("MESSAGE Reminder Error:", Do("tap save"));

            Assert.Contains("== /EditExam.xaml ==", Screen);
            // Neither refused save changed the stored exam.
            Assert.Equal("Midterm", ViewModel.AllExamItems.First().Name);
            // The original reminder keeps its name and time.
            Assert.Equal(Today.AddDays(2).AddHours(8), ExamReminder("math", day, "Midterm").BeginTime);
        }
    }
}
