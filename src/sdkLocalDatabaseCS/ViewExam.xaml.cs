/*
 * Exam detail page: it shows the ExamItem taken from App.MyStorage, with a relative date label and
 * its reminder time if one is set, and offers delete and edit actions. The item field is filled
 * when the page object is created, before the constructor body and before OnNavigatedTo reads it,
 * and both handlers act on that same item. Delete removes any reminder, then removes the item
 * through the view model and goes back; edit opens the edit page. Each action first sets a slide
 * out-transition on the current page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    public partial class ViewExam : PhoneApplicationPage
    {
        /// <summary>
        /// This field initializer runs when the page is constructed, so the page keeps the item
        /// GetExamItem returned at that moment.
        /// </summary>
        ExamItem item = App.MyStorage.GetExamItem();
        public ViewExam()
        {
            InitializeComponent();
        }
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            examTitle.Text = item.Name;
            examDetails.Text = item.Details;
            examClass.Text = item.Category;
            DateTime thisDay = item.Date;
            // The checks run in order on the full DateTime value: anything before today's midnight
            // is past, Today and Tomorrow match only values at exactly midnight, and anything
            // else, e.g. three days ahead, gets the long date form.
            if (thisDay < DateTime.Today)
            {
                examDate.Text = "In The Past - " + thisDay.ToShortDateString();
            }
            else if (thisDay == DateTime.Today)
            {
                examDate.Text = "Today - " + thisDay.ToShortDateString();
            }
            else if (thisDay == DateTime.Today.AddDays(1))
            {
                examDate.Text = "Tomorrow - " + thisDay.ToShortDateString();
            }
            else
            {
                examDate.Text = "On " + thisDay.ToLongDateString();
            }

            ReminderCreator reminderCreator = new ReminderCreator();
            if (reminderCreator.IsReminderSet(item))
            {
                // The text joins the reminder's short date and short time from two separate calls;
                // when no reminder is set, this is skipped and "no reminder" is shown instead.
                textBlockReminder.Text = reminderCreator.GetExamReminderDate(item).ToShortDateString() + " " +
                    reminderCreator.GetExamReminderTime(item).ToShortTimeString();
                return;
            }
            textBlockReminder.Text = "no reminder";
        }

        private void appBarDelete_Click(object sender, EventArgs e)
        {
            ReminderCreator reminderCreator = new ReminderCreator();
            // An existing reminder is deleted before the item itself is removed.
            if (reminderCreator.IsReminderSet(item))
            {
                reminderCreator.DeleteExamReminder(item);
            }

            App.ViewModel.DeleteExamItem(item);
            NavigationOutTransition navOutTransition = new NavigationOutTransition()
            {
                Backward = new SlideTransition { Mode = SlideTransitionMode.SlideLeftFadeOut }
            };

            // The transition is attached to the frame's current content, which is this page while
            // the handler runs; Backward applies because GoBack follows.
            PhoneApplicationFrame frame = Application.Current.RootVisual as PhoneApplicationFrame;
            PhoneApplicationPage page = frame.Content as PhoneApplicationPage;

            TransitionService.SetNavigationOutTransition(page, navOutTransition);
            NavigationService.GoBack();
        }
        private void appBarEdit_Click(object sender, EventArgs e)
        {
            // Forward is set here because leaving is a forward Navigate to the edit page.
            NavigationOutTransition navOutTransition = new NavigationOutTransition()
            {
                Forward = new SlideTransition { Mode = SlideTransitionMode.SlideDownFadeOut }
            };

            PhoneApplicationFrame frame = Application.Current.RootVisual as PhoneApplicationFrame;
            PhoneApplicationPage page = frame.Content as PhoneApplicationPage;

            TransitionService.SetNavigationOutTransition(page, navOutTransition);
            NavigationService.Navigate(new Uri("/EditExam.xaml", UriKind.Relative));
        }
    }
}
