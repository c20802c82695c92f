using System;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    public partial class EditHomework : PhoneApplicationPage
    {
        public EditHomework()
        {
            InitializeComponent();
            DataContext = App.ViewModel;
        }

        /// <summary>
        /// Both flags make their setup run once. Later arrivals at the page, or later loads of the
        /// picker, keep what the user has changed instead of resetting it from the stored item.
        /// </summary>
        bool notLoaded = true;
        bool categoryNotSet = true;
        ToDoItem item;

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (notLoaded)
            {
                item = App.MyStorage.GetToDoItem();

                textBoxTitle.Text = item.ItemName;
                textBoxDetails.Text = item.Details;
                datePickerDueDate.Value = item.DueDate;

                notLoaded = false;
            }
        }

        private void categoriesListPicker_Loaded(object sender, RoutedEventArgs e)
        {
            if (categoryNotSet)
            {
                // IndexOf gives -1 when the item's category is not in CategoriesData, which leaves
                // the picker with nothing selected.
                categoriesListPicker.SelectedIndex = App.ViewModel.CategoriesData.IndexOf(item.Category);
            }
            categoryNotSet = false;
        }

        private void appBarSave_Click(object sender, EventArgs e)
        {
            if (textBoxTitle.Text.Length > 0)
            {
                ReminderCreator reminderCreator = new ReminderCreator();
                ToDoCategory category = App.ViewModel.CategoriesData[categoriesListPicker.SelectedIndex];
                // The old category is kept before the item's fields are overwritten, so the move
                // below can still rebuild its homework set.
                ToDoCategory oldCategory = item.Category;

                // Take the item's reminders away as completing it does; saving sets them again as adding does.
                if (!item.IsComplete)
                {
                    item.IsComplete = true;
                    reminderCreator.DeleteReminder(item);
                    reminderCreator.DeleteReminderDayBefore(item);
                    // IsComplete is set back before the fields below are written, so they take the
                    // unfinished branch.
                    item.IsComplete = false;
                }

                // For example, a class named Maths gives "Maths - due " followed by the new due
                // date's short form.
                string subTitle = category.Name + " - due " + datePickerDueDate.Value.Value.ToShortDateString();
                item.ItemName = textBoxTitle.Text;
                // Each pair keeps the text in exactly one field, chosen by IsComplete. An
                // unfinished item titled Essay gets ItemNameIncomplete "Essay" and
                // ItemNameComplete "".
                item.ItemNameIncomplete = item.IsComplete ? "" : textBoxTitle.Text;
                item.ItemNameComplete = item.IsComplete ? textBoxTitle.Text : "";
                item.SubTitleIncomplete = item.IsComplete ? "" : subTitle;
                item.SubTitleComplete = item.IsComplete ? subTitle : "";
                item.CategoryName = category.Name;
                item.Details = textBoxDetails.Text;
                item.DueDate = datePickerDueDate.Value.Value;

                // Move the item to its new class: both classes' homework sets are made anew from
                // the items' class names (adding homework sets only the item's side), then their lists.
                if (oldCategory != category)
                {
                    oldCategory.ToDos.Assign(App.ViewModel.AllToDoItems.Where(t => t.CategoryName == oldCategory.Name).ToList());
                    category.ToDos.Assign(App.ViewModel.AllToDoItems.Where(t => t.CategoryName == category.Name).ToList());
                    App.ViewModel.ReloadClassCollectionFromDB(oldCategory.Index.Length);
                    App.ViewModel.ReloadClassCollectionFromDB(category.Index.Length);
                }
                // One save commits the field changes and any move between classes together.
                App.ViewModel.SaveChangesToDB();

                if (!item.IsComplete)
                {
                    // Only unfinished items get a reminder again. It uses the picker's position,
                    // the typed title and the newly stored due date.
                    reminderCreator.SetReminderHourBefore(categoriesListPicker.SelectedIndex, textBoxTitle.Text, item.DueDate);
                }

                NavigationService.GoBack();
            }
            else
            {
                // Nothing on the item has been touched yet, so the page stays as the user left it.
                MessageBox.Show("You must enter a title!", "Error!", MessageBoxButton.OK);
            }
        }

        private void appBarCancel_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack();
        }
    }
}
