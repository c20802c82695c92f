using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using LocalDatabaseSample.ViewModel;
using LocalDatabaseSample.Model;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Marketplace;
using GoogleAds;

namespace sdkLocalDatabaseCS
{
    public partial class App : Application
    {
		private static LocalDatabaseSample.ViewModel.ToDoViewModel viewModel;

        // Easy access to the ViewModel for the whole app
		public static LocalDatabaseSample.ViewModel.ToDoViewModel ViewModel
		{
			get { return viewModel; }
		}

        private static Storage myStorage;

        public static Storage MyStorage { get { return myStorage; } }

        // Trial license check
        private static bool _isTrial = true;
        private static LicenseInformation licenseInfo = new LicenseInformation();

        // What license region the application is running
        public bool IsTrial
        {
            get { return _isTrial; }
        }
        // Trial license check
        private void CheckLicense()
        {
             _isTrial = licenseInfo.IsTrial();
        }
		/// <summary>
		/// Provides easy access to the root frame of the Phone Application.
		/// </summary>
		/// <returns>The root frame of the Phone Application.</returns>
		public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;
            
            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();


            myStorage = new Storage();

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Disable the application idle detection by setting the UserIdleDetectionMode property of the
                // application's PhoneApplicationService object to Disabled.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

            // Create the database with its default settings if it does not exist yet.
            string DBConnectionString = "Data Source=isostore:/ToDo.sdf";
            using (ToDoDataContext db = new ToDoDataContext(DBConnectionString))
            {
                if (!db.DatabaseExists())
                {
                    db.CreateDatabase();
                    db.Settings.InsertOnSubmit(new SettingsData
                    {
                        FirstRun = true,
                        FirstClass = true,
                        FirstHomework = true,
                        ReminderDayBefore = true,
                        ReminderDayOf = true,
                        FirstViewClass = true
                    });
                    db.SubmitChanges();
                }
            }

            // Create the ViewModel and load its data
            viewModel = new ToDoViewModel(DBConnectionString);
            viewModel.LoadCollectionsFromDatabase();
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            CheckLicense();
        }
        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // Trial license check
            CheckLicense();
            // Recover tombstoned info
            for (int i = 0; i < ViewModel.AllExamItems.Count; i++)
            {
                if (ViewModel.AllExamItems[i].ExamItemID == ViewModel.SettingsItems[0].TombstoneExam)
                {
                    MyStorage.SetExamItem(ViewModel.AllExamItems[i]);
                    i = ViewModel.AllExamItems.Count;
                }
            }
            // Recover tombstoned info
            for (int i = 0; i < ViewModel.AllToDoItems.Count; i++)
            {
                if (ViewModel.AllToDoItems[i].ToDoItemId == ViewModel.SettingsItems[0].TombstoneItem)
                {
                    MyStorage.SetToDoItem(ViewModel.AllToDoItems[i]);
                    i = ViewModel.AllToDoItems.Count;
                }
            }
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            // Set tombstoned info
            if (App.MyStorage.GetExamItem() != null)
            {
                ViewModel.SettingsItems[0].TombstoneExam = App.MyStorage.GetExamItem().ExamItemID;
                ViewModel.SaveChangesToDB();
            }
            // Set tombstoned info
            if (App.MyStorage.GetToDoItem() != null)
            {
                ViewModel.SettingsItems[0].TombstoneItem = App.MyStorage.GetToDoItem().ToDoItemId;
                ViewModel.SaveChangesToDB();
            }
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                System.Diagnostics.Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                System.Diagnostics.Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new TransitionFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
