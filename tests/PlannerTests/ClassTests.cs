/*
 * Exercises the class pages through the scripted phone interface that PhoneTest provides. Each
 * test drives pages with Do commands ("tap", "type", "select", "time", "date", "answer", "back")
 * and checks the rendered Screen text, the ViewModel collections, and reminders looked up by name.
 * The helpers build reminder names ("P" or "PD" + class + due date, "E" + class + exam date +
 * title) and the expected class page text. This lets the tests check that adding, renaming and
 * deleting a class keeps homework, exams and reminders tied to the right class. Several tests call
 * Restart to check that the result also holds after reloading.
 */
using System;
using System.Globalization;
using System.Linq;
using LocalDatabaseSample.Model;
using Microsoft.Phone.Scheduler;
using Xunit;

namespace PlannerTests
{
    /// <summary>Jobs 2 to 6: add, view, edit and delete a class, and add notes to it.</summary>
    public class ClassTests : PhoneTest
    {
        /// <summary>
        /// A fixed en-US culture keeps the date text in names and expected screens independent of
        /// the machine's culture.
        /// </summary>
        private static readonly CultureInfo US = CultureInfo.GetCultureInfo("en-US");

        /// <summary>That weekday at least three days ahead, so its reminders lie in the future.</summary>
        private static DateTime Next(DayOfWeek day) => Enumerable.Range(3, 7).Select(n => DateTime.Today.AddDays(n)).First(d => d.DayOfWeek == day);

        /// <summary>
        /// This is the M/d/yyyy short form that the class page prints in its "-- date --" homework
        /// headers and in "due" subtitles.
        /// </summary>
        private static string Short(DateTime d) => d.ToString("M/d/yyyy", US);

        /// <summary>"P" (day of) or "PD" (day before) + class + due date.</summary>
        private static Reminder Homework(string kind, string className, DateTime due) => Reminder(kind + className + due.Date.ToString(US));

        /// <summary>
        /// The name uses the full en-US DateTime text of the exam date, time part included, so
        /// renaming the class or moving the exam gives a different name. The tests read a null
        /// result as "no such reminder is set".
        /// </summary>
        private static Reminder ExamReminder(ExamItem e) => Reminder("E" + e.Category + e.Date.ToString(US) + e.Name);

        /// <summary>
        /// Only the first "-- date --" header and item 0 come from the parameters. To list more
        /// items, a caller appends them inside homework, as in "Essay\n  1. Proof\n  -- later date
        /// --\n  2. Problems". listBoxInfo is expected to be empty, so this fits classes without
        /// notes.
        /// </summary>
        private static string ClassPage(string name, DateTime due, string homework) =>
            name + "\nlistBoxInfo:\nlistBoxHomework:\n  -- " + Short(due) + " --\n  0. " + homework + "\napp bar:";

        /// <summary>
        /// Several tests rely on Math being list position 0 and Biology position 1, and on Math
        /// meeting Monday at 9:00.
        /// </summary>
        private void AddMathAndBiology()
        {
            // Setting Monday's start to 9:00 moves its end from 8:50 to 9:50, as the first test
            // checks. Wednesday is ticked afterwards and takes the same times.
            AddClass("Math", "tap checkBoxMon", "time timePickerMonStart 9:00 AM", "tap checkBoxWed", "type textBoxMon A101");
            AddClass("Biology", "tap checkBoxTue");
        }

        /// <summary>
        /// The caller must have bought the full version first. The class is chosen by list
        /// position, and the reminder time is fixed at 9:00 AM. No reminder date is typed, so the
        /// reminder date follows the exam date.
        /// </summary>
        private void AddExam(string title, int classIndex, DateTime date)
        {
            Do("tap add exam", "type textBoxTitle " + title, "select categoriesListPicker " + classIndex, "date datePickerDueDate " + Date(date),
                "tap checkBoxReminder", "time timePickerReminder 9:00 AM", "tap save");
        }

        /// <summary>Deleting a class that is not the last sets list positions and Index lengths (homework slots) apart.</summary>
        private void DeleteTheMiddleClassAndAddOne(DateTime wed, bool restart)
        {
            // Art, Bio and Chem take list positions 0, 1 and 2.
            AddClass("Art");
            AddClass("Bio");
            AddClass("Chem");
            // The homework goes to Chem at position 2 before the delete, so afterwards the tests
            // can check that it stays with Chem.
            AddHomework("ChemHW", 2, wed);
            // With restart, the homework reaches the class pages from the stored data rather than
            // from the objects built while adding.
            if (restart)
                Restart(); // each class's homework now comes from the database
            // Deleting Bio moves Chem from position 2 to 1 while Chem keeps its own Index, so the
            // position and the Index no longer line up.
            Do("select listBoxClasses 1", "tap delete");
            AddClass("Drama");
        }

        [Fact]
        public void AddClassStoresItAndTheMainPageListsIt()
        {
            Assert.Contains("MESSAGE Add Class:", Do("tap add class"));
            Do("type textBoxTitle Math", "tap checkBoxMon", "time timePickerMonStart 9:00 AM", "tap checkBoxWed", "type textBoxMon A101", "tap save");
            Assert.DoesNotContain("MESSAGE Add Class:", Do("tap add class"));
            Do("type textBoxTitle Biology", "tap checkBoxTue", "tap save");

            Assert.Contains("0. math / Monday, Wednesday\n  1. biology / Tuesday\n", Screen);
            ToDoCategory m = ViewModel.CategoriesData[0], b = ViewModel.CategoriesData[1];
            // Wednesday's fields (Time3, Room3) copy Monday's. Time2 is empty because Math does
            // not meet Tuesday. The first class gets Index "".
            Assert.Equal(new[] { "math", "MATH", "Monday, Wednesday", "9:00 AM to 9:50 AM", "9:00 AM", "9:50 AM", "9:00 AM to 9:50 AM", "A101", "A101", "", "" },
                new[] { m.Name, m.NameCapital, m.DayList, m.Time1, m.Time11, m.Time12, m.Time3, m.Room1, m.Room3, m.Time2, m.Index });
            // Biology meets only Tuesday, so Time2 holds the untouched default time, and as the
            // second class it gets Index "a".
            Assert.Equal(new[] { "8:00 AM to 8:50 AM", "a" }, new[] { b.Time2, b.Index });
            Assert.Contains("1. biology / Tuesday", Restart());
        }

        [Fact]
        public void AddClassCopiesTimesAndTheFirstRoomOnlyWhileTheOtherDaysHoldTheDefaults()
        {
            // Each step below is checked against the state the earlier steps left.
            Do("tap add class", "type textBoxTitle Chem", "tap checkBoxMon", "tap checkBoxTue", "tap checkBoxWed", "tap checkBoxThu",
                "time timePickerMonStart 9:00 AM", // end 8:50 -> 9:50, start to all days
                "time timePickerTueEnd 10:15 AM", // all days hold 9:00-9:50: pair to all
                "time timePickerWedEnd 11:00 AM", // they no longer do: only Wednesday
                "time timePickerThuStart 9:30 AM", // end not 8:50: nothing else moves
                "type textBoxTue B2", // first room fills the empty ones
                "type textBoxWed C3", // a later one only its own day
                "tap save");

            ToDoCategory c = ViewModel.CategoriesData.Single();
            // The Tuesday end change copied the 9:00 to 10:15 pair to every day. Wednesday's later
            // end touched only Wednesday. Thursday's new start kept its 10:15 end.
            Assert.Equal(new[] { "9:00 AM to 10:15 AM", "9:00 AM to 10:15 AM", "9:00 AM to 11:00 AM", "9:30 AM to 10:15 AM" }, new[] { c.Time1, c.Time2, c.Time3, c.Time4 });
            // B2 was typed first, so it filled every empty room. C3 replaced only Wednesday's
            // room.
            Assert.Equal(new[] { "B2", "B2", "C3", "B2" }, new[] { c.Room1, c.Room2, c.Room3, c.Room4 });
        }

        [Fact]
        public void AddClassRefusesAnEmptyTitleAndATwentyFirstClass()
        {
            Assert.Contains("MESSAGE Error!: You must enter a class title!", AddClass(""));
            Assert.Contains("== /AddClass.xaml ==", Screen);
            Assert.Empty(ViewModel.CategoriesData);
            Do("tap cancel");

            // These twenty classes fill the allowed count. The next "add class" only shows a
            // message and returns to the main page.
            for (int i = 1; i <= 20; i++)
                AddClass("Class" + i);
            Assert.Contains("You can only enter 20 classes. -> OK\n== /MainPage.xaml ==", Do("tap add class"));
            Assert.Equal(20, ViewModel.CategoriesData.Count);
        }

        [Fact]
        public void ViewClassShowsItsNameAndOnlyItsHomeworkByDueDate()
        {
            AddMathAndBiology();
            DateTime mon = Next(DayOfWeek.Monday);
            AddHomework("Essay", 0, mon);
            AddHomework("Lab", 1, mon);
            AddHomework("Problems", 0, mon.AddDays(2));
            // Proof is added last but listed next to Essay under the same date, before Problems.
            // The page groups homework by due date.
            AddHomework("Proof", 0, mon);

            Assert.Contains("== /ViewClass.xaml?selectedItem=0 ==\n" + ClassPage("math", mon, "Essay\n  1. Proof\n  -- " + Short(mon.AddDays(2)) + " --\n  2. Problems"),
                Do("select listBoxClasses 0"));
            Assert.Contains("MESSAGE Tip: You can add notes", Screen);
            Assert.Contains(ClassPage("biology", mon, "Lab"), Do("back", "select listBoxClasses 1"));
            Assert.DoesNotContain("MESSAGE Tip:", Screen);
        }

        [Fact]
        public void EditClassIsFilledInAndSaveRenamesItsHomeworkAndExamsAndMovesReminders()
        {
            AddMathAndBiology();
            DateTime mon = Next(DayOfWeek.Monday);
            AddHomework("Essay", 0, mon);
            // Exams need the full version.
            BuyFullVersion();
            AddExam("Midterm", 0, mon.AddDays(2));
            Fire(ExamReminder(ViewModel.AllExamItems.Single()).Name);

            // The edit page comes filled in from the stored class: title, ticked days, times and
            // room.
            Assert.Contains("textBoxTitle: [math]\n[x] Monday (checkBoxMon)\ntimePickerMonStart: 9:00 AM\ntimePickerMonEnd: 9:50 AM\ntextBoxMon: [A101]",
                Do("select listBoxClasses 0", "tap edit"));
            // Clearing the title and saving is refused with the same message as on the add page.
            Assert.Contains("MESSAGE Error!: You must enter a class title!", Do("type textBoxTitle", "tap save"));
            Do("type textBoxTitle Algebra", "time timePickerMonStart 10:00 AM", "tap save");

            // After saving, the edit page returns to the class view, still at position 0.
            Assert.Contains("== /ViewClass.xaml?selectedItem=0 ==\nalgebra\n", Screen);
            ToDoCategory a = ViewModel.CategoriesData[0];
            ToDoItem essay = ViewModel.AllToDoItems.Single();
            ExamItem exam = ViewModel.AllExamItems.Single();
            // The homework subtitle and the exam's Category and SubTitle take the new name.
            // Biology is left as it was.
            Assert.Equal(new[] { "algebra", "ALGEBRA", "10:00 AM", "biology", "algebra", "algebra - due " + Short(mon), "algebra", "algebra - on " + Short(exam.Date) },
                new[] { a.Name, a.NameCapital, a.Time11, ViewModel.CategoriesData[1].Name, essay.CategoryName, essay.SubTitleIncomplete, exam.Category, exam.SubTitle });
            // The day-of reminder under the old name is removed.
            Assert.Null(Homework("P", "math", mon));
            Assert.Null(ExamReminder(exam)); // it had fired
            // The new day-of reminder comes an hour before the new 10:00 AM Monday start, so 9:00
            // on the due day.
            Assert.Equal(mon.AddHours(9), Homework("P", "algebra", mon).BeginTime);
            Assert.Contains("Essay / algebra - due " + Short(mon), Restart());
        }

        [Fact]
        public void EditClassKeepsTheOtherClassesDayOfRemindersAndItsExamReminderFindable()
        {
            AddMathAndBiology();
            BuyFullVersion();
            DateTime tue = Next(DayOfWeek.Tuesday);
            AddHomework("Lab", 1, tue);
            AddExam("Midterm", 0, tue.AddDays(1));

            Do("select listBoxClasses 0", "tap edit", "type textBoxTitle Algebra", "tap save", "back");
            // Renaming Math must not touch Biology's reminders.
            Assert.NotNull(Homework("P", "biology", tue));
            Assert.NotNull(ExamReminder(ViewModel.AllExamItems.Single()));
            // The exam view finds the reminder under the renamed class, so it does not print "no
            // reminder".
            Assert.DoesNotContain("no reminder", Do("select longListSelectorExams 0"));
        }

        [Fact]
        public void DeleteClassAsksThenRemovesItsHomeworkExamsAndReminders()
        {
            AddMathAndBiology();
            BuyFullVersion();
            DateTime tue = Next(DayOfWeek.Tuesday);
            AddHomework("Essay", 0, tue.AddDays(6));
            AddHomework("Lab", 1, tue);
            AddExam("Quiz", 1, tue);
            // These are Biology's day-of, day-before and exam reminders. All must exist before the
            // delete.
            Reminder[] bio = { Homework("P", "biology", tue), Homework("PD", "biology", tue), ExamReminder(ViewModel.AllExamItems.Single()) };
            Assert.DoesNotContain(null, bio);

            // With the confirmation answered Cancel, nothing is removed: 2 classes, 2 homework
            // items and 1 exam remain, and the reminders stay.
            Assert.Contains("MESSAGE Delete Class?:", Do("select listBoxClasses 1", "answer cancel", "tap delete"));
            Assert.Equal(new[] { 2, 2, 1 }, new[] { ViewModel.CategoriesData.Count, ViewModel.AllToDoItems.Count, ViewModel.AllExamItems.Count });
            Assert.All(bio, r => Assert.NotNull(Reminder(r.Name)));

            // The delete is confirmed this time, and the app returns to the main page.
            Assert.Contains("== /MainPage.xaml ==", Do("tap delete"));
            Assert.DoesNotContain("biology", Screen);
            Assert.Equal("Essay", ViewModel.AllToDoItems.Single().ItemName);
            Assert.Empty(ViewModel.AllExamItems);
            Assert.All(bio, r => Assert.Null(Reminder(r.Name)));
            // Math's homework keeps its reminder.
            Assert.NotNull(Homework("P", "math", tue.AddDays(6)));
            Assert.DoesNotContain("biology", Restart());
        }

        [Fact]
        public void DayBeforeRemindersFollowTheLatestClassEndAsClassesAreAddedAndDeleted()
        {
            DateTime tue = Next(DayOfWeek.Tuesday), monday = tue.AddDays(-1);
            AddClass("Math", "tap checkBoxMon", "time timePickerMonStart 9:00 AM");
            AddHomework("Essay", 0, tue);
            // Math ends at 9:50 on Monday, and the day-before reminder comes 10 minutes after the
            // latest class end, so 10:00.
            Assert.Equal(monday.AddHours(10), Homework("PD", "math", tue).BeginTime); // 10 minutes after Math ends

            AddClass("Biology", "tap checkBoxMon", "time timePickerMonStart 3:00 PM");
            // Biology's 3:00 PM class ends at 3:50, which is later than Math, so the reminder
            // moves to 4:00 PM.
            Assert.Equal(monday.AddHours(16), Homework("PD", "math", tue).BeginTime); // after Biology, which ends later

            Do("select listBoxClasses 1", "tap delete");
            // Deleting Biology recomputes the reminder back from Math's end.
            Assert.Equal(monday.AddHours(10), Homework("PD", "math", tue).BeginTime); // Biology is gone
        }

        [Fact]
        public void AfterDeletingAMiddleClassEditChangesTheClassViewedAndKeepsItsHomework()
        {
            DateTime wed = Next(DayOfWeek.Wednesday);
            DeleteTheMiddleClassAndAddOne(wed, false);

            // Position 1 is now Chem, so edit must open Chem and not the deleted Bio.
            Assert.Contains("textBoxTitle: [chem]", Do("select listBoxClasses 1", "tap edit"));
            Do("type textBoxTitle Chemistry", "tap save");
            Assert.Contains("0. art\n  1. chemistry\n  2. drama\n", Restart());
            Assert.Contains(ClassPage("chemistry", wed, "ChemHW"), Do("select listBoxClasses 1"));
        }

        [Fact]
        public void AClassAddedAfterDeletingAMiddleOneShowsOnlyItsOwnHomework()
        {
            DateTime wed = Next(DayOfWeek.Wednesday), thu = wed.AddDays(1);
            DeleteTheMiddleClassAndAddOne(wed, true);

            // Drama is at position 2. Its homework is added from its own class page, so no class
            // picker is used.
            Do("select listBoxClasses 2", "tap add", "type newTaskNameTextBox DramaHW", "date datePickerDueDate " + Date(thu), "tap save");
            Assert.Contains(ClassPage("drama", thu, "DramaHW"), Screen);
            // Chem's page must still show only ChemHW, not Drama's new item.
            Assert.Contains(ClassPage("chem", wed, "ChemHW"), Do("back", "select listBoxClasses 1"));

            Do("back");
            AddClass("Eve"); // the next free Index, not the one Drama took
            Restart();
            // After a reload, Drama still shows only its own homework.
            Assert.Contains(ClassPage("drama", thu, "DramaHW"), Do("select listBoxClasses 2"));
        }

        [Fact]
        public void AClassAddedAfterDeletingTheFirstTakesSlotZeroAndShowsOnlyItsOwnHomework()
        {
            DateTime wed = Next(DayOfWeek.Wednesday), thu = wed.AddDays(1);
            AddClass("Alpha");
            AddClass("Beta");
            AddHomework("BetaHW", 1, wed);
            Do("select listBoxClasses 0", "tap delete");
            AddClass("Gamma");
            AddHomework("GammaHW", 1, thu);

            // Gamma took Index "", which Alpha freed. Beta kept "a", although Beta is listed
            // first.
            Assert.Equal(new[] { "a", "" }, ViewModel.CategoriesData.Select(c => c.Index));
            Assert.Contains(ClassPage("gamma", thu, "GammaHW"), Do("select listBoxClasses 1"));
            Assert.Contains("textBoxTitle: [gamma]", Do("tap edit"));
            // Two backs leave the edit page and the class page before Beta is opened.
            Assert.Contains(ClassPage("beta", wed, "BetaHW"), Do("back", "back", "select listBoxClasses 0"));
        }

        [Fact]
        public void AddNotesIsOfferedOnTrialAndOnTheFullVersionSavesWhatTheClassPageShows()
        {
            AddMathAndBiology();
            // On the trial, "add notes" shows this message. Answered Cancel, the class page stays
            // open.
            Assert.Contains("MESSAGE Trial Version: Adding notes is only available in the full version.", Do("select listBoxClasses 1", "answer cancel", "tap add notes"));
            // Without the Cancel answer, the same button leads to the store.
            Assert.Contains("STORE:", Do("tap add notes"));
            // Coming back from the store without buying shows the trial message again.
            Assert.Contains("MESSAGE Trial Version", Do("back", "answer cancel", "tap add notes")); // nothing was bought

            BuyFullVersion();
            Do("tap add notes", "type textBoxNotes Office hours Tuesday 3 PM", "type textBoxWebsite1 bio.example.edu",
                "type textBoxWebsite3 https://lab.example.edu", "type textBoxEmail2 prof@example.edu", "tap save");

            ToDoCategory b = ViewModel.CategoriesData[1];
            Assert.Equal(new[] { "Office hours Tuesday 3 PM", "http://bio.example.edu", "", "https://lab.example.edu", "", "prof@example.edu", "", "" },
                new[] { b.Notes, b.Website1, b.Website2, b.Website3, b.Email1, b.Email2, b.Email3, ViewModel.CategoriesData[0].Notes });
            // List numbers are matched with \d+ because only the order matters. Link targets gain
            // a trailing slash.
            Assert.Matches(@"biology\nlistBoxInfo:\n  \d+\. Office hours Tuesday 3 PM\n  \d+\. <link http://bio\.example\.edu -> http://bio\.example\.edu/>\n"
                + @"  \d+\. <link https://lab\.example\.edu -> https://lab\.example\.edu/>\n  \d+\. prof@example\.edu\nlistBoxHomework:", Screen);
            // Tapping a link opens the browser at the stored address.
            Assert.Contains("BROWSER: http://bio.example.edu", Do("tap http://bio.example.edu"));
        }
    }
}
