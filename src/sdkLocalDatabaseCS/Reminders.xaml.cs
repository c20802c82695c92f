/*
 * Reminder settings page: two toggles are seeded from the first settings record, and on the back
 * key the scheduled reminders are reconciled with the toggles before saving. Turning a toggle off
 * deletes all reminders of that kind. Turning it on schedules one for every incomplete to-do item,
 * passing the index of the item's category in CategoriesData. The stored flags are compared with
 * the toggles before they are overwritten, so reconciliation must run ahead of the assignments,
 * the database save and the manual back navigation at the end.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.ComponentModel;

using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    public partial class ReminderDayBefore : PhoneApplicationPage
    {
        public ReminderDayBefore()
        {
            InitializeComponent();
            // Both toggles start from SettingsItems[0], the only settings record read here; the
            // stored flags stay as they are until the page is left.
            toggleSwitchDayBefore.IsChecked = App.ViewModel.SettingsItems[0].ReminderDayBefore;
            toggleSwitchDayOf.IsChecked = App.ViewModel.SettingsItems[0].ReminderDayOf;
        }
        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            base.OnBackKeyPress(e);
            ReminderCreator reminderCreator = new ReminderCreator();
        
            // Only a change from stored true to toggle off deletes reminders; if flag and toggle
            // agree, nothing is removed.
            if (App.ViewModel.SettingsItems[0].ReminderDayOf == true)
            {
                if(toggleSwitchDayOf.IsChecked == false)
                {
                    reminderCreator.DeleteAllRemindersDayOf();
                }
            }
            if (App.ViewModel.SettingsItems[0].ReminderDayBefore == true)
            {
                if(toggleSwitchDayBefore.IsChecked == false)
                {
                    reminderCreator.DeleteAllRemindersDayBefore();
                }
            }

            // Only a change from stored false to toggle on schedules reminders, so a toggle that
            // was already on does not schedule them a second time.
            if (App.ViewModel.SettingsItems[0].ReminderDayOf == false)
            {
                if (toggleSwitchDayOf.IsChecked == true)
                {
                    int setIndex = 0;
                    for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                    {
                        if (App.ViewModel.AllToDoItems[i].IsComplete == false)
                        {
                            // Searches for the category whose Name equals the item's CategoryName;
                            // e.g. with categories [Math, History] and an item in History,
                            // setIndex becomes 1.
                            for (int j = 0; j < App.ViewModel.CategoriesData.Count; j++)
                            {
                                if (App.ViewModel.AllToDoItems[i].CategoryName.Equals(App.ViewModel.CategoriesData[j].Name))
                                {
                                    setIndex = j;
                                    // Setting j to Count ends the search at the first matching
                                    // category.
                                    j = App.ViewModel.CategoriesData.Count;
                                }

                            }
                            ToDoItem item = App.ViewModel.AllToDoItems[i];
                            reminderCreator.SetReminderDayOf(item, setIndex);
                        }
                    }
                }
            }
            if (App.ViewModel.SettingsItems[0].ReminderDayBefore == false)
            {
                if (toggleSwitchDayBefore.IsChecked == true)
                {
                    int setIndex = 0;
                    for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                    {
                        if (App.ViewModel.AllToDoItems[i].IsComplete == false)
                        {
                            for (int j = 0; j < App.ViewModel.CategoriesData.Count; j++)
                            {
                                if (App.ViewModel.AllToDoItems[i].CategoryName.Equals(App.ViewModel.CategoriesData[j].Name))
                                {
                                    setIndex = j;
                                    j = App.ViewModel.CategoriesData.Count;
                                }
                            }
                            ToDoItem item = App.ViewModel.AllToDoItems[i];
                            reminderCreator.SetReminderDayBefore(item, setIndex);
                        }
                    }
                }
            }

            // These assignments must come after the comparisons above, which read the old stored
            // flags.
            App.ViewModel.SettingsItems[0].ReminderDayBefore = (bool)toggleSwitchDayBefore.IsChecked;
            App.ViewModel.SettingsItems[0].ReminderDayOf = (bool)toggleSwitchDayOf.IsChecked;
            App.ViewModel.SaveChangesToDB();
            // Cancelling the default back handling lets navigation happen here, after the save has
            // run.
            e.Cancel = true;
            NavigationService.GoBack();
        }
    }
}
