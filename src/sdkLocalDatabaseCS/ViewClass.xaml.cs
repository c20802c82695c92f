/*
 * Shows one class chosen by its position: its notes and link fields, and its homework grouped by
 * due date. It also offers delete, edit, add homework and add note actions. OnNavigatedTo reads
 * the selectedItem query value into index and binds the info list and title to
 * CategoriesData[index]. It then picks one of twenty per-class homework collections by the length
 * of that category's Index string. Deleting removes each homework and exam item whose category
 * name matches, clearing their reminders, then removes the class from both category collections
 * and sets day-before reminders again for the remaining incomplete homework. The notes block's
 * Loaded handler applies the same visibility rules as OnNavigatedTo, reading the index field that
 * OnNavigatedTo sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using LocalDatabaseSample.Model;
using System.Linq;
using System.Windows.Input;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Scheduler;

namespace sdkLocalDatabaseCS
{
    public partial class ViewClass : PhoneApplicationPage
    {
        // Constructor
        public ViewClass()
        {
            // Builds the page's controls from its XAML, so it stays before any use of the named
            // controls such as listBoxHomework and textBlockNOTES.
            InitializeComponent();

            // Set the data context of the listbox control to the sample data
            this.DataContext = App.ViewModel;

        }


        /// <summary>
        /// index is the class's position in CategoriesData, taken from the selectedItem query value
        /// and passed on to the add homework and add note pages. trueIndex is the length of that
        /// class's Index string; it selects the homework collection and is passed to the edit page.
        /// Both start at 0 until OnNavigatedTo sets them.
        /// </summary>
        int index, trueIndex;

        /// <summary>
        /// Runs on each arrival at the page, including returns from pages opened here, so bindings,
        /// the homework list and visibility are rebuilt every time. If the query has no
        /// selectedItem value, index keeps its earlier value, which is 0 on first use. int.Parse
        /// throws on a value that is not a whole number.
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            string selectedIndex = "";
            if (NavigationContext.QueryString.TryGetValue("selectedItem", out selectedIndex))
            {
                index = int.Parse(selectedIndex);

                // Set the data context of the info list and the title to the selected class

                listBoxInfo.DataContext = App.ViewModel.CategoriesData[index];
                ApplicationTitle.DataContext = App.ViewModel.CategoriesData[index];

            }
            // Example: a class whose Index string has three characters gives trueIndex 3, so case
            // 3 groups Class3Items. The length, not the position, picks the collection, so index
            // and trueIndex can differ.
            trueIndex = App.ViewModel.CategoriesData[index].Index.Length;     // Index for going to EditClass page.

            // Set Homework Class.
            switch (trueIndex)
            {
                // Each case runs the same query over a different collection. Items are grouped by
                // their exact DueDate value, the groups are sorted by date ascending, and each
                // group is wrapped in a PublicGrouping keyed by that date. Because the full
                // DateTime is the key, two items due on the same day at different times form two
                // groups. The query is deferred, so the collection is read when the list
                // enumerates ItemsSource. A trueIndex outside 0 to 19 matches no case and leaves
                // ItemsSource unchanged.
                case 0:
                    var groupByDeadline0 = from ToDoItem todo in App.ViewModel.Class0Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline0;
                    break;
                case 1:
                    var groupByDeadline1 = from ToDoItem todo in App.ViewModel.Class1Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline1;
                    break;
                case 2:
                    var groupByDeadline2 = from ToDoItem todo in App.ViewModel.Class2Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline2;
                    break;
                case 3:
                    var groupByDeadline3 = from ToDoItem todo in App.ViewModel.Class3Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline3;
                    break;
                case 4:
                    var groupByDeadline4 = from ToDoItem todo in App.ViewModel.Class4Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline4;
                    break;
                case 5:
                    var groupByDeadline5 = from ToDoItem todo in App.ViewModel.Class5Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline5;
                    break;
                case 6:
                    var groupByDeadline6 = from ToDoItem todo in App.ViewModel.Class6Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline6;
                    break;
                case 7:
                    var groupByDeadline7 = from ToDoItem todo in App.ViewModel.Class7Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline7;
                    break;
                case 8:
                    var groupByDeadline8 = from ToDoItem todo in App.ViewModel.Class8Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline8;
                    break;
                case 9:
                    var groupByDeadline9 = from ToDoItem todo in App.ViewModel.Class9Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline9;
                    break;
                case 10:
                    var groupByDeadline10 = from ToDoItem todo in App.ViewModel.Class10Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline10;
                    break;
                case 11:
                    var groupByDeadline11 = from ToDoItem todo in App.ViewModel.Class11Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline11;
                    break;
                case 12:
                    var groupByDeadline12 = from ToDoItem todo in App.ViewModel.Class12Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline12;
                    break;
                case 13:
                    var groupByDeadline13 = from ToDoItem todo in App.ViewModel.Class13Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline13;
                    break;
                case 14:
                    var groupByDeadline14 = from ToDoItem todo in App.ViewModel.Class14Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline14;
                    break;
                case 15:
                    var groupByDeadline15 = from ToDoItem todo in App.ViewModel.Class15Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline15;
                    break;
                case 16:
                    var groupByDeadline16 = from ToDoItem todo in App.ViewModel.Class16Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline16;
                    break;
                case 17:
                    var groupByDeadline17 = from ToDoItem todo in App.ViewModel.Class17Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline17;
                    break;
                case 18:
                    var groupByDeadline18 = from ToDoItem todo in App.ViewModel.Class18Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline18;
                    break;
                case 19:
                    var groupByDeadline19 = from ToDoItem todo in App.ViewModel.Class19Items
                                          group todo by todo.DueDate into c
                                          orderby c.Key
                                          select new PublicGrouping<DateTime, ToDoItem>(c);
                    listBoxHomework.ItemsSource = groupByDeadline19;
                    break;
            }
           

            #region Showing Website Change

            // The notes header is hidden only when Notes and all six website and email fields are
            // empty strings; any one non-empty field shows it. Example: if only Email2 is set, the
            // header stays visible, Email2's block shows, and every other website and email block
            // collapses.
            if (App.ViewModel.CategoriesData[index].Notes.Equals("") && 
                App.ViewModel.CategoriesData[index].Website1.Equals("") &&
                App.ViewModel.CategoriesData[index].Website2.Equals("") &&
                App.ViewModel.CategoriesData[index].Website3.Equals("") &&
                App.ViewModel.CategoriesData[index].Email1.Equals("") &&
                App.ViewModel.CategoriesData[index].Email2.Equals("") &&
                App.ViewModel.CategoriesData[index].Email3.Equals(""))
                textBlockNOTES.Visibility = Visibility.Collapsed;
            else
                textBlockNOTES.Visibility = Visibility.Visible;

            // Each link block is shown or hidden on its own field alone, regardless of the Notes
            // text.
            if (App.ViewModel.CategoriesData[index].Website1.Equals(""))
                textBlockWebsite1.Visibility = Visibility.Collapsed;
            else
                textBlockWebsite1.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Website2.Equals(""))
                textBlockWebsite2.Visibility = Visibility.Collapsed;
            else
                textBlockWebsite2.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Website3.Equals(""))
                textBlockWebsite3.Visibility = Visibility.Collapsed;
            else
                textBlockWebsite3.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Email1.Equals(""))
                textBlockEmail1.Visibility = Visibility.Collapsed;
            else
                textBlockEmail1.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Email2.Equals(""))
                textBlockEmail2.Visibility = Visibility.Collapsed;
            else
                textBlockEmail2.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Email3.Equals(""))
                textBlockEmail3.Visibility = Visibility.Collapsed;
            else
                textBlockEmail3.Visibility = Visibility.Visible;
            #endregion

        }

        /// <summary>
        /// Asks for confirmation first; Cancel leaves everything unchanged and stays on the page.
        /// On OK, one ReminderCreator serves every reminder call below, and the page goes back
        /// whether or not anything was deleted.
        /// </summary>
        private void appMenuBarDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure? Deleting a class will delete all the related homework assignments and exams too.", "Delete Class?",
                MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                ReminderCreator reminderCreator = new ReminderCreator();

                // When index is not below the CategoriesData count, no items or class are removed,
                // but GoBack still runs.
                if (index < App.ViewModel.CategoriesData.Count)
                {
                    // 1. delete the related HomeworkItem.
                    int todoListCount = App.ViewModel.AllToDoItems.Count;

                    // The outer loop runs once for each item present before deletion. Each pass
                    // scans from the start, deletes the first item whose CategoryName equals the
                    // class Name, and sets j to Count to end that scan. Example: with five items
                    // and two matching, passes one and two each delete one item, and the remaining
                    // three passes find nothing. So every matching item is removed, one per pass.
                    for (int i = 0; i < todoListCount; i++)
                    {
                        for (int j = 0; j < App.ViewModel.AllToDoItems.Count; j++)
                        {
                            if(App.ViewModel.AllToDoItems[j].CategoryName.Equals(App.ViewModel.CategoriesData[index].Name))
                            {
                                ToDoItem todo = App.ViewModel.AllToDoItems[j];
                                
                                // First, delete possible reminders
                                if (!todo.IsComplete)
                                {
                                    // Only incomplete homework has its reminders removed here;
                                    // completed items go straight to deletion.
                                    reminderCreator.DeleteAllReminders(todo);
                                }
                                // Secondly, delete it from homework list
                                App.ViewModel.DeleteToDoItem(todo);
                                j = App.ViewModel.AllToDoItems.Count;
                            }
                        }
                    }

                    // 2. delete the related ExamItem.
                    int examListCount = App.ViewModel.AllExamItems.Count;

                    // Uses the same one-deletion-per-pass scheme as the homework loop, matching
                    // ExamItem.Category against the class Name.
                    for (int i = 0; i < examListCount; i++)
                    {
                        for (int j = 0; j < App.ViewModel.AllExamItems.Count; j++)
                        {
                            if(App.ViewModel.AllExamItems[j].Category.Equals(App.ViewModel.CategoriesData[index].Name))
                            {
                                ExamItem exam = App.ViewModel.AllExamItems[j];
                                
                                // First, delete possible reminders
                                if (reminderCreator.IsReminderSet(exam))
                                {
                                    // The exam reminder is deleted only when IsReminderSet reports
                                    // one, and before the exam itself is removed.
                                    reminderCreator.DeleteExamReminder(exam);
                                }
                                // Secondly, delete it from exam list
                                App.ViewModel.DeleteExamItem(exam);
                                j = App.ViewModel.AllExamItems.Count;
                            }
                        }
                    }

                    // 3. Reschedule reminders - DayBefore
                    for (int i = 0; i < App.ViewModel.AllToDoItems.Count; ++i)
                    {
                        // Step 3 touches only incomplete homework, and only while the day-before
                        // reminder setting in SettingsItems[0] is on. It clears each such item's
                        // day-before reminder; the loop after the class removal sets these
                        // reminders again.
                        if (!App.ViewModel.AllToDoItems[i].IsComplete)
                        {
                            ToDoItem todo = App.ViewModel.AllToDoItems[i];

                            // DayBefore Reminder
                            if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
                            {
                                reminderCreator.DeleteReminderDayBeforeReschedule(todo);
                            }
                        }
                    }

                    // 4. Delete it from category list, so that its times no longer count when scheduling again
                    ToDoCategory categoryItem = App.ViewModel.CategoriesData[index];
                    // The same index is used for CategoriesData and CategoriesList, so the two
                    // collections are treated as parallel, with entry index in each taken to be
                    // the same class. Both entries are read before either removal.
                    ToDoCategory toDoCategory = App.ViewModel.CategoriesList[index];

                    App.ViewModel.DeleteCategoriesList(toDoCategory);
                    App.ViewModel.DeleteCategoriesData(categoryItem);
                    // Resets the stored category picker position to 0, the first remaining class.
                    App.MyStorage.categoriesListPickerSetIndex(0);

                    // schedule again
                    int categoryListIndex = 0;

                    // Setting reminders again runs after the class removal, so each
                    // categoryListIndex is a position in the shortened CategoriesData. Example:
                    // with classes A, B and C and B deleted, homework in C now gets position 1
                    // instead of 2.
                    for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                    {
                        if (!App.ViewModel.AllToDoItems[i].IsComplete)
                        {
                            ToDoItem todo = App.ViewModel.AllToDoItems[i];

                            // Find out the number of ToDoItem with the same class
                            // We need to know its position in CategoryData.
                            for (int j = 0; j < App.ViewModel.CategoriesData.Count; ++j)
                            {
                                // Finds the first class whose Name equals the item's CategoryName,
                                // then sets j to Count to stop the scan. If no name matches,
                                // categoryListIndex keeps the value from an earlier item, or 0 if
                                // none has matched yet.
                                if (App.ViewModel.AllToDoItems[i].CategoryName.Equals(App.ViewModel.CategoriesData[j].Name))
                                {
                                    categoryListIndex = j;
                                    j = App.ViewModel.CategoriesData.Count;

                                }
                            }
                            if (App.ViewModel.SettingsItems[0].ReminderDayBefore)
                            {
                                // The day-before reminder is set again with the item's class
                                // position, only when that setting is on.
                                reminderCreator.SetReminderDayBefore(todo, categoryListIndex);
                            }
                        }
                    }
                }
                
                NavigationService.GoBack();
            }
        }

        /// <summary>
        /// Passes trueIndex, the Index length, rather than the position index, as selectedItem to
        /// EditClass.
        /// </summary>
        private void appMenuBarEdit_Click(object sender, EventArgs e)
        {
            // Add Animation
            NavigationOutTransition navOut = new NavigationOutTransition();
            // Sets a slide-down fade-out as the current page's forward out-transition before
            // navigating, so the animation applies to the navigation that follows. The current
            // page is read from the root frame's Content.
            navOut.Forward = new SlideTransition { Mode = SlideTransitionMode.SlideDownFadeOut };
            PhoneApplicationFrame rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
            PhoneApplicationPage currentPage = rootFrame.Content as PhoneApplicationPage;
            TransitionService.SetNavigationOutTransition(currentPage, navOut);


            // Transfer to EditCategory with index
            NavigationService.Navigate(new Uri("/EditClass.xaml?selectedItem=" + trueIndex, UriKind.Relative));
        }

        /// <summary>
        /// Uses the same transition setup as the edit handler, but passes the position index to
        /// NewTaskPage.
        /// </summary>
        private void appBarAddHomework_Click(object sender, EventArgs e)
        {
            // Add Animation
            NavigationOutTransition navOut = new NavigationOutTransition();
            navOut.Forward = new SlideTransition { Mode = SlideTransitionMode.SlideDownFadeOut };
            PhoneApplicationFrame rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
            PhoneApplicationPage currentPage = rootFrame.Content as PhoneApplicationPage;
            TransitionService.SetNavigationOutTransition(currentPage, navOut);

            // Go to another page
            NavigationService.Navigate(new Uri("/NewTaskPage.xaml?selectedItem=" + index, UriKind.Relative));
        }

        private void appBarAddNote_Click(object sender, EventArgs e)
        {
            // In trial mode the note page is not opened: OK on the prompt opens the store detail
            // page through MarketplaceDetailTask, and Cancel does nothing. In the full version the
            // page navigates to AddNote with the position index.
            if ((App.Current as App).IsTrial)
            {
                if (MessageBox.Show("Adding notes is only available in the full version. Would you like to buy the full version?",
                    "Trial Version", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                    marketplaceDetailTask.Show();
                }
            }

            else
            {
                // Add Animation
                NavigationOutTransition navOut = new NavigationOutTransition();
                navOut.Forward = new SlideTransition { Mode = SlideTransitionMode.SlideDownFadeOut };
                PhoneApplicationFrame rootFrame = Application.Current.RootVisual as PhoneApplicationFrame;
                PhoneApplicationPage currentPage = rootFrame.Content as PhoneApplicationPage;
                TransitionService.SetNavigationOutTransition(currentPage, navOut);

                // Transfer to add note page along with index of current class.
                NavigationService.Navigate(new Uri("/AddNote.xaml?selectedItem=" + index, UriKind.Relative));
            }
        }

        #region Modify Homework item status.

        private void longListSelectorHomework_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If selected item is null (no selection) do nothing
            if (listBoxHomework.SelectedItem == null)
                return;

            // Selected item is the current object in the source list.
            ToDoItem todo = listBoxHomework.SelectedItem as ToDoItem;

            // Set selected homework to be viewed.
            App.MyStorage.SetToDoItem(todo);

            // Navigate to ViewHomework page.
            NavigationService.Navigate(new Uri("/ViewHomework.xaml", UriKind.Relative));

        }

        private void textBlockNOTES_Loaded(object sender, RoutedEventArgs e)
        {
            // The tip shows while FirstViewClass in SettingsItems[0] is true. The flag is cleared
            // only when the box returns OK; otherwise it stays set and the tip appears again on
            // the next load.
            if (App.ViewModel.SettingsItems[0].FirstViewClass)
            {
                if(MessageBox.Show("You can add notes like office hours or teacher email to your class by selecting \"add notes\" from the menu below!", "Tip", MessageBoxButton.OK)
                    .Equals(MessageBoxResult.OK))
                {
                    App.ViewModel.SettingsItems[0].FirstViewClass = false;
                }
            }

            #region Showing Website Change

            // Repeats the visibility rules from OnNavigatedTo for the class at the index field
            // that OnNavigatedTo set.
            if (App.ViewModel.CategoriesData[index].Notes.Equals("") && 
                App.ViewModel.CategoriesData[index].Website1.Equals("") &&
                App.ViewModel.CategoriesData[index].Website2.Equals("") &&
                App.ViewModel.CategoriesData[index].Website3.Equals("") &&
                App.ViewModel.CategoriesData[index].Email1.Equals("") &&
                App.ViewModel.CategoriesData[index].Email2.Equals("") &&
                App.ViewModel.CategoriesData[index].Email3.Equals(""))
                textBlockNOTES.Visibility = Visibility.Collapsed;
            else
                textBlockNOTES.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Website1.Equals(""))
                textBlockWebsite1.Visibility = Visibility.Collapsed;
            else
                textBlockWebsite1.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Website2.Equals(""))
                textBlockWebsite2.Visibility = Visibility.Collapsed;
            else
                textBlockWebsite2.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Website3.Equals(""))
                textBlockWebsite3.Visibility = Visibility.Collapsed;
            else
                textBlockWebsite3.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Email1.Equals(""))
                textBlockEmail1.Visibility = Visibility.Collapsed;
            else
                textBlockEmail1.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Email2.Equals(""))
                textBlockEmail2.Visibility = Visibility.Collapsed;
            else
                textBlockEmail2.Visibility = Visibility.Visible;

            if (App.ViewModel.CategoriesData[index].Email3.Equals(""))
                textBlockEmail3.Visibility = Visibility.Collapsed;
            else
                textBlockEmail3.Visibility = Visibility.Visible;
            #endregion
        }

        #endregion
    }
}
