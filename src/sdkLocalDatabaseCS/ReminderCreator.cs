/*
 * Schedules, rewrites and removes phone reminders for to-do items and exams through
 * ScheduledActionService, and the reminder name is the only link between a reminder and the data
 * it covers. To-do reminders come in two kinds, each keyed by category name plus due date. A "P"
 * day-of reminder fires one hour before the category's time for the due weekday, or at 18:00. A
 * "PD" day-before reminder fires ten minutes after the latest matching time across all categories,
 * or at 15:00. The Set methods replace an existing reminder with wording for several items, and
 * the Delete methods count the incomplete items left in App.ViewModel.AllToDoItems to remove a
 * reminder or reword it for one item. Exam reminders use an "E" name that every exam method
 * rebuilds the same way, and all state lives in App.ViewModel and the system scheduler rather than
 * in fields.
 */
using System; 
using System.Collections.Generic; 
using System.Windows; 
using Microsoft.Phone.Scheduler;
using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    /// <summary>
    /// Holds no fields, so every method reads App.ViewModel and the scheduler afresh. Each Set and
    /// Delete pair only works together because both build identical name strings; changing the
    /// prefix or the date formatting in one place orphans reminders created by the other.
    /// </summary>
    public class ReminderCreator
    {
        /// <summary>
        /// Creates or updates both the day-of and the day-before reminder for one task in the
        /// category at index, each gated by its own setting in SettingsItems[0]. An existing
        /// reminder under the same name is taken to mean another task already shares that category
        /// and date, so it is replaced with plural wording instead of naming taskName. index must
        /// be a valid position in CategoriesData, or the first line throws before anything is
        /// scheduled.
        /// </summary>
        public void SetReminderHourBefore(int index, string taskName, DateTime taskDueDate)
        {
            // Day-of key: "P" + category Name + the midnight of the due date as a string.
            // Date.ToString() follows the current culture, so a culture change between setting and
            // deleting gives keys that no longer match. DeleteReminder and the other Delete
            // methods build this key from item.CategoryName, so they find it only when that equals
            // CategoriesData[index].Name.
            string name = "P" + App.ViewModel.CategoriesData[index].Name + taskDueDate.Date.ToString();

            // Day-before key, identical to the day-of key apart from the "PD" prefix, so both
            // reminders for one category and date coexist in the scheduler under distinct names.
            string nameD = "PD" + App.ViewModel.CategoriesData[index].Name + taskDueDate.Date.ToString();



            // Stays MinValue when the weekday's time is empty; in that case noClassThatDay is set
            // and this value is never read.
            DateTime hourBeforeClass = DateTime.MinValue;
            // Chooses between the two day-of reminder kinds: a fixed 18:00 reminder when true, or
            // the computed hourBeforeClass time when false.
            bool noClassThatDay = false;

            // Only the first entry of SettingsItems is consulted, so SettingsItems must hold at
            // least one element or this throws.
            if (App.ViewModel.SettingsItems[0].ReminderDayOf)
            {
                // DateTime.Today is midnight of the current day, so a task due today still
                // qualifies here, while the day-before section further down uses a strict
                // comparison and skips it.
                if (taskDueDate >= DateTime.Today)
                {
                    // Enum names of DayOfWeek are fixed English identifiers regardless of culture,
                    // so these string comparisons are stable; Sunday is the one value left for the
                    // final else branch.
                    if (taskDueDate.DayOfWeek.ToString().Equals("Monday"))
                    {
                        // An empty string marks the category as having no time for this weekday.
                        // Any other value must be readable by DateTime.Parse, which otherwise
                        // throws FormatException before any reminder has changed.
                        if (App.ViewModel.CategoriesData[index].Time11.Equals(""))
                        {
                            noClassThatDay = true;
                        }
                        else
                        {
                            // Adds the parsed hour minus one to the due date itself, so a midnight
                            // due date with Time11 "10:30" gives 09:00 here and 09:30 after the
                            // next line. With an hour of 0 the offset is -1, landing at 23:xx on
                            // the previous day.
                            hourBeforeClass = taskDueDate.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time11).Hour - 1);
                            // Only Hour and Minute of the parsed value are used; DateTime.Parse
                            // fills in the current date, which is discarded.
                            hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time11).Minute);
                        }
                    }
                    else if (taskDueDate.DayOfWeek.ToString().Equals("Tuesday"))
                    {
                        // Same pattern as Monday, reading Time21 for a Tuesday due date.
                        if (App.ViewModel.CategoriesData[index].Time21.Equals(""))
                        {
                            noClassThatDay = true;
                        }
                        else
                        {
                            // Example: Time21 "14:15" and a midnight due date give 13:00, then
                            // 13:15 after the minute step below.
                            hourBeforeClass = taskDueDate.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time21).Hour - 1);
                            hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time21).Minute);
                        }
                    }
                    else if (taskDueDate.DayOfWeek.ToString().Equals("Wednesday"))
                    {
                        // Wednesday reads Time31.
                        if (App.ViewModel.CategoriesData[index].Time31.Equals(""))
                        {
                            noClassThatDay = true;
                        }
                        else
                        {
                            // Hour minus one, then the minutes on the following line, exactly as
                            // in the other weekday branches.
                            hourBeforeClass = taskDueDate.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time31).Hour - 1);
                            hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time31).Minute);
                        }
                    }
                    else if (taskDueDate.DayOfWeek.ToString().Equals("Thursday"))
                    {
                        // Thursday reads Time41.
                        if(App.ViewModel.CategoriesData[index].Time41.Equals(""))
                        {
                            noClassThatDay = true;
                        }
                        else
                        {
                            // Same one-hour-earlier computation from Time41.
                            hourBeforeClass = taskDueDate.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time41).Hour - 1);
                            hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time41).Minute);
                        }
                    }
                    else if (taskDueDate.DayOfWeek.ToString().Equals("Friday"))
                    {
                        // Friday reads Time51.
                        if(App.ViewModel.CategoriesData[index].Time51.Equals(""))
                        {
                            noClassThatDay = true;
                        }
                        else
                        {
                            // Same one-hour-earlier computation from Time51.
                            hourBeforeClass = taskDueDate.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time51).Hour - 1);
                            hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time51).Minute);
                        }
                    }
                    else if (taskDueDate.DayOfWeek.ToString().Equals("Saturday"))
                    {
                        // Saturday reads Time61.
                        if (App.ViewModel.CategoriesData[index].Time61.Equals(""))
                        {
                            noClassThatDay = true;
                        }
                        else
                        {
                            // Same one-hour-earlier computation from Time61.
                            hourBeforeClass = taskDueDate.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time61).Hour - 1);
                            hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time61).Minute);
                        }
                    }
                    else
                    {
                        // Reached only for Sunday, the remaining DayOfWeek value, which reads
                        // Time71.
                        if(App.ViewModel.CategoriesData[index].Time71.Equals(""))
                        {
                            noClassThatDay = true;
                        }
                        else
                        {
                            // Same one-hour-earlier computation from Time71.
                            hourBeforeClass = taskDueDate.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time71).Hour - 1);
                            hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time71).Minute);
                        }
                    }

                    // Find returns null when no action is registered under this name, which is how
                    // the code tells the first task for a category and date from later ones.
                    ScheduledAction reminder = ScheduledActionService.Find(name);

                    // A hit means a reminder for this category and date already exists, so the new
                    // reminder describes several incomplete assignments rather than naming one.
                    if (reminder != null)
                    {
                        // Removal comes first because the scheduler keeps one action per name; the
                        // replacement below reuses the same name.
                        ScheduledActionService.Remove(name);

                        // Declared outside the branches so the single future-time check below
                        // serves both cases.
                        Reminder todayReminder;

                        // With no time for that weekday the reminder falls back to the evening of
                        // the due date.
                        if (noClassThatDay)
                        {
                            todayReminder = new Reminder(name);
                            // Eighteen hours after the due date; for a midnight due date that is
                            // 18:00 on the same day.
                            todayReminder.BeginTime = taskDueDate.AddHours(18);
                            // NameCapital of the category at index is used as the title, while
                            // DeleteReminder later titles its rebuilt reminder with
                            // CategoryName.ToUpper().
                            todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                            todayReminder.Content = "You have multiple incomplete assignments due today!";
                        }
                        else
                        {
                            // Reuses the freed name, so later Find and Remove calls locate this
                            // replacement.
                            todayReminder = new Reminder(name);
                            todayReminder.BeginTime = hourBeforeClass;
                            todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                            todayReminder.Content = "Your class starts in less than an hour, and you haven't completed multiple assignments!";
                        }

                        // A reminder whose time has already passed is not added. Because the old
                        // one was removed above, a past time leaves no day-of reminder at all for
                        // this category and date.
                        if (todayReminder.BeginTime > DateTime.Now)
                        {
                            ScheduledActionService.Add(todayReminder);
                        }
                    }
                    else
                    {
                        // First task for this category and date: the reminder text includes
                        // taskName itself.
                        Reminder todayReminder;

                        // Same 18:00 fallback as the replacement branch when the weekday has no
                        // time.
                        if (noClassThatDay) 
                        {
                            todayReminder = new Reminder(name);
                            // Midnight due date plus 18 hours gives 18:00 on the due day.
                            todayReminder.BeginTime = taskDueDate.AddHours(18);
                            todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                            todayReminder.Content = "You have one incomplete assignment due today: " + taskName;
                        }
                        else
                        {
                            // Created under the day-of key so DeleteReminder can later find and
                            // reword it.
                            todayReminder = new Reminder(name);
                            todayReminder.BeginTime = hourBeforeClass;
                            todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                            todayReminder.Content = "Your class starts in less than an hour, and you haven't completed: " + taskName;
                        }

                        // Skips adding when the time is not after now, for example a task entered
                        // for today after its class time has passed.
                        if (todayReminder.BeginTime > DateTime.Now)
                        {
                            ScheduledActionService.Add(todayReminder);
                        }
                    }
                }
            }

            // Strictly after today, because a day-before reminder for a task due today would fall
            // on yesterday.
            if (App.ViewModel.SettingsItems[0].ReminderDayBefore && taskDueDate > DateTime.Today)
            {
                // Holds each candidate category's time while the loops search for the latest one.
                DateTime dayBeforeTest;

                // Every weekday branch below assigns this before it is used, so the default value
                // is never scheduled.
                DateTime dayBeforeReminderLatest = new DateTime();

                // A Monday due date reads Time72 from the categories, not a Monday field; each
                // weekday maps to a different Time?2 field as the branches below show.
                if (taskDueDate.DayOfWeek.ToString().Equals("Monday"))
                {
                    // With a single category, only category 0 is consulted; index is used solely
                    // for the title further down.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Empty means no time in that field, so the reminder falls back to 15:00
                        // on the day before.
                        if (App.ViewModel.CategoriesData[0].Time72.Equals(""))
                        {
                            // One day back from the due date, still at the due date's time of day.
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            // Fifteen hours added, giving 15:00 the day before for a midnight due
                            // date.
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                        else
                        {
                            // Same one-day-back starting point as the fallback.
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            // Adds the parsed hour to the day-before midnight.
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Hour);
                            // Adds the minutes plus ten, so "20:55" gives 21:05. AddMinutes
                            // carries into the hour and day, so minute overflow needs no special
                            // handling.
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Minute + 10);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        // With no categories at all there are no times to compare, so the 15:00
                        // fallback is used.
                        dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                        dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                    }
                    else
                    {
                        // Several categories: the latest time across all of them wins, independent
                        // of index.
                        if (App.ViewModel.CategoriesData[0].Time72.Equals(""))
                        {
                            // MinValue is a sentinel meaning no time found yet, and any real time
                            // compares greater than it.
                            dayBeforeReminderLatest = DateTime.MinValue;
                        }
                        else
                        {
                            // Category 0 seeds the running maximum before the loop examines the
                            // rest.
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Minute + 10);
                        }

                        // Starts at 1 because category 0 was handled just above.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            // Categories with an empty Time72 are skipped and never lower the
                            // result.
                            if (!App.ViewModel.CategoriesData[i].Time72.Equals(""))
                            {
                                // Each candidate is built the same way as the seed: previous day,
                                // plus parsed hour, plus minutes plus ten.
                                dayBeforeTest = taskDueDate.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time72).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time72).Minute + 10);

                                // Keeps the later time, so "09:00" and "14:50" give candidates
                                // 09:10 and 15:00, and 15:00 is kept.
                                if (dayBeforeTest > dayBeforeReminderLatest)
                                {
                                    dayBeforeReminderLatest = dayBeforeTest;
                                }
                            }
                        }

                        // Still MinValue only when every category had an empty Time72, so the
                        // 15:00 fallback applies.
                        if (dayBeforeReminderLatest == DateTime.MinValue)
                        {
                            // One day back plus 15 hours, the same fallback written in a single
                            // expression.
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1).AddHours(15);
                        }
                        
                    }
                }
                else if (taskDueDate.DayOfWeek.ToString().Equals("Tuesday"))
                {
                    // Tuesday due dates read Time12 with the same single, none and many-category
                    // cases as Monday.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Here the test is for non-empty first, the reverse order of the Monday
                        // branch, with the same outcome.
                        if (!App.ViewModel.CategoriesData[0].Time12.Equals(""))
                        {
                            // Previous day plus the parsed hour, and the minutes plus ten on the
                            // line after next.
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Minute + 10);
                        }
                        else
                        {
                            // Empty Time12 with one category falls back to 15:00.
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        // No categories: fixed 15:00 on the day before.
                        dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                        dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                    }
                    else
                    {
                        // Seeds the running maximum from category 0 when it has a Time12.
                        if (!App.ViewModel.CategoriesData[0].Time12.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Minute + 10);
                        }
                        else
                        {
                            // Sentinel so that the first non-empty category in the loop replaces
                            // it.
                            dayBeforeReminderLatest = DateTime.MinValue;
                        }

                        // Scans the remaining categories for a later Time12.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time12.Equals(""))
                            {
                                dayBeforeTest = taskDueDate.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time12).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time12).Minute + 10);

                                // Strict comparison: an equal time leaves the earlier-found value
                                // in place, which yields the same DateTime either way.
                                if (dayBeforeTest > dayBeforeReminderLatest)
                                {
                                    dayBeforeReminderLatest = dayBeforeTest;
                                }
                            }
                        }
                        // Every Time12 was empty, so the 15:00 fallback is used.
                        if (dayBeforeReminderLatest == DateTime.MinValue)
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                }
                else if (taskDueDate.DayOfWeek.ToString().Equals("Wednesday"))
                {
                    // Wednesday due dates read Time22.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Single category: the reminder follows category 0's Time22, or 15:00 when
                        // empty.
                        if (!App.ViewModel.CategoriesData[0].Time22.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        // No categories: fixed 15:00.
                        dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                        dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time22, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time22.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = DateTime.MinValue;
                        }

                        // Takes the latest non-empty Time22 across the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time22.Equals(""))
                            {
                                dayBeforeTest = taskDueDate.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time22).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time22).Minute + 10);

                                if (dayBeforeTest > dayBeforeReminderLatest)
                                {
                                    dayBeforeReminderLatest = dayBeforeTest;
                                }
                            }
                        }
                        // Sentinel left untouched means every Time22 was empty.
                        if (dayBeforeReminderLatest == DateTime.MinValue)
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                }
                else if (taskDueDate.DayOfWeek.ToString().Equals("Thursday"))
                {
                    // Thursday due dates read Time32.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Single category: category 0's Time32 plus ten minutes, or 15:00.
                        if (!App.ViewModel.CategoriesData[0].Time32.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        // No categories: fixed 15:00.
                        dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                        dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time32, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time32.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = DateTime.MinValue;
                        }

                        // Keeps the latest non-empty Time32 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time32.Equals(""))
                            {
                                dayBeforeTest = taskDueDate.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time32).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time32).Minute + 10);

                                if (dayBeforeTest > dayBeforeReminderLatest)
                                {
                                    dayBeforeReminderLatest = dayBeforeTest;
                                }
                            }
                        }
                        // Fallback to 15:00 when no category had a Time32.
                        if (dayBeforeReminderLatest == DateTime.MinValue)
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                }
                else if (taskDueDate.DayOfWeek.ToString().Equals("Friday"))
                {
                    // Friday due dates read Time42.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Single category: category 0's Time42 plus ten minutes, or 15:00.
                        if (!App.ViewModel.CategoriesData[0].Time42.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        // No categories: fixed 15:00.
                        dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                        dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time42, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time42.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = DateTime.MinValue;
                        }

                        // Keeps the latest non-empty Time42 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time42.Equals(""))
                            {
                                dayBeforeTest = taskDueDate.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time42).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time42).Minute + 10);

                                if (dayBeforeTest > dayBeforeReminderLatest)
                                {
                                    dayBeforeReminderLatest = dayBeforeTest;
                                }
                            }
                        }
                        // Fallback to 15:00 when no category had a Time42.
                        if (dayBeforeReminderLatest == DateTime.MinValue)
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                }
                else if (taskDueDate.DayOfWeek.ToString().Equals("Saturday"))
                {
                    // Saturday due dates read Time52.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Single category: category 0's Time52 plus ten minutes, or 15:00.
                        if (!App.ViewModel.CategoriesData[0].Time52.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        // No categories: fixed 15:00.
                        dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                        dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time52, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time52.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = DateTime.MinValue;
                        }

                        // Keeps the latest non-empty Time52 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time52.Equals(""))
                            {
                                dayBeforeTest = taskDueDate.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time52).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time52).Minute + 10);

                                if (dayBeforeTest > dayBeforeReminderLatest)
                                {
                                    dayBeforeReminderLatest = dayBeforeTest;
                                }
                            }
                        }
                        // Fallback to 15:00 when no category had a Time52.
                        if (dayBeforeReminderLatest == DateTime.MinValue)
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                }
                else
                {
                    // The remaining weekday, Sunday, reads Time62 with the same three cases.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Single category: category 0's Time62 plus ten minutes, or 15:00.
                        if (!App.ViewModel.CategoriesData[0].Time62.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        // No categories: fixed 15:00.
                        dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                        dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time62, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time62.Equals(""))
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Hour);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Minute + 10);
                        }
                        else
                        {
                            dayBeforeReminderLatest = DateTime.MinValue;
                        }

                        // Keeps the latest non-empty Time62 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time62.Equals(""))
                            {
                                dayBeforeTest = taskDueDate.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time62).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time62).Minute + 10);

                                if (dayBeforeTest > dayBeforeReminderLatest)
                                {
                                    dayBeforeReminderLatest = dayBeforeTest;
                                }
                            }
                        }
                        // Fallback to 15:00 when no category had a Time62.
                        if (dayBeforeReminderLatest == DateTime.MinValue)
                        {
                            dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                            dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                        }
                    }
                }

                // As with the day-of reminder, an existing PD action signals that another task
                // already shares this category and date.
                ScheduledAction reminder = ScheduledActionService.Find(nameD);

                // The replacement keeps the same name but gets the newly computed time, which can
                // differ from the old one if category times changed since.
                if (reminder != null)
                {
                    // Removed before re-adding because names are unique in the scheduler.
                    ScheduledActionService.Remove(nameD);
                    // Same nameD key, so DeleteReminderDayBefore can still locate it by category
                    // and date.
                    Reminder dayBeforeReminder = new Reminder(nameD);
                    dayBeforeReminder.BeginTime = dayBeforeReminderLatest;
                    // Titled with the NameCapital of the category at index, even though the time
                    // may come from another category's field.
                    dayBeforeReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                    dayBeforeReminder.Content = "You have multiple items due tomorrow for this class.";

                    // Not added once the time has passed. The old reminder is already gone in that
                    // case, so none remains.
                    if (dayBeforeReminder.BeginTime > DateTime.Now)
                    {
                        ScheduledActionService.Add(dayBeforeReminder);
                    }
                }
                else
                {
                    // First task for this date and category: the text names taskName directly.
                    Reminder dayBeforeReminder = new Reminder(nameD);
                    dayBeforeReminder.BeginTime = dayBeforeReminderLatest;
                    dayBeforeReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                    dayBeforeReminder.Content = "You have one assigment due tomorrow: " + taskName;

                    // For a due date tomorrow with a 15:00 fallback, this is true only while the
                    // current time is before 15:00 today.
                    if (dayBeforeReminder.BeginTime > DateTime.Now)
                    {
                        ScheduledActionService.Add(dayBeforeReminder);
                    }
                }

            }
        }

        /// <summary>
        /// Returns the day-before reminder time using the same rules as the Tuesday branches
        /// elsewhere in this class. It always reads Time12, whatever weekday taskDueDate falls on,
        /// and schedules nothing itself.
        /// </summary>
        public DateTime SolveDayBefore(DateTime taskDueDate)
        {
            DateTime dayBeforeReminderLatest;
            // A single category decides the time alone: its Time12 plus ten minutes, or 15:00 when
            // empty.
            if (App.ViewModel.CategoriesData.Count == 1)
            {
                if (!App.ViewModel.CategoriesData[0].Time12.Equals(""))
                {
                    dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                    dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Hour);
                    dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Minute + 10);
                }
                else
                {
                    // One day back plus 15 hours, giving 15:00 for a midnight taskDueDate.
                    dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                    dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                }
            }
            else if (App.ViewModel.CategoriesData.Count == 0)
            {
                // No categories: fixed 15:00 on the previous day.
                dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
            }
            else
            {
                // Seeds the running maximum from category 0.
                if (!App.ViewModel.CategoriesData[0].Time12.Equals(""))
                {
                    dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                    dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Hour);
                    dayBeforeReminderLatest = dayBeforeReminderLatest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Minute + 10);
                }
                else
                {
                    // Sentinel, which any real computed time exceeds.
                    dayBeforeReminderLatest = DateTime.MinValue;
                }

                // Compares every other category's Time12 against the running maximum.
                for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                {
                    if (!App.ViewModel.CategoriesData[i].Time12.Equals(""))
                    {
                        // Candidate built as previous day, plus parsed hour, plus minutes plus
                        // ten; "16:30" gives 16:40.
                        DateTime dayBeforeTest = taskDueDate.AddDays(-1);
                        dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time12).Hour);
                        dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time12).Minute + 10);

                        // Keeps the later candidate.
                        if (dayBeforeTest > dayBeforeReminderLatest)
                        {
                            dayBeforeReminderLatest = dayBeforeTest;
                        }
                    }
                }
                // Every Time12 was empty, so the fixed 15:00 applies.
                if (dayBeforeReminderLatest == DateTime.MinValue)
                {
                    dayBeforeReminderLatest = taskDueDate.AddDays(-1);
                    dayBeforeReminderLatest = dayBeforeReminderLatest.AddHours(15);
                }
            }
            // The result is never MinValue, because each path either computes a time or falls back
            // to 15:00.
            return dayBeforeReminderLatest;
        }

        /// <summary>
        /// Updates the day-of reminder after a task stops needing it, based on how many matching
        /// incomplete tasks remain. None left removes the reminder, exactly one rebuilds it naming
        /// that task, and two or more leave it untouched. Whether item itself is counted depends on
        /// its IsComplete value and its presence in AllToDoItems when this runs, so callers decide
        /// the outcome by updating item before or after the call.
        /// </summary>
        public void DeleteReminder(ToDoItem item)
        {
            // Only acts when day-of reminders are enabled, mirroring the gate used when they were
            // set.
            if (App.ViewModel.SettingsItems[0].ReminderDayOf)
            {
                // Number of incomplete tasks in the same category and with the same DueDate.
                int count = 0;
                // Holds the name of a matching task other than item, for the one-remaining
                // message.
                string remaining = "";
                // Must match the key from SetReminderHourBefore and SetReminderDayOf, so
                // CategoryName and the DueDate's calendar date have to be the same as at
                // scheduling time.
                string name = "P" + item.CategoryName + item.DueDate.Date.ToString();

                // Fetched before any change so that its BeginTime can be carried over if the
                // reminder is rebuilt.
                ScheduledAction reminder = ScheduledActionService.Find(name);

                // Scans every task, not just those in item's category, checking each against the
                // filter below.
                for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                {
                    // DueDate is compared in full with ==, while the key uses only .Date, so a
                    // task with the same calendar day but another time of day shares the reminder
                    // but is not counted. The !IsComplete == true test parses as (!IsComplete) ==
                    // true and so selects incomplete tasks.
                    if (App.ViewModel.AllToDoItems[i].DueDate == item.DueDate && App.ViewModel.AllToDoItems[i].CategoryName.Equals(item.CategoryName) && !App.ViewModel.AllToDoItems[i].IsComplete == true)
                    {
                        count = count + 1;
                        // Skips item when recording the name; if several others match, the last
                        // one in list order is kept.
                        if (!App.ViewModel.AllToDoItems[i].Equals(item))
                        {
                            // Only read when count is 1; with two or more matches the reminder is
                            // left as it is.
                            remaining = App.ViewModel.AllToDoItems[i].ItemName;
                        }
                    }
                }

                // No incomplete task remains for this category and date, so the reminder has
                // nothing left to announce.
                if (count == 0)
                {
                    // Guarded by the earlier Find so that Remove is only called on an existing
                    // name.
                    if (reminder != null)
                    {
                        ScheduledActionService.Remove(name);
                    }

                }
                else if (count ==  1)
                {
                    // Rebuilt only if a reminder exists; a missing one is not recreated here.
                    if (reminder != null)
                    {
                        // Built under the same name so that later calls keep finding it.
                        Reminder singleReminder = new Reminder(name);
                        // Keeps the original fire time rather than recomputing it from category
                        // times.
                        singleReminder.BeginTime = reminder.BeginTime;
                        // Titled with the uppercased CategoryName, which can differ from the
                        // NameCapital used when the reminder was first created.
                        singleReminder.Title = item.CategoryName.ToUpper();
                        // If the only counted task is item itself, remaining was never set and the
                        // message ends with the empty initial value.
                        singleReminder.Content = "You have one incomplete assignment due today: " + remaining;

                        // The old reminder is removed after its BeginTime has been copied, since
                        // the new one reuses the name.
                        ScheduledActionService.Remove(name);
                        // A reminder whose time has passed is dropped instead of re-added.
                        if (singleReminder.BeginTime > DateTime.Now)
                        {
                            ScheduledActionService.Add(singleReminder);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Day-before counterpart of DeleteReminder, working on the "PD" key with the same counting
        /// rules: zero remaining removes the reminder, one rewrites it for that task, and more
        /// leave it unchanged.
        /// </summary>
        public void DeleteReminderDayBefore(ToDoItem item)
        {
            // Only acts when day-before reminders are enabled.
            if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
            {
                int count = 0;
                string remaining = "";

                // Must match the PD key built when scheduling, from the same category name and due
                // calendar date.
                string name = "PD" + item.CategoryName + item.DueDate.Date.ToString();

                // Looked up first so its BeginTime can be reused.
                ScheduledAction reminder = ScheduledActionService.Find(name);

                // Same full scan of AllToDoItems as in DeleteReminder.
                for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                {
                    // Selects incomplete tasks with an identical DueDate and CategoryName.
                    if (App.ViewModel.AllToDoItems[i].DueDate == item.DueDate && App.ViewModel.AllToDoItems[i].CategoryName.Equals(item.CategoryName) && !App.ViewModel.AllToDoItems[i].IsComplete == true)
                    {
                        count = count + 1;
                        // Records a task other than item for the single-remaining message.
                        if (!App.ViewModel.AllToDoItems[i].Equals(item))
                        {
                            remaining = App.ViewModel.AllToDoItems[i].ItemName;
                        }
                    }
                }

                // Nothing left due, so the day-before reminder is removed if present.
                if (count == 0)
                {
                    if (reminder != null)
                    {
                        ScheduledActionService.Remove(name);
                    }

                }
                else if (count  == 1)
                {
                    // Rewritten only when a reminder is present.
                    if (reminder != null)
                    {
                        Reminder singleReminder = new Reminder(name);
                        // Keeps the previously computed day-before time.
                        singleReminder.BeginTime = reminder.BeginTime;
                        // Uppercased CategoryName as the title, as in DeleteReminder.
                        singleReminder.Title = item.CategoryName.ToUpper();
                        singleReminder.Content = "You have one assignment due tomorrow: " + remaining;
                                
                        // Removed after copying BeginTime, then re-added under the same name.
                        ScheduledActionService.Remove(name);
                        // Dropped when the stored time is already past.
                        if (singleReminder.BeginTime > DateTime.Now)
                        {
                            ScheduledActionService.Add(singleReminder);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Removes both reminders for item's category and due date, for example when no task for it
        /// should remain; each removal follows its own setting. Unlike DeleteReminder it does not
        /// count other tasks, so other tasks sharing the key lose their reminder too.
        /// </summary>
        public void DeleteAllReminders(ToDoItem item)
        {
            // With day-of reminders turned off, any P reminder left from earlier stays in the
            // scheduler.
            if (App.ViewModel.SettingsItems[0].ReminderDayOf)
            {
                // Same P key as used when scheduling.
                string name = "P" + item.CategoryName + item.DueDate.Date.ToString();

                // Find before Remove so that a missing name is simply skipped.
                ScheduledAction reminder = ScheduledActionService.Find(name);

                if (reminder != null)
                {
                    ScheduledActionService.Remove(name);
                }
            }

            // Independent of the block above: either, both or neither removal can happen.
            if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
            {
                // Same PD key as used when scheduling.
                string name = "PD" + item.CategoryName + item.DueDate.Date.ToString();

                // Find before Remove skips names that were never scheduled or were already
                // cleared.
                ScheduledAction reminder = ScheduledActionService.Find(name);

                if (reminder != null)
                {
                    ScheduledActionService.Remove(name);
                }
            }
        }


        /// <summary>
        /// Clears every day-of reminder reachable from the current task list, with no settings
        /// check, so it can run after the day-of setting has been switched off.
        /// </summary>
        public void DeleteAllRemindersDayOf()
        {
            // Tasks sharing a category and date produce the same key; after the first removal Find
            // returns null and the rest are skipped.
            for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
            {
                // Built exactly like the P key in the Set methods, from each task's CategoryName
                // and due calendar date.
                string name = "P" + App.ViewModel.AllToDoItems[i].CategoryName + App.ViewModel.AllToDoItems[i].DueDate.Date.ToString();

                // Only names that currently exist are removed.
                ScheduledAction reminder = ScheduledActionService.Find(name);

                if (reminder != null)
                {
                    ScheduledActionService.Remove(name);
                }
            }
        }

        /// <summary>
        /// Clears every day-before reminder reachable from the current task list, again without
        /// checking settings.
        /// </summary>
        public void DeleteAllRemindersDayBefore()
        {
            // Duplicate keys from tasks sharing a category and date are harmless because of the
            // Find check.
            for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
            {
                // Same PD key format as the Set methods.
                string name = "PD" + App.ViewModel.AllToDoItems[i].CategoryName + App.ViewModel.AllToDoItems[i].DueDate.Date.ToString();

                // Null when the reminder was never created or already removed.
                ScheduledAction reminder = ScheduledActionService.Find(name);

                if (reminder != null)
                {
                    ScheduledActionService.Remove(name);
                }
            }
        }

        /// <summary>
        /// Removes the day-of reminder for item's old category and date without counting other
        /// tasks, so a caller can remove it before changing the due date and scheduling again under
        /// the new key.
        /// </summary>
        public void DeleteReminderReschedule(ToDoItem item)
        {
            // Only acts when day-of reminders are enabled.
            if (App.ViewModel.SettingsItems[0].ReminderDayOf)
            {
                // Uses item's current values, so it must run before item's CategoryName or DueDate
                // are changed or it will look up the new key instead.
                string name = "P" + item.CategoryName + item.DueDate.Date.ToString();

                ScheduledAction reminder = ScheduledActionService.Find(name);

                // Skips Remove when nothing is registered under the name.
                if (reminder != null)
                {
                    ScheduledActionService.Remove(name);
                }
            }
        }

        /// <summary>
        /// Day-before counterpart of DeleteReminderReschedule, removing the PD reminder for item's
        /// current category and date without counting other tasks.
        /// </summary>
        public void DeleteReminderDayBeforeReschedule(ToDoItem item)
        {
            // Only acts when day-before reminders are enabled.
            if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
            {
                // Must be built from item's values before they change, for the same reason as the
                // day-of version.
                string name = "PD" + item.CategoryName + item.DueDate.Date.ToString();

                ScheduledAction reminder = ScheduledActionService.Find(name);

                // Remove is only reached for an existing name.
                if (reminder != null)
                {
                    ScheduledActionService.Remove(name);
                }
            }
        }

        /// <summary>
        /// Schedules or replaces the day-of reminder for item, with the same timing and wording
        /// rules as the first half of SetReminderHourBefore but with no settings check. The caller
        /// supplies index, the position in CategoriesData of item's category, whose weekday times
        /// and NameCapital are used.
        /// </summary>
        public void SetReminderDayOf(ToDoItem item, int index)
        {
            // Key built from item.CategoryName rather than CategoriesData[index].Name, so it
            // matches the Delete methods' keys directly.
            string name = "P" + item.CategoryName + item.DueDate.Date.ToString();
            string task = item.ItemName;

            // Used both to pick the weekday and as the base the hour offsets are added to.
            DateTime latestDateTime = item.DueDate;

            bool noClassThatDay = false;
            // Only read when noClassThatDay stays false.
            DateTime hourBeforeClass = DateTime.MinValue;

            // Tasks due before today get no day-of reminder; today still qualifies.
            if (latestDateTime >= DateTime.Today)
            {
                // DayOfWeek enum names are culture independent, so these English comparisons hold
                // in any locale.
                if (latestDateTime.DayOfWeek.ToString().Equals("Monday"))
                {
                    // Empty Time11 means the 18:00 fallback will be used.
                    if (App.ViewModel.CategoriesData[index].Time11.Equals(""))
                    {
                        noClassThatDay = true;
                    }
                    else
                    {
                        // Hour minus one added to the due date: a midnight DueDate with "08:00"
                        // gives 07:00, and with "00:20" gives 23:20 on the previous day after the
                        // minute step.
                        hourBeforeClass = latestDateTime.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time11).Hour - 1);
                        hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time11).Minute);
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Tuesday"))
                {
                    // Tuesday reads Time21.
                    if (App.ViewModel.CategoriesData[index].Time21.Equals(""))
                    {
                        noClassThatDay = true;
                    }
                    else
                    {
                        // Same one-hour-earlier computation from Time21.
                        hourBeforeClass = latestDateTime.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time21).Hour - 1);
                        hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time21).Minute);
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Wednesday"))
                {
                    // Wednesday reads Time31.
                    if (App.ViewModel.CategoriesData[index].Time31.Equals(""))
                    {
                        noClassThatDay = true;
                    }
                    else
                    {
                        // Same one-hour-earlier computation from Time31.
                        hourBeforeClass = latestDateTime.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time31).Hour - 1);
                        hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time31).Minute);
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Thursday"))
                {
                    // Thursday reads Time41.
                    if (App.ViewModel.CategoriesData[index].Time41.Equals(""))
                    {
                        noClassThatDay = true;
                    }
                    else
                    {
                        // Same one-hour-earlier computation from Time41.
                        hourBeforeClass = latestDateTime.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time41).Hour - 1);
                        hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time41).Minute);
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Friday"))
                {
                    // Friday reads Time51.
                    if (App.ViewModel.CategoriesData[index].Time51.Equals(""))
                    {
                        noClassThatDay = true;
                    }
                    else
                    {
                        // Same one-hour-earlier computation from Time51.
                        hourBeforeClass = latestDateTime.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time51).Hour - 1);
                        hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time51).Minute);
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Saturday"))
                {
                    // Saturday reads Time61.
                    if (App.ViewModel.CategoriesData[index].Time61.Equals(""))
                    {
                        noClassThatDay = true;
                    }
                    else
                    {
                        // Same one-hour-earlier computation from Time61.
                        hourBeforeClass = latestDateTime.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time61).Hour - 1);
                        hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time61).Minute);
                    }
                }
                else
                {
                    // Sunday, the one remaining DayOfWeek value, reads Time71.
                    if (App.ViewModel.CategoriesData[index].Time71.Equals(""))
                    {
                        noClassThatDay = true;
                    }
                    else
                    {
                        // Same one-hour-earlier computation from Time71.
                        hourBeforeClass = latestDateTime.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[index].Time71).Hour - 1);
                        hourBeforeClass = hourBeforeClass.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[index].Time71).Minute);
                    }
                }



                // An existing reminder under this key means another task already shares the
                // category and date.
                ScheduledAction reminder = ScheduledActionService.Find(name);

                // The replacement uses plural wording and the freshly computed time.
                if (reminder != null)
                {
                    // Must precede the Add below, which reuses the same name.
                    ScheduledActionService.Remove(name);

                    Reminder todayReminder;

                    // No time on that weekday: evening reminder on the due day.
                    if (noClassThatDay)
                    {
                        todayReminder = new Reminder(name);
                        // DueDate plus 18 hours, giving 18:00 for a midnight DueDate.
                        todayReminder.BeginTime = latestDateTime.AddHours(18);
                        todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                        todayReminder.Content = "You have multiple incomplete assignments due today!";
                    }
                    else
                    {
                        // Reuses the name so the Delete methods can find it.
                        todayReminder = new Reminder(name);
                        todayReminder.BeginTime = hourBeforeClass;
                        todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                        todayReminder.Content = "Your class starts in less than an hour, and you haven't completed multiple assignments!";
                    }

                    // A past time leaves no reminder, because the old one was removed above.
                    if (todayReminder.BeginTime > DateTime.Now)
                    {
                        ScheduledActionService.Add(todayReminder);
                    }
                }
                else
                {
                    // First task for this key: the message names the task.
                    Reminder todayReminder;

                    if (noClassThatDay)
                    {
                        // Evening fallback naming the single task.
                        todayReminder = new Reminder(name);
                        todayReminder.BeginTime = latestDateTime.AddHours(18);
                        todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                        todayReminder.Content = "You have one incomplete assignment due today: " + task;
                    }
                    else
                    {
                        // One-hour-before reminder naming the single task.
                        todayReminder = new Reminder(name);
                        todayReminder.BeginTime = hourBeforeClass;
                        todayReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                        todayReminder.Content = "Your class starts in less than an hour, and you haven't completed: " + task;
                    }

                    // Only future times are scheduled.
                    if (todayReminder.BeginTime > DateTime.Now)
                    {
                        ScheduledActionService.Add(todayReminder);
                    }
                }
            }
        }

        /// <summary>
        /// Schedules or replaces the day-before reminder for item, using the same weekday-to-field
        /// mapping and latest-across-categories rule as SetReminderHourBefore, with no settings
        /// check. index selects the category whose Name builds the key and whose NameCapital is the
        /// title.
        /// </summary>
        public void SetReminderDayBefore(ToDoItem item, int index)
        {
            DateTime latestDateTime = item.DueDate;


            // The key uses CategoriesData[index].Name, while DeleteReminderDayBefore uses
            // item.CategoryName, so the two must hold the same text for deletion to find this
            // reminder.
            string nameD = "PD" + App.ViewModel.CategoriesData[index].Name + latestDateTime.Date.ToString();

            string taskD = item.ItemName;

            // Overwritten in every branch below before it is scheduled; in the many-category case
            // its MinValue start also serves as the sentinel.
            DateTime dayBefore = DateTime.MinValue;
            // Candidate time for each category during the search for the latest one.
            DateTime dayBeforeTest = DateTime.MinValue;



            // Tasks due today or earlier get no day-before reminder.
            if (latestDateTime > DateTime.Today)
            {
                // A Monday due date reads Time72, matching the Monday branch of
                // SetReminderHourBefore.
                if (latestDateTime.DayOfWeek.ToString().Equals("Monday"))
                {
                    // With one category, its Time72 plus ten minutes is used, or 15:00 when empty.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        if (App.ViewModel.CategoriesData[0].Time72.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Minute + 10);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        dayBefore = latestDateTime.AddDays(-1);
                        dayBefore = dayBefore.AddHours(15);
                    }
                    else
                    {
                        // Several categories: start from category 0's time, or the sentinel when
                        // it is empty.
                        if (App.ViewModel.CategoriesData[0].Time72.Equals(""))
                        {
                            dayBefore = DateTime.MinValue;
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time72).Minute + 10);
                        }

                        // Keeps the latest Time72 among the rest, e.g. "19:00" and "21:30" give
                        // 21:40.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time72.Equals(""))
                            {
                                dayBeforeTest = latestDateTime.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time72).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time72).Minute + 10);

                                if (dayBeforeTest > dayBefore)
                                {
                                    dayBefore = dayBeforeTest;
                                }
                            }
                        }

                        // All Time72 values empty, so the 15:00 fallback is used.
                        if (dayBefore == DateTime.MinValue)
                        {
                            dayBefore = latestDateTime.AddDays(-1).AddHours(15);
                        }
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Tuesday"))
                {
                    // Tuesday due dates read Time12.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        // Single category: its Time12 plus ten minutes, or 15:00.
                        if (!App.ViewModel.CategoriesData[0].Time12.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Minute + 10);
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        dayBefore = latestDateTime.AddDays(-1);
                        dayBefore = dayBefore.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time12, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time12.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time12).Minute + 10);
                        }
                        else
                        {
                            dayBefore = DateTime.MinValue;
                        }

                        // Keeps the latest Time12 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time12.Equals(""))
                            {
                                dayBeforeTest = latestDateTime.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time12).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time12).Minute + 10);

                                if (dayBeforeTest > dayBefore)
                                {
                                    dayBefore = dayBeforeTest;
                                }
                            }
                        }

                        // Fallback to 15:00 when every Time12 is empty.
                        if (dayBefore == DateTime.MinValue)
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Wednesday"))
                {
                    // Wednesday due dates read Time22.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        if (!App.ViewModel.CategoriesData[0].Time22.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Minute + 10);
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        dayBefore = latestDateTime.AddDays(-1);
                        dayBefore = dayBefore.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time22, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time22.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time22).Minute + 10);
                        }
                        else
                        {
                            dayBefore = DateTime.MinValue;
                        }

                        // Keeps the latest Time22 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time22.Equals(""))
                            {
                                dayBeforeTest = latestDateTime.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time22).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time22).Minute + 10);

                                if (dayBeforeTest > dayBefore)
                                {
                                    dayBefore = dayBeforeTest;
                                }
                            }
                        }

                        // Fallback to 15:00 when every Time22 is empty.
                        if (dayBefore == DateTime.MinValue)
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Thursday"))
                {
                    // Thursday due dates read Time32.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        if (!App.ViewModel.CategoriesData[0].Time32.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Minute + 10);
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        dayBefore = latestDateTime.AddDays(-1);
                        dayBefore = dayBefore.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time32, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time32.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time32).Minute + 10);
                        }
                        else
                        {
                            dayBefore = DateTime.MinValue;
                        }

                        // Keeps the latest Time32 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time32.Equals(""))
                            {
                                dayBeforeTest = latestDateTime.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time32).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time32).Minute + 10);

                                if (dayBeforeTest > dayBefore)
                                {
                                    dayBefore = dayBeforeTest;
                                }
                            }
                        }

                        // Fallback to 15:00 when every Time32 is empty.
                        if (dayBefore == DateTime.MinValue)
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Friday"))
                {
                    // Friday due dates read Time42.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        if (!App.ViewModel.CategoriesData[0].Time42.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Minute + 10);
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        dayBefore = latestDateTime.AddDays(-1);
                        dayBefore = dayBefore.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time42, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time42.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time42).Minute + 10);
                        }
                        else
                        {
                            dayBefore = DateTime.MinValue;
                        }

                        // Keeps the latest Time42 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time42.Equals(""))
                            {
                                dayBeforeTest = latestDateTime.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time42).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time42).Minute + 10);

                                if (dayBeforeTest > dayBefore)
                                {
                                    dayBefore = dayBeforeTest;
                                }
                            }
                        }

                        // Fallback to 15:00 when every Time42 is empty.
                        if (dayBefore == DateTime.MinValue)
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                }
                else if (latestDateTime.DayOfWeek.ToString().Equals("Saturday"))
                {
                    // Saturday due dates read Time52.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        if (!App.ViewModel.CategoriesData[0].Time52.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Minute + 10);
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        dayBefore = latestDateTime.AddDays(-1);
                        dayBefore = dayBefore.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time52, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time52.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time52).Minute + 10);
                        }
                        else
                        {
                            dayBefore = DateTime.MinValue;
                        }

                        // Keeps the latest Time52 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time52.Equals(""))
                            {
                                dayBeforeTest = latestDateTime.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time52).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time52).Minute + 10);

                                if (dayBeforeTest > dayBefore)
                                {
                                    dayBefore = dayBeforeTest;
                                }
                            }
                        }

                        // Fallback to 15:00 when every Time52 is empty.
                        if (dayBefore == DateTime.MinValue)
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                }
                else
                {
                    // Sunday due dates read Time62.
                    if (App.ViewModel.CategoriesData.Count == 1)
                    {
                        if (!App.ViewModel.CategoriesData[0].Time62.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Minute + 10);
                        }
                        else
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                    else if (App.ViewModel.CategoriesData.Count == 0)
                    {
                        dayBefore = latestDateTime.AddDays(-1);
                        dayBefore = dayBefore.AddHours(15);
                    }
                    else
                    {
                        // Seeds the maximum from category 0's Time62, or the sentinel.
                        if (!App.ViewModel.CategoriesData[0].Time62.Equals(""))
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Hour);
                            dayBefore = dayBefore.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[0].Time62).Minute + 10);
                        }
                        else
                        {
                            dayBefore = DateTime.MinValue;
                        }

                        // Keeps the latest Time62 among the remaining categories.
                        for (int i = 1; i < App.ViewModel.CategoriesData.Count; i++)
                        {
                            if (!App.ViewModel.CategoriesData[i].Time62.Equals(""))
                            {
                                dayBeforeTest = latestDateTime.AddDays(-1);
                                dayBeforeTest = dayBeforeTest.AddHours(DateTime.Parse(App.ViewModel.CategoriesData[i].Time62).Hour);
                                dayBeforeTest = dayBeforeTest.AddMinutes(DateTime.Parse(App.ViewModel.CategoriesData[i].Time62).Minute + 10);

                                if (dayBeforeTest > dayBefore)
                                {
                                    dayBefore = dayBeforeTest;
                                }
                            }
                        }

                        // Fallback to 15:00 when every Time62 is empty.
                        if (dayBefore == DateTime.MinValue)
                        {
                            dayBefore = latestDateTime.AddDays(-1);
                            dayBefore = dayBefore.AddHours(15);
                        }
                    }
                }

                // An existing PD reminder means at least one other task for this category and date
                // was scheduled earlier.
                ScheduledAction reminder = ScheduledActionService.Find(nameD);

                // Replaced with plural wording at the newly computed time.
                if (reminder != null)
                {
                    // Freed before re-adding under the same name.
                    ScheduledActionService.Remove(nameD);
                    Reminder dayBeforeReminder = new Reminder(nameD);
                    dayBeforeReminder.BeginTime = dayBefore;
                    dayBeforeReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                    dayBeforeReminder.Content = "You have multiple items due tomorrow for this class.";

                    if (dayBeforeReminder.BeginTime > DateTime.Now)
                    {
                        ScheduledActionService.Add(dayBeforeReminder);
                    }
                }
                else
                {
                    // First task for this key: the message names the task.
                    Reminder dayBeforeReminder = new Reminder(nameD);
                    dayBeforeReminder.BeginTime = dayBefore;
                    dayBeforeReminder.Title = App.ViewModel.CategoriesData[index].NameCapital;
                    dayBeforeReminder.Content = "You have one assigment due tomorrow: " + taskD;

                    // Not scheduled once the time has passed, e.g. a task due tomorrow entered
                    // after the computed time today.
                    if (dayBeforeReminder.BeginTime > DateTime.Now)
                    {
                        ScheduledActionService.Add(dayBeforeReminder);
                    }
                }
            }
        }

        /************** EXAMS *******************/
        public void SetExamReminder(DateTime dateAndTime, ExamItem exam)
        {            
                // The key joins category, the full exam Date string including its time of day, and
                // the exam name. IsReminderSet, GetExamReminderDate, GetExamReminderTime and
                // DeleteExamReminder rebuild it identically, so changing any of these fields after
                // scheduling loses track of the reminder.
                string name = "E" + exam.Category + exam.Date.ToString() + exam.Name;  
            
                string descriptionD = "";
                // Empty Details gets a fixed default text, so the reminder never has empty
                // content.
                if (exam.Details.Equals(""))
                {
                    descriptionD = "You have an exam!";
                }
                else
                {
                    descriptionD = exam.Details;
                }

                // Unlike the to-do reminders, no Find or Remove runs first and BeginTime is not
                // compared with now; callers can use IsReminderSet to check for an existing
                // reminder beforehand.
                Reminder reminder = new Reminder(name);
                reminder.Content = descriptionD;
                // The exam's own name is the title, not a category name.
                reminder.Title = exam.Name;
                
		        //set the beginning time for the reminder
                reminder.BeginTime = dateAndTime;

		        //Add our constructed reminder to the scheduler.
                ScheduledActionService.Add(reminder);
            
        }

        /// <summary>
        /// Reports whether the scheduler currently holds a reminder under the exam's key; callers
        /// can use it before the Get methods, which need the reminder to exist.
        /// </summary>
        public bool IsReminderSet(ExamItem exam)
        {
            string name = "E" + exam.Category + exam.Date.ToString() + exam.Name;

            // Find returns null for a name that was never added or has been removed.
            ScheduledAction reminder = ScheduledActionService.Find(name);
            
            if (reminder != null)
            {

                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// Returns only the calendar date of the stored reminder time, with the time of day set to
        /// midnight.
        /// </summary>
        public DateTime GetExamReminderDate(ExamItem exam)
        {
            string name = "E" + exam.Category + exam.Date.ToString() + exam.Name;

            ScheduledAction reminder = ScheduledActionService.Find(name);

            // Find returns null when no reminder exists, and reading BeginTime from null throws
            // NullReferenceException, so call this only after IsReminderSet returns true.
            return reminder.BeginTime.Date;
        }

        /// <summary>
        /// Returns the stored reminder's full BeginTime, date and time of day, for display or
        /// editing.
        /// </summary>
        public DateTime GetExamReminderTime(ExamItem exam)
        {
            string name = "E" + exam.Category + exam.Date.ToString() + exam.Name;

            ScheduledAction reminder = ScheduledActionService.Find(name);

            // Throws NullReferenceException when no reminder exists under the key, the same
            // precondition as GetExamReminderDate.
            return reminder.BeginTime;
        }

        /// <summary>
        /// Removes the exam's reminder by its rebuilt key.
        /// </summary>
        public void DeleteExamReminder(ExamItem exam)
        {
            string name = "E" + exam.Category + exam.Date.ToString() + exam.Name;

            // Unlike the to-do deletions, no Find check guards this Remove, so the outcome for a
            // name that is not registered rests on the scheduler's own behaviour.
            ScheduledActionService.Remove(name);
        }

    }
}
