/*
 * A page whose constructor only loads its XAML layout, adding nothing else.
 */
using Microsoft.Phone.Controls;

namespace sdkLocalDatabaseCS
{
    public partial class About : PhoneApplicationPage
    {
        public About()
        {
            InitializeComponent();
        }
    }
}
