using System;
using System.Windows;
using Microsoft.Phone.Controls;
using LocalDatabaseSample.ViewModel;
using LocalDatabaseSample.Model;
using System.Windows.Input;
using Microsoft.Phone.Scheduler;

namespace sdkLocalDatabaseCS
{
    public partial class NewTaskPage : PhoneApplicationPage
    {
        /// <summary>
        /// Class index parsed from the selectedItem query value, set only when that value is
        /// present.
        /// </summary>
        int trueIndex;
        /// <summary>
        /// Keeps the first-homework tip to at most one showing per page instance.
        /// </summary>
        bool firstMessage = true;
        /// <summary>
        /// Lets the stored class index be applied only on the picker's first Loaded, so a later
        /// Loaded does not overwrite a class the user picked.
        /// </summary>
        bool categoryNotPicked = true;

        // Constructor
        public NewTaskPage()
        {
            InitializeComponent();

            DataContext = App.ViewModel;
            DateTime d = App.MyStorage.datePickerDateGet();
            datePickerDueDate.Value = d;
            // Order matters: the exact today and tomorrow matches win before the range tests. If
            // today is Monday, Wednesday gives "this Wednesday", Today+7 gives "next Monday",
            // Today+8 gives "next Tuesday", and Today+14 or later falls through to plain "Due
            // Date".
            if (d == DateTime.Today.Date)
                textBlockDueDate.Text = "Due Date - Today";
            else if (d == DateTime.Today.AddDays(1).Date)
                textBlockDueDate.Text = "Due Date - Tomorrow";
            else if (d < DateTime.Today.Date)
                textBlockDueDate.Text = "Due Date - Overdue!";
            else if (d > DateTime.Today.AddDays(1).Date && d < DateTime.Today.AddDays(7))
                textBlockDueDate.Text = "Due Date - this " + datePickerDueDate.Value.Value.DayOfWeek.ToString();
            else if (d >= DateTime.Today.AddDays(7) && d < DateTime.Today.AddDays(14))
                textBlockDueDate.Text = "Due Date - next " + datePickerDueDate.Value.Value.DayOfWeek.ToString();
            else
                textBlockDueDate.Text = "Due Date";
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            string selectedIndex = "";
            if (NavigationContext.QueryString.TryGetValue("selectedItem", out selectedIndex))
            {
                // int.Parse throws if the value is not a whole number.
                trueIndex = int.Parse(selectedIndex);

                textBlockClass.Visibility = System.Windows.Visibility.Collapsed;
                categoriesListPicker.Visibility = System.Windows.Visibility.Collapsed;

                // Writes the fixed class into the same stored index that
                // categoriesListPicker_Loaded reads. If that Loaded runs afterwards, the hidden
                // picker still selects this class, which the OK handler relies on.
                App.MyStorage.categoriesListPickerSetIndex(trueIndex);

                ApplicationTitle.Text = App.ViewModel.CategoriesData[trueIndex].NameCapital;


            }
        }

        private void appBarOkButton_Click(object sender, EventArgs e)
        {
            // Only an empty title is rejected. A title of spaces passes.
            if (newTaskNameTextBox.Text.Length > 0)
            {
                // The item starts out incomplete, so the complete-state name and subtitle are
                // empty. Category comes from the picker's SelectedItem, while CategoryName and the
                // subtitle index CategoriesData by SelectedIndex, so both rely on the picker's
                // items being in CategoriesData order.
                ToDoItem newToDoItem = new ToDoItem
                {
                    ItemName = newTaskNameTextBox.Text,
                    ItemNameIncomplete = newTaskNameTextBox.Text,
                    ItemNameComplete = "",
                    Category = (ToDoCategory)categoriesListPicker.SelectedItem,
                    CategoryName = App.ViewModel.CategoriesData[categoriesListPicker.SelectedIndex].Name,
                    Details = textBoxDetails.Text,
                    DueDate = datePickerDueDate.Value.Value,
                    SubTitleIncomplete = App.ViewModel.CategoriesData[categoriesListPicker.SelectedIndex].Name + " - due " + datePickerDueDate.Value.Value.ToShortDateString(),
                    SubTitleComplete = ""
                };

                int index = App.ViewModel.CategoriesData[categoriesListPicker.SelectedIndex].Index.Length;

                App.ViewModel.AddToDoItem(newToDoItem, index);

                // Remembering the class and date here is what lets the next new-assignment page
                // open with the same choices, through the constructor and the picker's Loaded
                // handler.
                App.MyStorage.categoriesListPickerSetIndex(categoriesListPicker.SelectedIndex);
                App.MyStorage.datePickerDateSet(datePickerDueDate.Value.Value);

                ReminderCreator reminderCreator = new ReminderCreator();

                reminderCreator.SetReminderHourBefore(categoriesListPicker.SelectedIndex, newTaskNameTextBox.Text, datePickerDueDate.Value.Value);

                // The explanation appears only for the first saved assignment. The flag is cleared
                // before SaveChangesToDB runs.
                if (App.ViewModel.SettingsItems[0].FirstHomework)
                {
                    MessageBox.Show("Reminders were automatically created. " +
                        "If the assignment is not completed a day before it is due, you will receive a reminder after your last class on that day, or at 3:00 PM. " +
                        "If your assignment still isn't completed by the day it's due, you will receive another reminder an hour before your class, or at 6:00 PM if there is no class on the assigned day! " +
                        "You can turn the reminders off in the settings.", "Reminder Info", MessageBoxButton.OK);
                    App.ViewModel.SettingsItems[0].FirstHomework = false;
                }

                App.ViewModel.SaveChangesToDB();

                // Navigate back to the main page
                if (NavigationService.CanGoBack)
                    NavigationService.GoBack();
            }
            else
            {
                MessageBox.Show("You must enter a title!", "Error!", MessageBoxButton.OK);
            }
        }

        private void appBarCancelButton_Click(object sender, EventArgs e)
        {
            if (NavigationService.CanGoBack)
                NavigationService.GoBack();
        }

        private void newTaskNameTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the title only while it is empty, so the keyboard comes up for a fresh
            // entry.
            if (newTaskNameTextBox.Text.Equals(""))
            {
                newTaskNameTextBox.Focus();
            }
        }

        private void newTaskNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the title jumps to the details box instead of inserting anything.
            if (e.Key == Key.Enter)
            {
                textBoxDetails.Focus();
            }
        }

        private void datePickerDueDate_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            // Repeats the constructor's labelling so the text follows each new date choice.
            DateTime d = datePickerDueDate.Value.Value;
            if (d == DateTime.Today.Date)
                textBlockDueDate.Text = "Due Date - Today";
            else if (d == DateTime.Today.AddDays(1).Date)
                textBlockDueDate.Text = "Due Date - Tomorrow";
            else if (d < DateTime.Today.Date)
                textBlockDueDate.Text = "Due Date - Overdue!";
            else if (d > DateTime.Today.AddDays(1).Date && d < DateTime.Today.AddDays(7))
                textBlockDueDate.Text = "Due Date - this " + datePickerDueDate.Value.Value.DayOfWeek.ToString();
            else if (d >= DateTime.Today.AddDays(7) && d < DateTime.Today.AddDays(14))
                textBlockDueDate.Text = "Due Date - next " + datePickerDueDate.Value.Value.DayOfWeek.ToString();
            else
                textBlockDueDate.Text = "Due Date";
        }

        private void textBoxDetails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // When the picker is hidden because the class came from the query string, focus
                // moves to the page, taking it off the details box.
                if (categoriesListPicker.Visibility == System.Windows.Visibility.Visible)
                {
                    categoriesListPicker.Focus();
                    categoriesListPicker.Open();
                }
                else
                {
                    this.Focus();
                }
            }
        }

        private void categoriesListPicker_Loaded(object sender, RoutedEventArgs e)
        {
            if (categoryNotPicked)
            {
                // The stored index is applied only if it is still in range. For example, a stored
                // 5 with only 3 classes leaves the picker's default selection.
                if (App.MyStorage.categoriesListPickerGetIndex() < App.ViewModel.CategoriesList.Count)
                    categoriesListPicker.SelectedIndex = App.MyStorage.categoriesListPickerGetIndex();
            }
            categoryNotPicked = false;
        }

        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // The tip appears only while no homework has been saved yet, and only on the first
            // Loaded of this page instance.
            if (App.ViewModel.SettingsItems[0].FirstHomework && firstMessage)
            {
                MessageBox.Show("When adding homework assignments, press Enter to quickly skip to the next text box. The app will remember your previous selected class and due date, so you can quickly add multiple assignments without changing them!", "New Assignment", MessageBoxButton.OK);
            }
            firstMessage = false;
        }
    }
}
