/*
 * Edits one class held in App.ViewModel.CategoriesData: its title, the weekdays it meets, and a
 * room plus a start and end time for each chosen day. OnNavigatedTo finds the class from the
 * "selectedItem" query value, binds it as DataContext, fills the fourteen time pickers once and
 * ticks the stored days. While the user edits, the check-box handlers show or hide each day's
 * panel, and the room-box and time-picker handlers spread a first entry to the other days while
 * those still hold blank or default values. appBarSave_Click rebuilds every per-day field from the
 * controls, renames the class on its to-do and exam items, redoes their reminders, saves and goes
 * back.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using LocalDatabaseSample.Model;
using System.Windows.Navigation;

namespace sdkLocalDatabaseCS
{
    public partial class EditClass : PhoneApplicationPage
    {
        /// <summary>
        /// Stays true until the first navigation that carries a "selectedItem" value. It limits
        /// filling the time pickers from stored data to that first visit, so a later OnNavigatedTo,
        /// such as on coming back to this page from another one, does not overwrite times the user
        /// has picked since.
        /// </summary>
        bool NotLoaded = true;
        /// <summary>
        /// Position of the edited class in App.ViewModel.CategoriesData. OnNavigatedTo sets it, and
        /// every later read or write of the class goes through it; if no "selectedItem" value ever
        /// arrives it stays at 0, the first class in the list.
        /// </summary>
        int indexCategory;

        /// <summary>
        /// InitializeComponent builds the controls declared in the XAML; every handler below
        /// reaches them by their names.
        /// </summary>
        public EditClass()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Receives the raw query value, which is used only inside the branch where TryGetValue
            // succeeded.
            string selectedIndex = "";
            // The lookup and the one-time picker fill run only when the page was opened with a
            // "selectedItem" query value; without one, indexCategory keeps whatever value it
            // already had.
            if (NavigationContext.QueryString.TryGetValue("selectedItem", out selectedIndex))
            {
                // Classes are matched by the length of their Index string, not by a list position:
                // "selectedItem" = "3" picks the first class whose Index has three characters,
                // such as "aaa", and IndexOf then turns that object into its position. int.Parse
                // throws on a non-numeric value, and First throws InvalidOperationException when
                // no class has an Index of that length.
                indexCategory = App.ViewModel.CategoriesData.IndexOf(App.ViewModel.CategoriesData.First(c => c.Index.Length == int.Parse(selectedIndex)));
                // Binding the class object as DataContext lets the page's XAML bindings read the
                // class's properties.
                DataContext = App.ViewModel.CategoriesData[indexCategory];
                // Each stored time is a picker ValueString written by appBarSave_Click, and an
                // empty string means the day was not chosen. In that case the picker gets a
                // default instead: 08:00 for starts and 08:50 for ends, one 50-minute slot.
                // DateTime.Parse places these times on today's date.
                if (NotLoaded)
                {
                    // Monday's start comes from Time11 when it is non-empty, otherwise 08:00. The
                    // same pattern follows for Tuesday (Time21) through Sunday (Time71), the first
                    // digit being the day, 1 = Monday.
                    if (!App.ViewModel.CategoriesData[indexCategory].Time11.Equals(""))
                        timePickerMonStart.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time11);
                    else
                        timePickerMonStart.Value = System.DateTime.Parse("08:00");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time21.Equals(""))
                        timePickerTueStart.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time21);
                    else
                        timePickerTueStart.Value = System.DateTime.Parse("08:00");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time31.Equals(""))
                        timePickerWedStart.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time31);
                    else
                        timePickerWedStart.Value = System.DateTime.Parse("08:00");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time41.Equals(""))
                        timePickerThuStart.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time41);
                    else
                        timePickerThuStart.Value = System.DateTime.Parse("08:00");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time51.Equals(""))
                        timePickerFriStart.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time51);
                    else
                        timePickerFriStart.Value = System.DateTime.Parse("08:00");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time61.Equals(""))
                        timePickerSatStart.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time61);
                    else
                        timePickerSatStart.Value = System.DateTime.Parse("08:00");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time71.Equals(""))
                        timePickerSunStart.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time71);
                    else
                        timePickerSunStart.Value = System.DateTime.Parse("08:00");
                    // End times use the keys Time12 to Time72, the second digit 2 marking the end.
                    // A missing end defaults to 08:50, which the start-picker handlers further
                    // down test for as the displayed text "8:50 AM".
                    if (!App.ViewModel.CategoriesData[indexCategory].Time12.Equals(""))
                        timePickerMonEnd.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time12);
                    else
                        timePickerMonEnd.Value = System.DateTime.Parse("08:50");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time22.Equals(""))
                        timePickerTueEnd.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time22);
                    else
                        timePickerTueEnd.Value = System.DateTime.Parse("08:50");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time32.Equals(""))
                        timePickerWedEnd.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time32);
                    else
                        timePickerWedEnd.Value = System.DateTime.Parse("08:50");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time42.Equals(""))
                        timePickerThuEnd.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time42);
                    else
                        timePickerThuEnd.Value = System.DateTime.Parse("08:50");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time52.Equals(""))
                        timePickerFriEnd.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time52);
                    else
                        timePickerFriEnd.Value = System.DateTime.Parse("08:50");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time62.Equals(""))
                        timePickerSatEnd.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time62);
                    else
                        timePickerSatEnd.Value = System.DateTime.Parse("08:50");
                    if (!App.ViewModel.CategoriesData[indexCategory].Time72.Equals(""))
                        timePickerSunEnd.Value = System.DateTime.Parse(App.ViewModel.CategoriesData[indexCategory].Time72);
                    else
                        timePickerSunEnd.Value = System.DateTime.Parse("08:50");
                }
                // Cleared after the fill, so any later navigation to this page skips it and leaves
                // the pickers as they are.
                NotLoaded = false;
            }

            // This part runs on every navigation, with or without a query value. DayList holds day
            // names joined by ", " as built in appBarSave_Click, and Contains is a substring test,
            // so "Monday, Friday" ticks Monday and Friday. It only ever ticks boxes and shows
            // panels; days absent from DayList stay as the XAML or the user left them.
            if (App.ViewModel.CategoriesData[indexCategory].DayList.Contains("Monday"))
            {
                // The panel is made visible here as well as ticking the box, because setting
                // IsChecked in code does not raise the Click event whose handler would normally
                // show the panel.
                checkBoxMon.IsChecked = true;
                stackPanelMon.Visibility = Visibility.Visible;
            }
            if (App.ViewModel.CategoriesData[indexCategory].DayList.Contains("Tuesday"))
            {
                checkBoxTue.IsChecked = true;
                stackPanelTue.Visibility = Visibility.Visible;
            }
            if (App.ViewModel.CategoriesData[indexCategory].DayList.Contains("Wednesday"))
            {
                checkBoxWed.IsChecked = true;
                stackPanelWed.Visibility = Visibility.Visible;
            }
            if (App.ViewModel.CategoriesData[indexCategory].DayList.Contains("Thursday"))
            {
                checkBoxThu.IsChecked = true;
                stackPanelThu.Visibility = Visibility.Visible;
            }
            if (App.ViewModel.CategoriesData[indexCategory].DayList.Contains("Friday"))
            {
                checkBoxFri.IsChecked = true;
                stackPanelFri.Visibility = Visibility.Visible;
            }
            if (App.ViewModel.CategoriesData[indexCategory].DayList.Contains("Saturday"))
            {
                checkBoxSat.IsChecked = true;
                stackPanelSat.Visibility = Visibility.Visible;
            }
            if (App.ViewModel.CategoriesData[indexCategory].DayList.Contains("Sunday"))
            {
                checkBoxSun.IsChecked = true;
                stackPanelSun.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Click handler of appBarSave. It gathers every per-day value from the controls into
        /// locals first; then, only if the title box is non-empty, writes them into the class,
        /// renames and re-reminds linked to-do and exam items, saves, and navigates back. An empty
        /// title shows an error and changes nothing.
        /// </summary>
        private void appBarSave_Click(object sender, EventArgs e)
        {
            // Comma-separated list of the ticked day names in Monday-to-Sunday order; it becomes
            // DayList, which OnNavigatedTo reads back with Contains.
            string days = "";

            // One slot per weekday, 1 = Monday to 7 = Sunday. A day whose box is unticked keeps
            // the empty string in all five of its fields (day, range, room, start, end), which
            // OnNavigatedTo reads as not chosen.
            string day1 = "";
            string day2 = "";
            string day3 = "";
            string day4 = "";
            string day5 = "";
            string day6 = "";
            string day7 = "";

            // Display form of each day's slot: the start and end ValueStrings joined by " to ",
            // for example "9:00 AM to 9:50 AM".
            string time1 = "";
            string time2 = "";
            string time3 = "";
            string time4 = "";
            string time5 = "";
            string time6 = "";
            string time7 = "";

            // Room text per day, taken as typed from the day's text box.
            string room1 = "";
            string room2 = "";
            string room3 = "";
            string room4 = "";
            string room5 = "";
            string room6 = "";
            string room7 = "";

            // Start time alone per day, parsed back into the start picker by OnNavigatedTo on a
            // later visit.
            string time11 = "";
            string time21 = "";
            string time31 = "";
            string time41 = "";
            string time51 = "";
            string time61 = "";
            string time71 = "";

            // End time alone per day, parsed back into the end picker the same way.
            string time12 = "";
            string time22 = "";
            string time32 = "";
            string time42 = "";
            string time52 = "";
            string time62 = "";
            string time72 = "";

            // Rebuilds the class's Index as a run of "a" characters the same length as the current
            // one, for example "aaa" for a length of 3, so the length that OnNavigatedTo matches
            // on survives the save unchanged.
            string indexAdd = "";
            for (int i = 0; i < App.ViewModel.CategoriesData[indexCategory].Index.Length; i++)
            {
                indexAdd = indexAdd+"a";
            }

            // The (bool) cast unwraps the nullable IsChecked, which holds for a two-state check
            // box; a null value would throw. Monday comes first, so it never needs a separator
            // before it.
            if ((bool)checkBoxMon.IsChecked)
            {
                days += "Monday";

                day1 = "Monday";
                time1 = timePickerMonStart.ValueString + " to " + timePickerMonEnd.ValueString;
                room1 = textBoxMon.Text;
                time11 = timePickerMonStart.ValueString;
                time12 = timePickerMonEnd.ValueString;
            }
            if ((bool)checkBoxTue.IsChecked)
            {
                // A separator is added only when an earlier day is already in the list, giving
                // "Monday, Tuesday" and never a leading ", ".
                if (!days.Equals(""))
                    days += ", ";
                days += "Tuesday";

                day2 = "Tuesday";
                time2 = timePickerTueStart.ValueString + " to " + timePickerTueEnd.ValueString;
                room2 = textBoxTue.Text;
                time21 = timePickerTueStart.ValueString;
                time22 = timePickerTueEnd.ValueString;
            }
            // Wednesday follows the same pattern; with only Monday and Wednesday ticked, days
            // becomes "Monday, Wednesday" while the Tuesday fields stay empty.
            if ((bool)checkBoxWed.IsChecked)
            {
                if (!days.Equals(""))
                    days += ", ";
                days += "Wednesday";

                day3 = "Wednesday";
                time3 = timePickerWedStart.ValueString + " to " + timePickerWedEnd.ValueString;
                room3 = textBoxWed.Text;
                time31 = timePickerWedStart.ValueString;
                time32 = timePickerWedEnd.ValueString;
            }
            // Thursday, same pattern as the days above.
            if ((bool)checkBoxThu.IsChecked)
            {
                if (!days.Equals(""))
                    days += ", ";
                days += "Thursday";

                day4 = "Thursday";
                time4 = timePickerThuStart.ValueString + " to " + timePickerThuEnd.ValueString;
                room4 = textBoxThu.Text;
                time41 = timePickerThuStart.ValueString;
                time42 = timePickerThuEnd.ValueString;
            }
            // Friday, same pattern.
            if ((bool)checkBoxFri.IsChecked)
            {
                if (!days.Equals(""))
                    days += ", ";
                days += "Friday";

                day5 = "Friday";
                time5 = timePickerFriStart.ValueString + " to " + timePickerFriEnd.ValueString;
                room5 = textBoxFri.Text;
                time51 = timePickerFriStart.ValueString;
                time52 = timePickerFriEnd.ValueString;
            }
            // Saturday, same pattern.
            if ((bool)checkBoxSat.IsChecked)
            {
                if (!days.Equals(""))
                    days += ", ";
                days += "Saturday";

                day6 = "Saturday";
                time6 = timePickerSatStart.ValueString + " to " + timePickerSatEnd.ValueString;
                room6 = textBoxSat.Text;
                time61 = timePickerSatStart.ValueString;
                time62 = timePickerSatEnd.ValueString;
            }
            // Sunday, the last day, so it is always at the end of the list when ticked.
            if ((bool)checkBoxSun.IsChecked)
            {
                if (!days.Equals(""))
                    days += ", ";
                days += "Sunday";

                day7 = "Sunday";
                time7 = timePickerSunStart.ValueString + " to " + timePickerSunEnd.ValueString;
                room7 = textBoxSun.Text;
                time71 = timePickerSunStart.ValueString;
                time72 = timePickerSunEnd.ValueString;
            }

            // The title check gates every write: with an empty box nothing below is changed,
            // stored or rescheduled.
            if (textBoxTitle.Text.Length > 0)
            {
                // One ReminderCreator serves the delete, exam and re-set passes that follow.
                ReminderCreator reminderCreator = new ReminderCreator();

                // First pass, before the class is renamed. For each incomplete to-do item, the
                // day-of reminder is removed when the task belongs to this class, compared on the
                // name still stored, and the day-before reminder is removed for every incomplete
                // task whatever its class. Completed items are skipped.
                for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                {
                    if (!App.ViewModel.AllToDoItems[i].IsComplete)
                    {
                        ToDoItem task = App.ViewModel.AllToDoItems[i];
                        // SettingsItems[0] is read as the settings record; the two reminder flags
                        // are tested separately, so either kind, both or neither may be cleared.
                        if (App.ViewModel.SettingsItems[0].ReminderDayOf && task.CategoryName.Equals(App.ViewModel.CategoriesData[indexCategory].Name))
                            reminderCreator.DeleteReminderReschedule(task);
                        if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
                            reminderCreator.DeleteReminderDayBeforeReschedule(task);
                    }
                }

                // Kept before the title is overwritten: the to-do and exam loops need the old name
                // to find the items that belong to this class.
                String currentName = App.ViewModel.CategoriesData[indexCategory].Name;

                // Every per-day field is assigned, including the empty ones, so a day unticked in
                // this edit loses its old day name, room and times.
                App.ViewModel.CategoriesData[indexCategory].Day1 = day1;
                App.ViewModel.CategoriesData[indexCategory].Day2 = day2;
                App.ViewModel.CategoriesData[indexCategory].Day3 = day3;
                App.ViewModel.CategoriesData[indexCategory].Day4 = day4;
                App.ViewModel.CategoriesData[indexCategory].Day5 = day5;
                App.ViewModel.CategoriesData[indexCategory].Day6 = day6;
                App.ViewModel.CategoriesData[indexCategory].Day7 = day7;
                App.ViewModel.CategoriesData[indexCategory].DayList = days;
                App.ViewModel.CategoriesData[indexCategory].Index = indexAdd;
                // Name is stored lowercased and NameCapital uppercased. Items refer to the class
                // by the lowercase form, which is why every later comparison uses
                // textBoxTitle.Text.ToLower().
                App.ViewModel.CategoriesData[indexCategory].Name = textBoxTitle.Text.ToLower();
                App.ViewModel.CategoriesData[indexCategory].NameCapital = textBoxTitle.Text.ToUpper();
                App.ViewModel.CategoriesData[indexCategory].Room1 = room1;
                App.ViewModel.CategoriesData[indexCategory].Room2 = room2;
                App.ViewModel.CategoriesData[indexCategory].Room3 = room3;
                App.ViewModel.CategoriesData[indexCategory].Room4 = room4;
                App.ViewModel.CategoriesData[indexCategory].Room5 = room5;
                App.ViewModel.CategoriesData[indexCategory].Room6 = room6;
                App.ViewModel.CategoriesData[indexCategory].Room7 = room7;
                App.ViewModel.CategoriesData[indexCategory].Time1 =time1;
                App.ViewModel.CategoriesData[indexCategory].Time2 = time2;
                App.ViewModel.CategoriesData[indexCategory].Time3 = time3;
                App.ViewModel.CategoriesData[indexCategory].Time4 = time4;
                App.ViewModel.CategoriesData[indexCategory].Time5 = time5;
                App.ViewModel.CategoriesData[indexCategory].Time6 = time6;
                App.ViewModel.CategoriesData[indexCategory].Time7 = time7;
                App.ViewModel.CategoriesData[indexCategory].Time11 =time11;
                App.ViewModel.CategoriesData[indexCategory].Time21 = time21;
                App.ViewModel.CategoriesData[indexCategory].Time31 = time31;
                App.ViewModel.CategoriesData[indexCategory].Time41 = time41;
                App.ViewModel.CategoriesData[indexCategory].Time51 = time51;
                App.ViewModel.CategoriesData[indexCategory].Time61 = time61;
                App.ViewModel.CategoriesData[indexCategory].Time71 = time71;
                App.ViewModel.CategoriesData[indexCategory].Time12 =time12;
                App.ViewModel.CategoriesData[indexCategory].Time22 = time22;
                App.ViewModel.CategoriesData[indexCategory].Time32 = time32;
                App.ViewModel.CategoriesData[indexCategory].Time42 = time42;
                App.ViewModel.CategoriesData[indexCategory].Time52 = time52;
                App.ViewModel.CategoriesData[indexCategory].Time62 = time62;
                App.ViewModel.CategoriesData[indexCategory].Time72 = time72;

                // Second pass over all to-do items. For incomplete ones the same reminder
                // deletions as in the first pass run again, matched on the old name; then every
                // item of this class, complete or not, is moved to the new name.
                for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                {
                    if (!App.ViewModel.AllToDoItems[i].IsComplete)
                    {
                        ToDoItem task = App.ViewModel.AllToDoItems[i];
                        if (App.ViewModel.SettingsItems[0].ReminderDayOf && App.ViewModel.AllToDoItems[i].CategoryName.Equals(currentName))
                            reminderCreator.DeleteReminderReschedule(task);
                        if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
                            reminderCreator.DeleteReminderDayBeforeReschedule(task);
                    }
                    // Matching is an exact, case-sensitive string comparison with the old
                    // lowercase name.
                    if (App.ViewModel.AllToDoItems[i].CategoryName.Equals(currentName))
                    {
                        App.ViewModel.AllToDoItems[i].CategoryName = textBoxTitle.Text.ToLower();
                        // Which subtitle is rewritten depends on SubTitleComplete: when it is
                        // empty, SubTitleIncomplete gets the new text, built as the lowercase
                        // title, " - due " and the due date's short form; otherwise
                        // SubTitleComplete is replaced with that text. ToShortDateString follows
                        // the current culture.
                        if (App.ViewModel.AllToDoItems[i].SubTitleComplete.Equals(""))
                            App.ViewModel.AllToDoItems[i].SubTitleIncomplete = textBoxTitle.Text.ToLower() + " - due " + App.ViewModel.AllToDoItems[i].DueDate.ToShortDateString();
                        else
                            App.ViewModel.AllToDoItems[i].SubTitleComplete = textBoxTitle.Text.ToLower() + " - due " + App.ViewModel.AllToDoItems[i].DueDate.ToShortDateString();
                    }
                }

                // Exams link to their class through Category, which holds the lowercase name; each
                // exam under the old name is moved to the new one together with its reminder.
                for (int i = 0; i < App.ViewModel.AllExamItems.Count; i++)
                {
                    if (App.ViewModel.AllExamItems[i].Category.Equals(currentName))
                    {
                        // The exam's reminder is named after its class, so it moves to the new name, unless it has fired.
                        DateTime? examReminder = reminderCreator.IsReminderSet(App.ViewModel.AllExamItems[i]) ? reminderCreator.GetExamReminderTime(App.ViewModel.AllExamItems[i]) : (DateTime?)null;
                        // Only an exam whose reminder was found set has one to remove;
                        // examReminder is null otherwise and the exam is just renamed.
                        if (examReminder.HasValue)
                            reminderCreator.DeleteExamReminder(App.ViewModel.AllExamItems[i]);
                        // Category and SubTitle change after the old reminder is deleted and
                        // before a new one is set, so the deletion sees the old values and
                        // SetExamReminder the new ones.
                        App.ViewModel.AllExamItems[i].Category = textBoxTitle.Text.ToLower();
                        // The exam subtitle reads "<lowercase title> - on <short date>", again in
                        // the current culture's short date form.
                        App.ViewModel.AllExamItems[i].SubTitle = textBoxTitle.Text.ToLower() + " - on " + App.ViewModel.AllExamItems[i].Date.ToShortDateString();
                        // A reminder whose time has already passed is not re-created, so such an
                        // exam ends up with no reminder.
                        if (examReminder.HasValue && examReminder.Value > DateTime.Now)
                            reminderCreator.SetExamReminder(examReminder.Value, App.ViewModel.AllExamItems[i]);
                    }
                }

                // Writes the class, to-do and exam changes made above to the database in one call;
                // the reminder pass below runs afterwards on the renamed data.
                App.ViewModel.SaveChangesToDB();

                // Position of a task's class in CategoriesData, handed to the ReminderCreator set
                // methods. It is not reset per task, so a task whose class name matches no entry
                // gets the position found for the previous task, or 0 if none was found yet.
                int index = 0;

                // Third pass: re-creates reminders for every incomplete task now that names and
                // times are final.
                for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                {
                    if (!App.ViewModel.AllToDoItems[i].IsComplete)
                    {
                        ToDoItem item = App.ViewModel.AllToDoItems[i];
                        // Linear search by name; assigning Count to j ends the loop at the first
                        // match, so duplicate names resolve to the earliest class.
                        for (int j = 0; j < App.ViewModel.CategoriesData.Count; j++)
                        {
                            if (item.CategoryName.Equals(App.ViewModel.CategoriesData[j].Name))
                            {
                                index = j;
                                j = App.ViewModel.CategoriesData.Count;
                            }
                        }
                        // Day-before reminders are re-set for all incomplete tasks, mirroring the
                        // first pass, which cleared them for all tasks.
                        if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
                            reminderCreator.SetReminderDayBefore(item, index);
                        // Day-of reminders are re-set only for tasks of this class, compared with
                        // the new lowercase title, mirroring the class-only deletion before the
                        // rename.
                        if (App.ViewModel.SettingsItems[0].ReminderDayOf && App.ViewModel.AllToDoItems[i].CategoryName.Equals(textBoxTitle.Text.ToLower()))
                            reminderCreator.SetReminderDayOf(item, index);
                    }
                }

                // Goes back only when there is a page to return to; otherwise the page stays open
                // after saving.
                if (NavigationService.CanGoBack)
                {
                    NavigationService.GoBack();
                }
            }
            else
            {
                // Shown when the title box is empty; nothing has been changed at this point, so
                // the user can enter a title and save again.
                MessageBox.Show("You must enter a class title!", "Error!", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Enter moves focus from the title box to the page itself, ending text entry there.
        /// </summary>
        private void textBoxTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Puts the cursor in the title box when it loads empty, so a class without a title starts
        /// with typing; a box that already holds a title is left unfocused.
        /// </summary>
        private void textBoxTitle_Loaded(object sender, RoutedEventArgs e)
        {
            if (textBoxTitle.Text == "")
            {
                textBoxTitle.Focus();
            }
        }

        /// <summary>
        /// Shows Monday's panel with a slide-in when ticked and collapses it when unticked.
        /// Collapsing only hides the controls: their values stay, and appBarSave_Click ignores them
        /// because it reads the check box before any of Monday's fields.
        /// </summary>
        private void checkBoxMon_Click(object sender, RoutedEventArgs e)
        {
           if (!(bool)checkBoxMon.IsChecked)
            {
                stackPanelMon.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelMon.Visibility = Visibility.Visible;
                // SlideTransition from the phone toolkit builds the slide-and-fade animation for
                // the panel; the Completed handler stops it once it has played through.
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideRightFadeIn
                };
                var transition = slide.GetTransition(stackPanelMon);
                transition.Completed += (s, e2) => transition.Stop();
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-or-hide behaviour for Tuesday's panel, with the same slide-in when ticked.
        /// </summary>
        private void checkBoxTue_Click(object sender, RoutedEventArgs e)
        {
            if (!(bool)checkBoxTue.IsChecked)
            {
                stackPanelTue.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelTue.Visibility = Visibility.Visible;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideRightFadeIn
                };
                var transition = slide.GetTransition(stackPanelTue);
                transition.Completed += (s, e2) => transition.Stop();
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-or-hide behaviour for Wednesday's panel.
        /// </summary>
        private void checkBoxWed_Click(object sender, RoutedEventArgs e)
        {
            if (!(bool)checkBoxWed.IsChecked)
            {
                stackPanelWed.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelWed.Visibility = Visibility.Visible;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideRightFadeIn
                };
                var transition = slide.GetTransition(stackPanelWed);
                transition.Completed += (s, e2) => transition.Stop();
                transition.Begin();
            }
        }
        /// <summary>
        /// Same show-or-hide behaviour for Thursday's panel.
        /// </summary>
        private void checkBoxThu_Click(object sender, RoutedEventArgs e)
        {
            if (!(bool)checkBoxThu.IsChecked)
            {
                stackPanelThu.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelThu.Visibility = Visibility.Visible;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideRightFadeIn
                };
                var transition = slide.GetTransition(stackPanelThu);
                transition.Completed += (s, e2) => transition.Stop();
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-or-hide behaviour for Friday's panel.
        /// </summary>
        private void checkBoxFri_Click(object sender, RoutedEventArgs e)
        {
            if (!(bool)checkBoxFri.IsChecked)
            {
                stackPanelFri.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelFri.Visibility = Visibility.Visible;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideRightFadeIn
                };
                var transition = slide.GetTransition(stackPanelFri);
                transition.Completed += (s, e2) => transition.Stop();
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-or-hide behaviour for Saturday's panel.
        /// </summary>
        private void checkBoxSat_Click(object sender, RoutedEventArgs e)
        {
            if (!(bool)checkBoxSat.IsChecked)
            {
                stackPanelSat.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelSat.Visibility = Visibility.Visible;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideRightFadeIn
                };
                var transition = slide.GetTransition(stackPanelSat);
                transition.Completed += (s, e2) => transition.Stop();
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-or-hide behaviour for Sunday's panel.
        /// </summary>
        private void checkBoxSun_Click(object sender, RoutedEventArgs e)
        {
            if (!(bool)checkBoxSun.IsChecked)
            {
                stackPanelSun.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelSun.Visibility = Visibility.Visible;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideRightFadeIn
                };
                var transition = slide.GetTransition(stackPanelSun);
                transition.Completed += (s, e2) => transition.Stop();
                transition.Begin();
            }
        }

        /// <summary>
        /// Copies Monday's room to every other day, but only when Monday's box is the only one with
        /// text: typing "B12" into Monday with the other six empty gives all seven days "B12". Once
        /// any other box holds text nothing is copied, so distinct rooms entered later are kept.
        /// Boxes of unticked days are filled too but are not read at save time.
        /// </summary>
        private void textBoxMon_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") &&textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxMon.Text;
                textBoxWed.Text = textBoxMon.Text;
                textBoxThu.Text = textBoxMon.Text;
                textBoxFri.Text = textBoxMon.Text;
                textBoxSat.Text = textBoxMon.Text;
                textBoxSun.Text = textBoxMon.Text;
            }
        }

        /// <summary>
        /// Same rule from Tuesday's box: it fills the other six only when it alone has text.
        /// </summary>
        private void textBoxTue_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && !textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxMon.Text = textBoxTue.Text;
                textBoxWed.Text = textBoxTue.Text;
                textBoxThu.Text = textBoxTue.Text;
                textBoxFri.Text = textBoxTue.Text;
                textBoxSat.Text = textBoxTue.Text;
                textBoxSun.Text = textBoxTue.Text;
            }
        }

        /// <summary>
        /// Same rule from Wednesday's box.
        /// </summary>
        private void textBoxWed_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && !textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxMon.Text = textBoxWed.Text;
                textBoxTue.Text = textBoxWed.Text;
                textBoxThu.Text = textBoxWed.Text;
                textBoxFri.Text = textBoxWed.Text;
                textBoxSat.Text = textBoxWed.Text;
                textBoxSun.Text = textBoxWed.Text;
            }
        }

        /// <summary>
        /// Same rule from Thursday's box; the assignment order differs but all six other boxes get
        /// the same text.
        /// </summary>
        private void textBoxThu_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && !textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxThu.Text;
                textBoxWed.Text = textBoxThu.Text;
                textBoxMon.Text = textBoxThu.Text;
                textBoxFri.Text = textBoxThu.Text;
                textBoxSat.Text = textBoxThu.Text;
                textBoxSun.Text = textBoxThu.Text;
            }
        }

        /// <summary>
        /// Same rule from Friday's box.
        /// </summary>
        private void textBoxFri_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && !textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxFri.Text;
                textBoxWed.Text = textBoxFri.Text;
                textBoxMon.Text = textBoxFri.Text;
                textBoxThu.Text = textBoxFri.Text;
                textBoxSat.Text = textBoxFri.Text;
                textBoxSun.Text = textBoxFri.Text;
            }
        }

        /// <summary>
        /// Same rule from Saturday's box.
        /// </summary>
        private void textBoxSat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && !textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxSat.Text;
                textBoxWed.Text = textBoxSat.Text;
                textBoxThu.Text = textBoxSat.Text;
                textBoxFri.Text = textBoxSat.Text;
                textBoxMon.Text = textBoxSat.Text;
                textBoxSun.Text = textBoxSat.Text;
            }
        }

        /// <summary>
        /// Same rule from Sunday's box.
        /// </summary>
        private void textBoxSun_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && !textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxSun.Text;
                textBoxWed.Text = textBoxSun.Text;
                textBoxThu.Text = textBoxSun.Text;
                textBoxFri.Text = textBoxSun.Text;
                textBoxSat.Text = textBoxSun.Text;
                textBoxMon.Text = textBoxSun.Text;
            }
        }

        /// <summary>
        /// Goes back without running any of the save steps in appBarSave_Click, so no class, item
        /// or reminder is touched.
        /// </summary>
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack();
        }

        /// <summary>
        /// Enter in Monday's room box moves focus to the page; the resulting focus loss runs
        /// textBoxMon_LostFocus, which may copy the room to the other days.
        /// </summary>
        private void textBoxMon_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Enter in Tuesday's room box ends entry the same way, triggering textBoxTue_LostFocus.
        /// </summary>
        private void textBoxTue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Enter in Wednesday's room box, same as above.
        /// </summary>
        private void textBoxWed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Enter in Thursday's room box, same as above.
        /// </summary>
        private void textBoxThu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Enter in Friday's room box, same as above.
        /// </summary>
        private void textBoxFri_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Enter in Saturday's room box, same as above.
        /// </summary>
        private void textBoxSat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Enter in Sunday's room box, same as above.
        /// </summary>
        private void textBoxSun_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// When Monday's start changes while Monday's end still shows the default "8:50 AM", sets
        /// Monday's end to the new start plus 50 minutes and copies the start to the six other
        /// start pickers. Example: start set to 10:00 gives a Monday end of 10:50 and all starts
        /// 10:00. Once Monday's end shows anything else, only Monday's start changes.
        /// </summary>
        private void timePickerMonStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            // The test is on display text, so it matches only when the picker formats the time
            // exactly as "8:50 AM"; under a format that renders it otherwise the branch never
            // runs.
            if (timePickerMonEnd.ValueString.Equals("8:50 AM"))
            {
                // Value.Value unwraps the nullable start; a start picker with no value would throw
                // here.
                timePickerMonEnd.Value = timePickerMonStart.Value.Value.AddMinutes(50);
                // Each assignment to another start picker can raise that picker's own ValueChanged
                // handler when the value differs, and that handler runs the same test against its
                // own end; so other days whose ends still show "8:50 AM" get their ends moved to
                // start plus 50 minutes as well.
                timePickerTueStart.Value = timePickerMonStart.Value.Value;
                timePickerWedStart.Value = timePickerMonStart.Value.Value;
                timePickerThuStart.Value = timePickerMonStart.Value.Value;
                timePickerFriStart.Value = timePickerMonStart.Value.Value;
                timePickerSatStart.Value = timePickerMonStart.Value.Value;
                timePickerSunStart.Value = timePickerMonStart.Value.Value;
            }
        }

        /// <summary>
        /// Tuesday's version: copies Tuesday's start to every day and moves Tuesday's end to start
        /// plus 50 minutes, while Tuesday's end still shows "8:50 AM".
        /// </summary>
        private void timePickerTueStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerTueEnd.Value = timePickerTueStart.Value.Value.AddMinutes(50);
                timePickerMonStart.Value = timePickerTueStart.Value.Value;
                timePickerWedStart.Value = timePickerTueStart.Value.Value;
                timePickerThuStart.Value = timePickerTueStart.Value.Value;
                timePickerFriStart.Value = timePickerTueStart.Value.Value;
                timePickerSatStart.Value = timePickerTueStart.Value.Value;
                timePickerSunStart.Value = timePickerTueStart.Value.Value;
            }
        }

        /// <summary>
        /// Wednesday's version of the same default-spreading rule.
        /// </summary>
        private void timePickerWedStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerWedEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerWedEnd.Value = timePickerWedStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerWedStart.Value.Value;
                timePickerMonStart.Value = timePickerWedStart.Value.Value;
                timePickerThuStart.Value = timePickerWedStart.Value.Value;
                timePickerFriStart.Value = timePickerWedStart.Value.Value;
                timePickerSatStart.Value = timePickerWedStart.Value.Value;
                timePickerSunStart.Value = timePickerWedStart.Value.Value;
            }
        }

        /// <summary>
        /// Thursday's version of the same rule.
        /// </summary>
        private void timePickerThuStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerThuEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerThuEnd.Value = timePickerThuStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerThuStart.Value.Value;
                timePickerWedStart.Value = timePickerThuStart.Value.Value;
                timePickerMonStart.Value = timePickerThuStart.Value.Value;
                timePickerFriStart.Value = timePickerThuStart.Value.Value;
                timePickerSatStart.Value = timePickerThuStart.Value.Value;
                timePickerSunStart.Value = timePickerThuStart.Value.Value;
            }
        }

        /// <summary>
        /// Friday's version of the same rule.
        /// </summary>
        private void timePickerFriStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerFriEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerFriEnd.Value = timePickerFriStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerFriStart.Value.Value;
                timePickerWedStart.Value = timePickerFriStart.Value.Value;
                timePickerThuStart.Value = timePickerFriStart.Value.Value;
                timePickerMonStart.Value = timePickerFriStart.Value.Value;
                timePickerSatStart.Value = timePickerFriStart.Value.Value;
                timePickerSunStart.Value = timePickerFriStart.Value.Value;
            }
        }

        /// <summary>
        /// Saturday's version of the same rule.
        /// </summary>
        private void timePickerSatStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerSatEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerSatEnd.Value = timePickerSatStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerSatStart.Value.Value;
                timePickerWedStart.Value = timePickerSatStart.Value.Value;
                timePickerThuStart.Value = timePickerSatStart.Value.Value;
                timePickerFriStart.Value = timePickerSatStart.Value.Value;
                timePickerMonStart.Value = timePickerSatStart.Value.Value;
                timePickerSunStart.Value = timePickerSatStart.Value.Value;
            }
        }

        /// <summary>
        /// Sunday's version of the same rule.
        /// </summary>
        private void timePickerSunStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerSunEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerSunEnd.Value = timePickerSunStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerSunStart.Value.Value;
                timePickerWedStart.Value = timePickerSunStart.Value.Value;
                timePickerThuStart.Value = timePickerSunStart.Value.Value;
                timePickerFriStart.Value = timePickerSunStart.Value.Value;
                timePickerSatStart.Value = timePickerSunStart.Value.Value;
                timePickerMonStart.Value = timePickerSunStart.Value.Value;
            }
        }

        /// <summary>
        /// When Monday's end changes and every other day still has Monday's start and an end
        /// exactly 50 minutes after it, that is all days share one default-length slot, copies
        /// Monday's new end and start to all six. Example: all days 9:00 to 9:50 and Monday's end
        /// moved to 10:15; every check passes and every day becomes 9:00 to 10:15. If any one day
        /// differs, only Monday changes.
        /// </summary>
        private void timePickerMonEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            // The twelve nested ifs act as one AND over the six other days, start and end of each;
            // Monday's own end is not tested because it has just changed.
            if (timePickerTueStart.Value == timePickerMonStart.Value)
            {
                // Lifted == on DateTime? is false when the other picker has no value, while
                // Value.Value on Monday's start throws if that one is empty. DateTime equality
                // covers the date as well as the time, so equal clock times on different dates do
                // not match.
                if (timePickerTueEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50))
                {
                    if (timePickerWedStart.Value == timePickerMonStart.Value)
                    {
                        if (timePickerWedEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50))
                        {
                            if (timePickerThuStart.Value == timePickerMonStart.Value)
                            {
                                if (timePickerThuEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50))
                                {
                                    if (timePickerFriStart.Value == timePickerMonStart.Value)
                                    {
                                        if (timePickerFriEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50))
                                        {
                                            if (timePickerSatStart.Value == timePickerMonStart.Value)
                                            {
                                                if (timePickerSatEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50))
                                                {
                                                    if (timePickerSunStart.Value == timePickerMonStart.Value)
                                                    {
                                                        if (timePickerSunEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50))
                                                        {
                                                            // These assignments can raise the other end pickers'
                                                            // handlers, but each of those also checks Monday,
                                                            // whose end is no longer its start plus 50 minutes,
                                                            // so they stop without copying again. Setting the
                                                            // starts changes nothing, as they already equal
                                                            // Monday's.
                                                            timePickerTueEnd.Value = timePickerMonEnd.Value.Value;
                                                            timePickerTueStart.Value = timePickerMonStart.Value.Value;
                                                            timePickerWedEnd.Value = timePickerMonEnd.Value.Value;
                                                            timePickerWedStart.Value = timePickerMonStart.Value.Value;
                                                            timePickerThuEnd.Value = timePickerMonEnd.Value.Value;
                                                            timePickerThuStart.Value = timePickerMonStart.Value.Value;
                                                            timePickerFriEnd.Value = timePickerMonEnd.Value.Value;
                                                            timePickerFriStart.Value = timePickerMonStart.Value.Value;
                                                            timePickerSatEnd.Value = timePickerMonEnd.Value.Value;
                                                            timePickerSatStart.Value = timePickerMonStart.Value.Value;
                                                            timePickerSunEnd.Value = timePickerMonEnd.Value.Value;
                                                            timePickerSunStart.Value = timePickerMonStart.Value.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tuesday's version: when every other day still has Tuesday's start and an end 50 minutes
        /// after it, Tuesday's new end and start go to all six other days.
        /// </summary>
        private void timePickerTueEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            // Checks start with Monday here, then run Wednesday to Sunday; any mismatch leaves
            // only Tuesday changed.
            if (timePickerMonStart.Value == timePickerTueStart.Value)
            {
                if (timePickerMonEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50))
                {
                    if (timePickerWedStart.Value == timePickerTueStart.Value)
                    {
                        if (timePickerWedEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50))
                        {
                            if (timePickerThuStart.Value == timePickerTueStart.Value)
                            {
                                if (timePickerThuEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50))
                                {
                                    if (timePickerFriStart.Value == timePickerTueStart.Value)
                                    {
                                        if (timePickerFriEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50))
                                        {
                                            if (timePickerSatStart.Value == timePickerTueStart.Value)
                                            {
                                                if (timePickerSatEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50))
                                                {
                                                    if (timePickerSunStart.Value == timePickerTueStart.Value)
                                                    {
                                                        if (timePickerSunEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50))
                                                        {
                                                            // As in the Monday handler, the other end handlers
                                                            // fired by these assignments fail on Tuesday's
                                                            // changed end and do not copy again.
                                                            timePickerMonEnd.Value = timePickerTueEnd.Value.Value;
                                                            timePickerMonStart.Value = timePickerTueStart.Value.Value;
                                                            timePickerWedEnd.Value = timePickerTueEnd.Value.Value;
                                                            timePickerWedStart.Value = timePickerTueStart.Value.Value;
                                                            timePickerThuEnd.Value = timePickerTueEnd.Value.Value;
                                                            timePickerThuStart.Value = timePickerTueStart.Value.Value;
                                                            timePickerFriEnd.Value = timePickerTueEnd.Value.Value;
                                                            timePickerFriStart.Value = timePickerTueStart.Value.Value;
                                                            timePickerSatEnd.Value = timePickerTueEnd.Value.Value;
                                                            timePickerSatStart.Value = timePickerTueStart.Value.Value;
                                                            timePickerSunEnd.Value = timePickerTueEnd.Value.Value;
                                                            timePickerSunStart.Value = timePickerTueStart.Value.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wednesday's version of the same whole-week copy, taken only while every other day still
        /// matches Wednesday's start and its 50-minute end.
        /// </summary>
        private void timePickerWedEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerWedStart.Value)
            {
                if (timePickerTueEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50))
                {
                    if (timePickerMonStart.Value == timePickerWedStart.Value)
                    {
                        if (timePickerMonEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50))
                        {
                            if (timePickerThuStart.Value == timePickerWedStart.Value)
                            {
                                if (timePickerThuEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50))
                                {
                                    if (timePickerFriStart.Value == timePickerWedStart.Value)
                                    {
                                        if (timePickerFriEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50))
                                        {
                                            if (timePickerSatStart.Value == timePickerWedStart.Value)
                                            {
                                                if (timePickerSatEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50))
                                                {
                                                    if (timePickerSunStart.Value == timePickerWedStart.Value)
                                                    {
                                                        if (timePickerSunEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50))
                                                        {
                                                            timePickerTueEnd.Value = timePickerWedEnd.Value.Value;
                                                            timePickerTueStart.Value = timePickerWedStart.Value.Value;
                                                            timePickerMonEnd.Value = timePickerWedEnd.Value.Value;
                                                            timePickerMonStart.Value = timePickerWedStart.Value.Value;
                                                            timePickerThuEnd.Value = timePickerWedEnd.Value.Value;
                                                            timePickerThuStart.Value = timePickerWedStart.Value.Value;
                                                            timePickerFriEnd.Value = timePickerWedEnd.Value.Value;
                                                            timePickerFriStart.Value = timePickerWedStart.Value.Value;
                                                            timePickerSatEnd.Value = timePickerWedEnd.Value.Value;
                                                            timePickerSatStart.Value = timePickerWedStart.Value.Value;
                                                            timePickerSunEnd.Value = timePickerWedEnd.Value.Value;
                                                            timePickerSunStart.Value = timePickerWedStart.Value.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thursday's version of the same whole-week copy.
        /// </summary>
        private void timePickerThuEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerThuStart.Value)
            {
                if (timePickerTueEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50))
                {
                    if (timePickerWedStart.Value == timePickerThuStart.Value)
                    {
                        if (timePickerWedEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50))
                        {
                            if (timePickerMonStart.Value == timePickerThuStart.Value)
                            {
                                if (timePickerMonEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50))
                                {
                                    if (timePickerFriStart.Value == timePickerThuStart.Value)
                                    {
                                        if (timePickerFriEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50))
                                        {
                                            if (timePickerSatStart.Value == timePickerThuStart.Value)
                                            {
                                                if (timePickerSatEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50))
                                                {
                                                    if (timePickerSunStart.Value == timePickerThuStart.Value)
                                                    {
                                                        if (timePickerSunEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50))
                                                        {
                                                            timePickerTueEnd.Value = timePickerThuEnd.Value.Value;
                                                            timePickerTueStart.Value = timePickerThuStart.Value.Value;
                                                            timePickerWedEnd.Value = timePickerThuEnd.Value.Value;
                                                            timePickerWedStart.Value = timePickerThuStart.Value.Value;
                                                            timePickerMonEnd.Value = timePickerThuEnd.Value.Value;
                                                            timePickerMonStart.Value = timePickerThuStart.Value.Value;
                                                            timePickerFriEnd.Value = timePickerThuEnd.Value.Value;
                                                            timePickerFriStart.Value = timePickerThuStart.Value.Value;
                                                            timePickerSatEnd.Value = timePickerThuEnd.Value.Value;
                                                            timePickerSatStart.Value = timePickerThuStart.Value.Value;
                                                            timePickerSunEnd.Value = timePickerThuEnd.Value.Value;
                                                            timePickerSunStart.Value = timePickerThuStart.Value.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Friday's version of the same whole-week copy.
        /// </summary>
        private void timePickerFriEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerFriStart.Value)
            {
                if (timePickerTueEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50))
                {
                    if (timePickerWedStart.Value == timePickerFriStart.Value)
                    {
                        if (timePickerWedEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50))
                        {
                            if (timePickerThuStart.Value == timePickerFriStart.Value)
                            {
                                if (timePickerThuEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50))
                                {
                                    if (timePickerMonStart.Value == timePickerFriStart.Value)
                                    {
                                        if (timePickerMonEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50))
                                        {
                                            if (timePickerSatStart.Value == timePickerFriStart.Value)
                                            {
                                                if (timePickerSatEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50))
                                                {
                                                    if (timePickerSunStart.Value == timePickerFriStart.Value)
                                                    {
                                                        if (timePickerSunEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50))
                                                        {
                                                            timePickerTueEnd.Value = timePickerFriEnd.Value.Value;
                                                            timePickerTueStart.Value = timePickerFriStart.Value.Value;
                                                            timePickerWedEnd.Value = timePickerFriEnd.Value.Value;
                                                            timePickerWedStart.Value = timePickerFriStart.Value.Value;
                                                            timePickerThuEnd.Value = timePickerFriEnd.Value.Value;
                                                            timePickerThuStart.Value = timePickerFriStart.Value.Value;
                                                            timePickerMonEnd.Value = timePickerFriEnd.Value.Value;
                                                            timePickerMonStart.Value = timePickerFriStart.Value.Value;
                                                            timePickerSatEnd.Value = timePickerFriEnd.Value.Value;
                                                            timePickerSatStart.Value = timePickerFriStart.Value.Value;
                                                            timePickerSunEnd.Value = timePickerFriEnd.Value.Value;
                                                            timePickerSunStart.Value = timePickerFriStart.Value.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saturday's version of the same whole-week copy.
        /// </summary>
        private void timePickerSatEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerSatStart.Value)
            {
                if (timePickerTueEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50))
                {
                    if (timePickerWedStart.Value == timePickerSatStart.Value)
                    {
                        if (timePickerWedEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50))
                        {
                            if (timePickerThuStart.Value == timePickerSatStart.Value)
                            {
                                if (timePickerThuEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50))
                                {
                                    if (timePickerFriStart.Value == timePickerSatStart.Value)
                                    {
                                        if (timePickerFriEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50))
                                        {
                                            if (timePickerMonStart.Value == timePickerSatStart.Value)
                                            {
                                                if (timePickerMonEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50))
                                                {
                                                    if (timePickerSunStart.Value == timePickerSatStart.Value)
                                                    {
                                                        if (timePickerSunEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50))
                                                        {
                                                            timePickerTueEnd.Value = timePickerSatEnd.Value.Value;
                                                            timePickerTueStart.Value = timePickerSatStart.Value.Value;
                                                            timePickerWedEnd.Value = timePickerSatEnd.Value.Value;
                                                            timePickerWedStart.Value = timePickerSatStart.Value.Value;
                                                            timePickerThuEnd.Value = timePickerSatEnd.Value.Value;
                                                            timePickerThuStart.Value = timePickerSatStart.Value.Value;
                                                            timePickerFriEnd.Value = timePickerSatEnd.Value.Value;
                                                            timePickerFriStart.Value = timePickerSatStart.Value.Value;
                                                            timePickerMonEnd.Value = timePickerSatEnd.Value.Value;
                                                            timePickerMonStart.Value = timePickerSatStart.Value.Value;
                                                            timePickerSunEnd.Value = timePickerSatEnd.Value.Value;
                                                            timePickerSunStart.Value = timePickerSatStart.Value.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sunday's version of the same whole-week copy; here Monday is checked last, after Tuesday
        /// to Saturday.
        /// </summary>
        private void timePickerSunEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerSunStart.Value)
            {
                if (timePickerTueEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50))
                {
                    if (timePickerWedStart.Value == timePickerSunStart.Value)
                    {
                        if (timePickerWedEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50))
                        {
                            if (timePickerThuStart.Value == timePickerSunStart.Value)
                            {
                                if (timePickerThuEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50))
                                {
                                    if (timePickerFriStart.Value == timePickerSunStart.Value)
                                    {
                                        if (timePickerFriEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50))
                                        {
                                            if (timePickerSatStart.Value == timePickerSunStart.Value)
                                            {
                                                if (timePickerSatEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50))
                                                {
                                                    if (timePickerMonStart.Value == timePickerSunStart.Value)
                                                    {
                                                        if (timePickerMonEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50))
                                                        {
                                                            timePickerTueEnd.Value = timePickerSunEnd.Value.Value;
                                                            timePickerTueStart.Value = timePickerSunStart.Value.Value;
                                                            timePickerWedEnd.Value = timePickerSunEnd.Value.Value;
                                                            timePickerWedStart.Value = timePickerSunStart.Value.Value;
                                                            timePickerThuEnd.Value = timePickerSunEnd.Value.Value;
                                                            timePickerThuStart.Value = timePickerSunStart.Value.Value;
                                                            timePickerFriEnd.Value = timePickerSunEnd.Value.Value;
                                                            timePickerFriStart.Value = timePickerSunStart.Value.Value;
                                                            timePickerSatEnd.Value = timePickerSunEnd.Value.Value;
                                                            timePickerSatStart.Value = timePickerSunStart.Value.Value;
                                                            timePickerMonEnd.Value = timePickerSunEnd.Value.Value;
                                                            timePickerMonStart.Value = timePickerSunStart.Value.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
