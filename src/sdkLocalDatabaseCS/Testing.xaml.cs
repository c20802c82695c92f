using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using LocalDatabaseSample.ViewModel;
using LocalDatabaseSample.Model;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Shell;
using System.Windows.Data;

namespace sdkLocalDatabaseCS
{
    public partial class Testing : PhoneApplicationPage
    {
        public Testing()
		{
			InitializeComponent();
			DataContext = App.ViewModel;

			ListPicker pickCategoty = new ListPicker();

			DataTemplate pickerItemTemplate = new DataTemplate();
			Binding binding = new Binding("Name");
			binding.Source = App.ViewModel.CategoriesList;
			TextBlock txtBlock = new TextBlock();
			txtBlock.SetBinding(TextBlock.TextProperty, binding);
			pickerItemTemplate.SetValue(TextBlock.TextProperty, txtBlock);
			pickCategoty.ItemTemplate = pickerItemTemplate;

			ContentPanel.Children.Add(pickCategoty);
		}
    }
}
