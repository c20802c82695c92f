/*
 * Settings menu page built in code: the constructor fills listBoxSettings with one StackPanel per
 * entry, each holding a title and a subtitle, in a fixed order. The reminders entry comes first
 * and the about entry second, and a purchase entry is appended only when the App reports a trial.
 * The selection handler maps the selected index back to these positions, opening the reminders
 * page, the about page or the marketplace detail task, and then clears the selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace sdkLocalDatabaseCS
{
    public partial class Settings : PhoneApplicationPage
    {
        public Settings()
        {
            InitializeComponent();
            {
                // Each block builds one entry, and the order of the Add calls sets the index the
                // selection handler relies on; this entry is index 0.
                StackPanel sp = new StackPanel();

                TextBlock tb = new TextBlock { Text = "reminders", Style = (Style)Resources["PhoneTextExtraLargeStyle"] };
                sp.Children.Add(tb);

                // The negative top margin pulls the subtitle up close under the title.
                TextBlock tb2 = new TextBlock
                {
                    Text = "enable or disable auto reminders",
                    Margin = new Thickness(12, -7, 0, 5),
                    Style = (Style)Resources["PhoneTextSubtleStyle"]
                };
                sp.Children.Add(tb2);

                listBoxSettings.Items.Add(sp);
            }


            {
                // The about entry is added second, so it is selected as index 1.
                StackPanel sp = new StackPanel();
                TextBlock tb = new TextBlock { Text = "about", Style = (Style)Resources["PhoneTextExtraLargeStyle"] };
                sp.Children.Add(tb);

                TextBlock tb2 = new TextBlock
                {
                    Text = "help contacts and developer information",
                    Margin = new Thickness(12, -7, 0, 5),
                    Style = (Style)Resources["PhoneTextSubtleStyle"]
                };

                sp.Children.Add(tb2);
                listBoxSettings.Items.Add(sp);
            }

            // for purchase full version
            if ((Application.Current as App).IsTrial == true)
            {
               // The purchase entry is index 2 and exists only in trial mode, so outside a trial
               // index 2 is never selected.
               StackPanel sp = new StackPanel();
               TextBlock tb = new TextBlock { Text = "purchase full version", Style = (Style)Resources["PhoneTextExtraLargeStyle"] };
               sp.Children.Add(tb);

               TextBlock tb2 = new TextBlock
               {
                   Text = "unlock all the features!",
                   Margin = new Thickness(12, -7, 0, 5),
                   Style = (Style)Resources["PhoneTextSubtleStyle"]
               };

               sp.Children.Add(tb2);
               listBoxSettings.Items.Add(sp);
            }
        }

        private void listBoxSettings_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resetting SelectedIndex to -1 at the end raises SelectionChanged again, and this
            // check makes that second call do nothing.
            if (listBoxSettings.SelectedIndex != -1)
            {
                if (listBoxSettings.SelectedIndex == 2)     // purchase box
                {
                    MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                    marketplaceDetailTask.Show();
                }
                else if (listBoxSettings.SelectedIndex == 0)
                {
                    NavigationService.Navigate(new Uri("/Reminders.xaml", UriKind.Relative));
                }
                else if (listBoxSettings.SelectedIndex == 1)
                {
                    NavigationService.Navigate(new Uri("/About.xaml", UriKind.Relative));
                }
                // Clearing the selection lets the same entry be tapped again after returning to
                // this page.
                listBoxSettings.SelectedIndex = -1; // clear selection
            }
        }
    }
}
