using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using LocalDatabaseSample.ViewModel;
using LocalDatabaseSample.Model;
using Microsoft.Phone.Shell;

namespace sdkLocalDatabaseCS
{
    public partial class ViewHomework : PhoneApplicationPage
    {
        ToDoItem item = App.MyStorage.GetToDoItem(); // Receives information from the Shared Storage
        
        public ViewHomework()
        {
            InitializeComponent();
        }
        
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Outputs the values of the items in the database to the screenss.
            homeworkTitle.Text = item.ItemName;
            homeworkClass.Text = item.CategoryName;
            homeworkDetails.Text = item.Details;

            // Sets the text indicating date information based on given date.
            DateTime dueDate = item.DueDate;
            if (dueDate < DateTime.Today)
                homeworkDueDate.Text = "Overdue - " + item.DueDate.ToShortDateString();
            else if (dueDate == DateTime.Today)
                homeworkDueDate.Text = "Due Today - " + item.DueDate.ToShortDateString();
            else if (dueDate == DateTime.Today.AddDays(1))
                homeworkDueDate.Text = "Due Tomorrow - " + item.DueDate.ToShortDateString();
            else
                homeworkDueDate.Text = "Due " + item.DueDate.ToLongDateString();

            if (item.IsComplete) // Indictates if the item has been checked as completed.
                homeworkCompleted.Visibility = Visibility.Visible;
        }        
        #region Command Buttons
        // Command Button for marking items as complete and incomplete.
        private void appBarComplete_Click(object sender, EventArgs e)
        {
            ReminderCreator reminderCreator = new ReminderCreator();
            
            // Gets the current item's category and alerts the customer if the reminders are turned on.
            if (item.IsComplete)
            {
                item.IsComplete = false;
                item.SubTitleIncomplete = item.SubTitleComplete;
                item.SubTitleComplete = "";
                item.ItemNameIncomplete = item.ItemNameComplete;
                item.ItemNameComplete = "";

				int index = 0;
				for (int i = 0; i < App.ViewModel.CategoriesData.Count; i++) // Finds the category index of the currently selected item.
 				{
					if (App.ViewModel.CategoriesData[i].Name.Equals(item.CategoryName))
					{
                        index = i;
						i = App.ViewModel.CategoriesData.Count;
					}
				}

                App.ViewModel.SaveChangesToDB(); // Makes changes to item based on isComplete value.
				// Reminds the user if he has a category based reminder set up, based on the item in category ID
				reminderCreator.SetReminderHourBefore(index, item.ItemName, item.DueDate);

                // The following calls takes care of making the "Completed" label appear and disappear.
				var transition = new SlideTransition { Mode = SlideTransitionMode.SlideRightFadeOut }.GetTransition(homeworkCompleted);
				transition.Completed += delegate
				{
					transition.Stop();
					homeworkCompleted.Visibility = Visibility.Collapsed;
				};
				transition.Begin();
            }
            else
            {
                item.IsComplete = true;
                item.SubTitleComplete = item.SubTitleIncomplete;
                item.SubTitleIncomplete = "";
                item.ItemNameComplete = item.ItemNameIncomplete;
                item.ItemNameIncomplete = "";
                reminderCreator.DeleteReminder(item);
				reminderCreator.DeleteReminderDayBefore(item);
                App.ViewModel.SaveChangesToDB(); // Makes changes to item based on isComplete value.
                
				// Determines what transition to animate on the page.
				NavigationOutTransition navigationOutTransition = new NavigationOutTransition()
				{
					Backward = new SlideTransition { Mode = SlideTransitionMode.SlideUpFadeOut },
					Forward = new SlideTransition { Mode = SlideTransitionMode.SlideDownFadeOut }
				};
				PhoneApplicationFrame rootFrame = (PhoneApplicationFrame)Application.Current.RootVisual;
				PhoneApplicationPage currentPage = (PhoneApplicationPage)rootFrame.Content;
				TransitionService.SetNavigationOutTransition(currentPage, navigationOutTransition);
				NavigationService.GoBack(); // Goes back to the main window
			}
        }
		
		// Command Button for deleting items
        private void appBarDelete_Click(object sender, EventArgs e)
        {
        
            item.IsComplete = true; // Removes the item from the main list box and adds it to the completed items list box.
            ReminderCreator reminderCreator = new ReminderCreator();
            reminderCreator.DeleteReminder(item);
			reminderCreator.DeleteReminderDayBefore(item);
			App.ViewModel.DeleteToDoItem(item); 
			
			// Determines what transition to animate on the page.
			NavigationOutTransition navigationOutTransition = new NavigationOutTransition()
			{
				Backward = new SlideTransition { Mode = SlideTransitionMode.SlideUpFadeOut },
				Forward = new SlideTransition { Mode = SlideTransitionMode.SlideDownFadeOut }
			};
			PhoneApplicationFrame rootFrame = (PhoneApplicationFrame)Application.Current.RootVisual;
			PhoneApplicationPage currentPage = (PhoneApplicationPage)rootFrame.Content;
			TransitionService.SetNavigationOutTransition(currentPage, navigationOutTransition);
			NavigationService.GoBack(); // Goes back to the main window
        }
        
		// Command Button for Editing items
        private void appBarEdit_Click(object sender, EventArgs e)
        {
			// Determines what transition to animate on the page.
			NavigationOutTransition navigationOutTransition = new NavigationOutTransition()
			{
				Backward = new SlideTransition { Mode = SlideTransitionMode.SlideUpFadeOut },
				Forward = new SlideTransition { Mode = SlideTransitionMode.SlideDownFadeOut }
			};
			PhoneApplicationFrame rootFrame = (PhoneApplicationFrame)Application.Current.RootVisual;
			PhoneApplicationPage currentPage = (PhoneApplicationPage)rootFrame.Content;
			TransitionService.SetNavigationOutTransition(currentPage, navigationOutTransition);
			
			NavigationService.Navigate(new Uri("/EditHomework.xaml", UriKind.Relative)); // Goes to the edit screen.
		}
        #endregion
    }
}
