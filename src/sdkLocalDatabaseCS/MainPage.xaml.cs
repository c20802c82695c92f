/*
 * Runs the app's home screen. On construction it binds to App.ViewModel and purges completed to-do
 * items and all exam items dated before today. On each arrival it regroups the remaining to-dos
 * and exams by date into two long list selectors. App bar handlers gate navigation to the add
 * pages: new homework and new exams need at least one class, classes are capped at 20, and exams
 * are blocked in trial mode. Selection handlers either pass a class index in the query string or
 * store the picked item in App.MyStorage, then navigate to the matching view page.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using LocalDatabaseSample.ViewModel;
using LocalDatabaseSample.Model;
using Microsoft.Phone.Tasks;
using System.Windows.Controls;

namespace sdkLocalDatabaseCS
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // Set the data context of the listbox control to the sample data
            DataContext = App.ViewModel;

            // Count is re-read on every pass. After a deletion, i-- makes the next pass re-examine
            // the same slot, where the following item lands once the deleted one leaves the
            // collection. For example, with [A(done, overdue), B], A is deleted at i=0, i drops to
            // -1 and the loop increment brings it back to 0 for B.
            for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
            {
                // Only completed items qualify, and only when DueDate is strictly before midnight
                // today, so a completed item due today stays until tomorrow.
                if (App.ViewModel.AllToDoItems[i].IsComplete == true && App.ViewModel.AllToDoItems[i].DueDate < DateTime.Today)
                {
                    App.ViewModel.DeleteToDoItem(App.ViewModel.AllToDoItems[i]);
                    i--;
                }
            }

            for (int i = 0; i < App.ViewModel.AllExamItems.Count; i++)
            {
                // Exams are dropped purely by date, with no completion check, as soon as their
                // date is earlier than today.
                if (App.ViewModel.AllExamItems[i].Date < DateTime.Today)
                {
                    App.ViewModel.DeleteExamItem(App.ViewModel.AllExamItems[i]);
                    i--;
                }
            }
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Groups on the full DueDate value and sorts keys ascending, so the earliest due date
            // comes first. Two items due at different times on the same day would form separate
            // groups. The query is deferred, so it is evaluated when the selector enumerates it,
            // not here.
            var todoByDate = from todo in App.ViewModel.AllToDoItems
                             group todo by todo.DueDate into c
                             orderby c.Key
                             select new PublicGrouping<DateTime, LocalDatabaseSample.Model.ToDoItem>(c);

            // Rebuilt on every navigation to this page, so items added or deleted on other pages
            // show up when the user comes back.
            longListSelectorHomework.ItemsSource = todoByDate;

            var examByDate = from exam in App.ViewModel.AllExamItems
                             group exam by exam.Date into c
                             orderby c.Key
                             select new PublicGrouping<DateTime, LocalDatabaseSample.Model.ExamItem>(c);

            longListSelectorExams.ItemsSource = examByDate;
        }

        /// <summary>
        /// Adding homework requires a class to attach it to, so an empty class list shows a hint
        /// instead of navigating.
        /// </summary>
        private void newTaskAppBarButton_Click(object sender, EventArgs e)
        {
            // Navigate to the new page
            if (App.ViewModel.CategoriesData.Count > 0)
            {
                // The slide-out is played on whatever page the root frame currently holds.
                // Navigate is called right after Begin and does not wait for Completed, whose
                // handler only stops the animation.
                PhoneApplicationFrame rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
                PhoneApplicationPage phoneApp = rootFrame.Content as PhoneApplicationPage;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideDownFadeOut

                };
                ITransition transition = slide.GetTransition(phoneApp);
                transition.Completed += delegate
                {
                    transition.Stop();
                };
                 
                transition.Begin();

                NavigationService.Navigate(new Uri("/NewTaskPage.xaml", UriKind.Relative));
            }
            else
            {
                MessageBox.Show("Select \"add class\" from the menu below", "Add Class First", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Setting SelectedIndex back to -1 at the end raises this event again. The -1 guard makes
        /// that second call do nothing.
        /// </summary>
        private void ListBoxClasses_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listBoxClasses.SelectedIndex != -1)
            {
                // Builds turnstile in and out transitions for both directions and attaches them to
                // the current page before navigating, so leaving for and returning from the class
                // view both animate.
                NavigationInTransition navTransitionInForward = new NavigationInTransition();
                navTransitionInForward.Backward = new TurnstileTransition()
                {
                    Mode = TurnstileTransitionMode.BackwardIn
                };
                navTransitionInForward.Forward = new TurnstileTransition()
                {
                    Mode = TurnstileTransitionMode.ForwardIn
                };

                NavigationOutTransition navTransitionOutForward = new NavigationOutTransition();
                navTransitionOutForward.Backward = new TurnstileTransition()
                {
                    Mode = TurnstileTransitionMode.BackwardOut
                };
                navTransitionOutForward.Forward = new TurnstileTransition()
                {
                    Mode = TurnstileTransitionMode.ForwardOut
                };

                PhoneApplicationFrame rootFrameForward = Application.Current.RootVisual as PhoneApplicationFrame;
                PhoneApplicationPage phoneAppForward = rootFrameForward.Content as PhoneApplicationPage;
                TransitionService.SetNavigationInTransition(phoneAppForward, navTransitionInForward);
                TransitionService.SetNavigationOutTransition(phoneAppForward, navTransitionOutForward);

                // Passes the list position of the tapped class as the selectedItem query value.
                NavigationService.Navigate(new Uri("/ViewClass.xaml?selectedItem=" + listBoxClasses.SelectedIndex, UriKind.Relative));

                // Clearing the selection lets the same class be tapped again later, since
                // reselecting an already selected item would not raise SelectionChanged.
                listBoxClasses.SelectedIndex = -1;
            }
        }

      

        private void appBarMenuAddClass_Click(object sender, EventArgs e)
        {
            // The check is strictly below 20: with 19 classes the 20th may still be added, and at
            // 20 the error is shown.
            if (App.ViewModel.CategoriesData.Count < 20)
            {
                PhoneApplicationFrame rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
                PhoneApplicationPage phoneApp = rootFrame.Content as PhoneApplicationPage;
                var slide = new SlideTransition
                {
                    Mode = SlideTransitionMode.SlideDownFadeOut

                };
                ITransition transition = slide.GetTransition(phoneApp);
                transition.Completed += delegate
                {
                    transition.Stop();
                };
                

                transition.Begin();

                NavigationService.Navigate(new Uri("/AddClass.xaml", UriKind.Relative));
            }
            else
            {
                MessageBox.Show("You can only enter 20 classes.", "Error!", MessageBoxButton.OK);
            }
        }

        private void appBarMenuSettings_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Settings.xaml", UriKind.Relative));
        }

        private void longListSelectorHomework_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (longListSelectorHomework.SelectedItem != null)
            {
                ToDoItem todo = longListSelectorHomework.SelectedItem as ToDoItem;

                // The chosen item goes into shared storage rather than the query string, and only
                // then is the view page opened.
                App.MyStorage.SetToDoItem(todo);

                NavigationService.Navigate(new Uri("/ViewHomework.xaml", UriKind.Relative));
            }
        }

        private void appBarAddExam_Click(object sender, EventArgs e)
        {
            //Access current application instance
            var app = Application.Current as App;
            //Determine if application is trial
            if (app.IsTrial == true)
            {
                MessageBoxResult result =
                   MessageBox.Show("Adding exams is only available in the full version. Would you like to buy the full version?",
                   "Trial Version",
                   MessageBoxButton.OKCancel);

                if (result == MessageBoxResult.OK)
                {
                    MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();

                    marketplaceDetailTask.Show();
                }
            }
            else
            {
                // Navigate to the new page
                if (App.ViewModel.CategoriesData.Count > 0)
                {
                    PhoneApplicationFrame rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
                    PhoneApplicationPage phoneApp = rootFrame.Content as PhoneApplicationPage;
                    var slide = new SlideTransition
                    {
                        Mode = SlideTransitionMode.SlideDownFadeOut

                    };
                    ITransition transition = slide.GetTransition(phoneApp);
                    transition.Completed += delegate
                    {
                        transition.Stop();
                    };
                     
                    transition.Begin();
                    
                    NavigationService.Navigate(new Uri("/AddExam.xaml", UriKind.Relative));
                }
                else
                {
                    MessageBox.Show("Select \"add class\" from the menu below", "Add Class First", MessageBoxButton.OK);

                }
            }
        }

        private void longListSelectorExams_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (longListSelectorExams.SelectedItem != null)
            {
                ExamItem exam = longListSelectorExams.SelectedItem as ExamItem;

                App.MyStorage.SetExamItem(exam);

                NavigationService.Navigate(new Uri("/ViewExam.xaml", UriKind.Relative));
            }
        }

        private void pivotMain_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is cleared only when the dialog returns OK. If it is dismissed any other
            // way, the welcome shows again the next time the pivot loads.
            if (App.ViewModel.SettingsItems[0].FirstRun)
            {
                if (MessageBox.Show("Welcome to Power Planner! Start by opening the menu below and adding a class!", "Power Planner", MessageBoxButton.OK) == MessageBoxResult.OK)
                {
                    App.ViewModel.SettingsItems[0].FirstRun = false;
                }
            }
        }
    }
}
