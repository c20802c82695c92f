using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;
using LocalDatabaseSample.Model;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Info;
using System.Windows.Input;

namespace sdkLocalDatabaseCS
{
    public partial class AddNote : PhoneApplicationPage
    {
        /// <summary>
        /// The text box fields are assigned only inside OnNavigatedTo's first-load block, so they
        /// stay null until the page has been navigated to once; the save handler depends on that.
        /// </summary>
        private TextBox textBoxNotes;
        private TextBox textBoxWebsite1;
        private TextBox textBoxWebsite2;
        private TextBox textBoxWebsite3;
        private TextBox textBoxEmail1;
        private TextBox textBoxEmail2;
        private TextBox textBoxEmail3;
        /// <summary>
        /// Position in App.ViewModel.CategoriesData for the category being edited; stays 0 if the
        /// query string never carries "selectedItem".
        /// </summary>
        private int classIndex;

        /// <summary>
        /// Stops the controls from being built and added again when the page is navigated to a
        /// second time; it is cleared after the first pass.
        /// </summary>
        bool isNotLoaded = true;

        public AddNote()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            string selectedIndex = "";

            // If the key is missing, classIndex keeps its earlier value; int.Parse throws a
            // FormatException when the value is not an integer.
            if (NavigationContext.QueryString.TryGetValue("selectedItem", out selectedIndex))
            {
                classIndex = int.Parse(selectedIndex);
            }

            // The title is refreshed on every navigation, even after the controls already exist.
            ApplicationTitle.Text = App.ViewModel.CategoriesData[classIndex].NameCapital;

            //add inputscopes
            if (isNotLoaded)
            {
                // Only the scroll viewer is added to ContentPanel at the end; the stack panel
                // inside it holds seven label and text box pairs, so the form can scroll past the
                // keyboard.
                ScrollViewer panelScrollViewer = new ScrollViewer();
                StackPanel panelStackPanel = new StackPanel();

                panelScrollViewer.Content = panelStackPanel;

                TextBlock notes = new TextBlock()
                {
                    Text = "Notes (Add things like office hours here)",
                    Margin = new Thickness(12, 0, 12, 0)
                };
                panelStackPanel.Children.Add(notes);

                // The three input scopes pick the soft keyboard layout: plain text for notes, URL
                // for websites and email for addresses. Each scope object is shared by every box
                // of its kind.
                InputScope inputScopeText = new InputScope();
                InputScopeName inputScopeNameText = new InputScopeName();
                inputScopeNameText.NameValue = InputScopeNameValue.Text;
                inputScopeText.Names.Add(inputScopeNameText);

                InputScope inputScopeUrl = new InputScope();
                InputScopeName inputScopeNameUrl = new InputScopeName();
                inputScopeNameUrl.NameValue = InputScopeNameValue.Url;
                inputScopeUrl.Names.Add(inputScopeNameUrl);

                InputScope inputScopeEmail = new InputScope();
                InputScopeName inputScopeNameEmail = new InputScopeName();
                inputScopeNameEmail.NameValue = InputScopeNameValue.EmailNameOrAddress;
                inputScopeEmail.Names.Add(inputScopeNameEmail);

                // The notes box accepts returns and has no KeyDown handler, so Enter adds a new
                // line here and nowhere else.
                textBoxNotes = new TextBox()
                {
                    AcceptsReturn =  true,
                    TextWrapping = TextWrapping.Wrap,
                    InputScope = inputScopeText,
                    Text = App.ViewModel.CategoriesData[classIndex].Notes
                };
                panelStackPanel.Children.Add(textBoxNotes);

                TextBlock website1 = new TextBlock()
                {
                    Text = "Website1",
                    Margin = new Thickness(12, 20, 0, 0)
                };
                panelStackPanel.Children.Add(website1);

                textBoxWebsite1 = new TextBox()
                {
                    TextWrapping = TextWrapping.Wrap,
                    AcceptsReturn = true,
                    InputScope = inputScopeUrl,
                    Text = App.ViewModel.CategoriesData[classIndex].Website1
                };
                // Website and email boxes route Enter to a handler that moves focus to the page,
                // so Enter leaves the field.
                textBoxWebsite1.KeyDown += textBoxWebsite_KeyDown;

                panelStackPanel.Children.Add(textBoxWebsite1);

                TextBlock website2 = new TextBlock()
                {
                    Text = "Website2",
                    Margin = new Thickness(12, 20, 0, 0)
                };

                panelStackPanel.Children.Add(website2);


                textBoxWebsite2 = new TextBox()
                {
                    TextWrapping = TextWrapping.Wrap,
                    AcceptsReturn = true,
                    InputScope = inputScopeUrl,
                    Text = App.ViewModel.CategoriesData[classIndex].Website2
                };
                textBoxWebsite2.KeyDown += textBoxWebsite_KeyDown;

                panelStackPanel.Children.Add(textBoxWebsite2);


                TextBlock website3 = new TextBlock()
                {
                    Text = "Website3",
                    Margin = new Thickness(12, 20, 0, 0)
                };

                panelStackPanel.Children.Add(website3);

                textBoxWebsite3 = new TextBox()
                {
                    TextWrapping = TextWrapping.Wrap,
                    AcceptsReturn = true,
                    InputScope = inputScopeUrl,
                    Text = App.ViewModel.CategoriesData[classIndex].Website3
                };
                textBoxWebsite3.KeyDown += textBoxWebsite_KeyDown;

                panelStackPanel.Children.Add(textBoxWebsite3);


                TextBlock email1 = new TextBlock()
                {
                    Text = "Email1",
                    Margin = new Thickness(12, 20, 0, 0)
                };

                panelStackPanel.Children.Add(email1);

                textBoxEmail1 = new TextBox()
                {
                    TextWrapping = TextWrapping.Wrap,
                    AcceptsReturn = true,
                    InputScope = inputScopeEmail,
                    Text = App.ViewModel.CategoriesData[classIndex].Email1
                };
                textBoxEmail1.KeyDown += textBoxEmail_KeyDown;

                panelStackPanel.Children.Add(textBoxEmail1);

                TextBlock email2 = new TextBlock()
                {
                    Text = "Email2",
                    Margin = new Thickness(12, 20, 0, 0)
                };

                panelStackPanel.Children.Add(email2);

                textBoxEmail2 = new TextBox()
                {
                    TextWrapping = TextWrapping.Wrap,
                    AcceptsReturn = true,
                    InputScope = inputScopeEmail,
                    Text = App.ViewModel.CategoriesData[classIndex].Email2
                };
                textBoxEmail2.KeyDown += textBoxEmail_KeyDown;

                panelStackPanel.Children.Add(textBoxEmail2);

                TextBlock email3 = new TextBlock()
                {
                    Text = "Email3",
                    Margin = new Thickness(12, 20, 0, 0)
                };

                panelStackPanel.Children.Add(email3);
                
                // The last box gets a 20-pixel bottom margin so the end of the form is not flush
                // with the bottom of the scroll area.
                textBoxEmail3 = new TextBox()
                {
                    TextWrapping = TextWrapping.Wrap,
                    AcceptsReturn = true,
                    InputScope = inputScopeEmail,
                    Margin = new Thickness(0,00,0,20),
                    Text = App.ViewModel.CategoriesData[classIndex].Email3
                };
                textBoxEmail3.KeyDown += textBoxEmail_KeyDown;

                panelStackPanel.Children.Add(textBoxEmail3);


                ContentPanel.Children.Add(panelScrollViewer);
            }
            // Set after the block, so any later navigation keeps the existing boxes and the text
            // the user has typed.
            isNotLoaded = false;
        }

        /// <summary>
        /// Overwrites every field of the selected category with the box contents, including empty
        /// ones, then persists and closes the page.
        /// </summary>
        private void appBarSave_Click(object sender, EventArgs e)
        {
            App.ViewModel.CategoriesData[classIndex].Notes = textBoxNotes.Text;

            if (!textBoxWebsite1.Text.Equals("") && !textBoxWebsite1.Text.Contains("http://") && !textBoxWebsite1.Text.Contains("https://"))
            {
                App.ViewModel.CategoriesData[classIndex].Website1 = "http://" + textBoxWebsite1.Text;
            }
            else
            {
                App.ViewModel.CategoriesData[classIndex].Website1 = textBoxWebsite1.Text;
            }

            if (!textBoxWebsite2.Text.Equals("") && !textBoxWebsite2.Text.Contains("http://") && !textBoxWebsite2.Text.Contains("https://"))
            {
                App.ViewModel.CategoriesData[classIndex].Website2 = "http://" + textBoxWebsite2.Text;
            }
            else
            {
                App.ViewModel.CategoriesData[classIndex].Website2 = textBoxWebsite2.Text;
            }

            if (!textBoxWebsite3.Text.Equals("") && !textBoxWebsite3.Text.Contains("http://") && !textBoxWebsite3.Text.Contains("https://"))
            {
                App.ViewModel.CategoriesData[classIndex].Website3 = "http://" + textBoxWebsite3.Text;
            }
            else
            {
                App.ViewModel.CategoriesData[classIndex].Website3 = textBoxWebsite3.Text;
            }
            // Email text is stored without any format check.
            App.ViewModel.CategoriesData[classIndex].Email1 = textBoxEmail1.Text;
            App.ViewModel.CategoriesData[classIndex].Email2 = textBoxEmail2.Text;
            App.ViewModel.CategoriesData[classIndex].Email3 = textBoxEmail3.Text;
            // Changes are written to the database before navigating back.
            App.ViewModel.SaveChangesToDB();
            NavigationService.GoBack();
        }

        private void appBarCancel_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack();
        }

        /// <summary>
        /// Calling Focus on the page takes focus away from the text box, which closes the soft
        /// keyboard when Enter is pressed.
        /// </summary>
        private void textBoxWebsite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Focus();
            }
        }

        /// <summary>
        /// Same Enter behaviour as the website boxes, kept in a separate handler for the email
        /// fields.
        /// </summary>
        private void textBoxEmail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Focus();
            }
        }
    }
}
