/*
 * A form page that adds an exam: on save it checks the title and the reminder time, builds an
 * ExamItem from the controls, hands it to App.ViewModel.AddExam and, if the reminder box is
 * ticked, schedules a reminder before going back. While the box is unticked, the reminder date
 * follows the due date.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;
using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    public partial class AddExam : PhoneApplicationPage
    {
        public AddExam()
        {
            InitializeComponent();
            DataContext = App.ViewModel;
        }

        private void datePickerDueDate_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            // The lifted negation turns an unticked box (false) into true, so the due date is
            // copied only then; a null state gives null and copies nothing.
            if (!checkBoxReminder.IsChecked == true)
            {
                datePickerReminder.Value = datePickerDueDate.Value;
            }
        }

        private void checkBoxReminder_Click(object sender, RoutedEventArgs e)
        {
            stackPanelReminder.Visibility = checkBoxReminder.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        }

        private void appBarSave_Click(object sender, EventArgs e)
        {
            // This joins the reminder picker's day with the time picker's time of day, so a day at
            // midnight plus 14:30 gives that day at 14:30. It is worked out even when no reminder
            // is wanted.
            DateTime reminderTime = datePickerReminder.Value.Value.Date + timePickerReminder.Value.Value.TimeOfDay;
            if (textBoxTitle.Text.Length == 0)
            {
                MessageBox.Show("You must enter a title!", "Error!", MessageBoxButton.OK);
            }
            else if (checkBoxReminder.IsChecked == true && reminderTime < DateTime.Now)
            {
                MessageBox.Show("You must set the reminder to be in the future, not the past!", "Reminder Error", MessageBoxButton.OK);
            }
            else
            {
                // The picker's index must fall within CategoriesData, since the class is looked up
                // by position.
                string className = App.ViewModel.CategoriesData[categoriesListPicker.SelectedIndex].Name;
                ExamItem exam = new ExamItem
                {
                    Name = textBoxTitle.Text,
                    Category = className,
                    Details = textBoxDetails.Text,
                    Date = datePickerDueDate.Value.Value,
                    SubTitle = className + " - on " + datePickerDueDate.Value.Value.ToShortDateString()
                };
                App.ViewModel.AddExam(exam);

                if (checkBoxReminder.IsChecked == true)
                {
                    // reminderTime has already been checked to lie in the future, because the box
                    // is ticked.
                    new ReminderCreator().SetExamReminder(reminderTime, exam);
                }

                NavigationService.GoBack();
            }
        }

        private void appBarCancel_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack();
        }
    }
}
