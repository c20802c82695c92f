/*
 * Edits an existing exam entry handed over through App.MyStorage, including an optional reminder.
 * On first navigation, OnNavigatedTo copies the stored ExamItem into the title, details and date
 * controls, labels the date relative to today and restores the reminder controls if
 * ReminderCreator reports one. The category picker's Loaded handler selects the category whose
 * name matches the exam's. Save checks the title and reminder time, removes any old reminder,
 * writes the controls back into the same ExamItem, saves through App.ViewModel, sets a new
 * reminder if checked and navigates back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    public partial class EditExam : PhoneApplicationPage
    {
        public EditExam()
        {
            InitializeComponent();
            // Bindings declared in XAML resolve against the shared view model.
            DataContext = App.ViewModel;
        }

        /// <summary>
        /// Lets only the first navigation load the stored exam, so returning to the page does not
        /// overwrite the user's unsaved edits with the stored values.
        /// </summary>
        bool notLoaded = true;
        /// <summary>
        /// Loaded can fire more than once; only the first firing sets the picker, so a later firing
        /// does not undo the user's choice.
        /// </summary>
        bool categoryNotSet = true;
        /// <summary>
        /// Taken from App.MyStorage, which must hold an exam before this page opens, or item.Name
        /// throws. Save changes this same object, and SaveChangesToDB then persists it.
        /// </summary>
        ExamItem item;
        /// <summary>
        /// Stays 0 when no category name matches, so the first category is selected in that case.
        /// </summary>
        int selectedClassIndex;

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (notLoaded)
            {
                item = App.MyStorage.GetExamItem();

                textBoxTitle.Text = item.Name;
                textBoxDetails.Text = item.Details;
                datePickerDueDate.Value = item.Date;
                // Label cases, with today a Monday: Monday gives "Today", Tuesday gives
                // "Tomorrow", Thursday gives "this Thursday", and a date 7 to 13 days ahead gives
                // "next" plus the weekday. A date exactly 7 days ahead counts as "next", and 14 or
                // more days ahead gives plain "Date".
                if (datePickerDueDate.Value.Value == DateTime.Today.Date)
                {
                    textBlockDueDate.Text = "Date - Today";
                }
                else if (datePickerDueDate.Value.Value == DateTime.Today.AddDays(1).Date)
                {
                    textBlockDueDate.Text = "Date - Tomorrow";
                }
                else if (datePickerDueDate.Value.Value < DateTime.Today.Date)
                {
                    textBlockDueDate.Text = "Date - In the past!";
                }
                else if ((datePickerDueDate.Value.Value > DateTime.Today.AddDays(1).Date) && (datePickerDueDate.Value.Value < DateTime.Today.AddDays(7)))
                {
                    textBlockDueDate.Text = "Date - this " + datePickerDueDate.Value.Value.DayOfWeek;
                }
                else if ((datePickerDueDate.Value.Value >= DateTime.Today.AddDays(7)) && (datePickerDueDate.Value.Value < DateTime.Today.AddDays(14)))
                {
                    textBlockDueDate.Text = "Date - next " + datePickerDueDate.Value.Value.DayOfWeek;
                }
                else
                {
                    textBlockDueDate.Text = "Date";
                }

                ReminderCreator reminderCreator = new ReminderCreator();

                // The reminder date and time pickers are filled only when a reminder already
                // exists for this exam; otherwise they keep their XAML defaults.
                if (reminderCreator.IsReminderSet(item))
                {
                    checkBoxReminder.IsChecked = true;
                    stackPanelReminder.Visibility = Visibility.Visible;
                    datePickerReminder.Value = reminderCreator.GetExamReminderDate(item);
                    timePickerReminder.Value = reminderCreator.GetExamReminderTime(item);
                }

                notLoaded = false;
            }
        }

        private void textBoxTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Focus();
            }
        }

        private void textBoxTitle_Loaded(object sender, RoutedEventArgs e)
        {
            if (textBoxTitle.Text.Equals(""))
            {
                //open keyboard if title is empty
                textBoxTitle.Focus();
            }
        }

        private void categoriesListPicker_Loaded(object sender, RoutedEventArgs e)
        {
            if (categoryNotSet)
            {
                // Setting i to Count ends the loop at the first name match. The loop relies on
                // item having been loaded in OnNavigatedTo.
                for (int i = 0; i < App.ViewModel.CategoriesData.Count; i++)
                {
                    if (App.ViewModel.CategoriesData[i].Name.Equals(item.Category))
                    {
                        selectedClassIndex = i;
                        i = App.ViewModel.CategoriesData.Count;
                    }
                }
                categoriesListPicker.SelectedIndex = selectedClassIndex;
            }
            categoryNotSet = false;
        }

        /// <summary>
        /// Repeats the relative-date labelling from OnNavigatedTo each time the user picks a new
        /// due date.
        /// </summary>
        private void datePickerDueDate_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (datePickerDueDate.Value.Value == DateTime.Today.Date)
            {
                textBlockDueDate.Text = "Date - Today";
            }
            else if (datePickerDueDate.Value.Value == DateTime.Today.AddDays(1).Date)
            {
                textBlockDueDate.Text = "Date - Tomorrow";
            }
            else if (datePickerDueDate.Value.Value < DateTime.Today.Date)
            {
                textBlockDueDate.Text = "Date - In the past!";
            }
            else if ((datePickerDueDate.Value.Value > DateTime.Today.AddDays(1).Date) && (datePickerDueDate.Value.Value < DateTime.Today.AddDays(7)))
            {
                textBlockDueDate.Text = "Date - this " + datePickerDueDate.Value.Value.DayOfWeek;
            }
            else if ((datePickerDueDate.Value.Value >= DateTime.Today.AddDays(7)) && (datePickerDueDate.Value.Value < DateTime.Today.AddDays(14)))
            {
                textBlockDueDate.Text = "Date - next " + datePickerDueDate.Value.Value.DayOfWeek;
            }
            else
            {
                textBlockDueDate.Text = "Date";
            }

            // For the nullable IsChecked, this is true only when the box is unchecked, not when it
            // is null. While unchecked, the reminder date follows the due date, so ticking the box
            // later starts from the due date.
            if (!checkBoxReminder.IsChecked == true)
            {
                datePickerReminder.Value = datePickerDueDate.Value;
            }
        }

        private void appBarSave_Click(object sender, EventArgs e)
        {
            // An empty title blocks the save and shows an error.
            if (textBoxTitle.Text.Length > 0)
            {
                bool continueSave = false;
                if (checkBoxReminder.IsChecked == true)
                {
                    // A reminder dated before today is rejected. A reminder dated today is
                    // rejected only if its time has passed: at 14:00, a 13:30 reminder fails and a
                    // 15:00 one passes. Any later date passes whatever its time.
                    if (datePickerReminder.Value.Value < DateTime.Today)
                    {
                        continueSave = false;
                    }
                    else if(datePickerReminder.Value.Value == DateTime.Today)
                    {
                        if (datePickerReminder.Value.Value.Date + timePickerReminder.Value.Value.TimeOfDay < DateTime.Now)
                        {
                            continueSave = false;
                        }
                        else
                        {
                            continueSave = true;
                        }
                    }
                    else 
                    {
                        continueSave = true;
                    }
                }
                else
                {
                    continueSave = true;
                }
                if(continueSave)
                {

                    ReminderCreator reminderCreator = new ReminderCreator();

                    // Any existing reminder is removed first, so unticking the box clears it and
                    // ticking it replaces it with one at the new time.
                    if (reminderCreator.IsReminderSet(item))
                    {
                        reminderCreator.DeleteExamReminder(item);
                    }

                    item.Name = textBoxTitle.Text;
                    item.Category = App.ViewModel.CategoriesData[categoriesListPicker.SelectedIndex].Name;
                    item.Details = textBoxDetails.Text;
                    item.Date = datePickerDueDate.Value.Value;
                    // Subtitle example: category "Math" with a due date shown as 5/3/2024 gives
                    // "Math - on 5/3/2024", using the short date format of the current culture.
                    item.SubTitle = App.ViewModel.CategoriesData[categoriesListPicker.SelectedIndex].Name + " - on " + datePickerDueDate.Value.Value.ToShortDateString();
                    App.ViewModel.SaveChangesToDB();

                    if (checkBoxReminder.IsChecked == true)
                    {
                        // The reminder time is the reminder date plus the picker's hours and
                        // minutes; seconds are dropped. For 10:45 this adds 45 minutes and 10
                        // hours, which assumes the date value is at midnight.
                        reminderCreator.SetExamReminder(datePickerReminder.Value.Value.AddMinutes(timePickerReminder.Value.Value.Minute).AddHours(timePickerReminder.Value.Value.Hour), item);
                    }

                    NavigationService.GoBack();
                }
                else
                {
                    MessageBox.Show("You must set the reminder to be in the future, not the past!", "Reminder Error", MessageBoxButton.OK);
                }
            }
            else
            {
                MessageBox.Show("You must enter a title!", "Error!", MessageBoxButton.OK);
            }
        }

        private void appBarCancel_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack();
        }

        /// <summary>
        /// Ticking the box reveals the reminder panel with a slide-in transition that stops itself
        /// when it completes; unticking hides the panel at once without animation.
        /// </summary>
        private void checkBoxReminder_Click(object sender, RoutedEventArgs e)
        {
            if (checkBoxReminder.IsChecked == true)
            {
                stackPanelReminder.Visibility = Visibility.Visible;
                SlideTransition slideTransition = new SlideTransition();
                slideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = slideTransition.GetTransition(stackPanelReminder);
                transition.Completed += delegate
                {
                    transition.Stop();
                };
                transition.Begin();
            }
            else
            {
                stackPanelReminder.Visibility = Visibility.Collapsed;
            }
        }
    }
}
