/*
 * Builds a page that adds, in code, a list picker showing the name of each category from the
 * shared view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using LocalDatabaseSample.ViewModel;
using LocalDatabaseSample.Model;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Shell;
using System.Windows.Data;
using System.Windows.Markup;

namespace sdkLocalDatabaseCS
{
    public partial class Testing : PhoneApplicationPage
    {
        public Testing()
		{
			InitializeComponent();
			DataContext = App.ViewModel;

			ListPicker pickCategory = new ListPicker();

			// The item template is parsed from XAML text at run time, so each picker entry shows
			// its item's Name as text.
			DataTemplate pickerItemTemplate = (DataTemplate)XamlReader.Load("<DataTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"><TextBlock Text=\"{Binding Name}\"/></DataTemplate>");
			pickCategory.ItemsSource = App.ViewModel.CategoriesList;
			pickCategory.ItemTemplate = pickerItemTemplate;

			ContentPanel.Children.Add(pickCategory);
		}
    }
}
