using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    public partial class Page1 : PhoneApplicationPage
    {
        /// <summary>
        /// One checkbox per weekday. Its checked state decides which days the save handler writes
        /// into the category, and its click handler shows or hides the matching details panel.
        /// </summary>
        private CheckBox checkBoxMon;
        private CheckBox checkBoxTue;
        private CheckBox checkBoxWed;
        private CheckBox checkBoxThu;
        private CheckBox checkBoxFri;
        private CheckBox checkBoxSat;
        private CheckBox checkBoxSun;

        /// <summary>
        /// One details panel per weekday, holding that day's time row and room row. Each starts
        /// collapsed and becomes visible only while its day's checkbox is checked.
        /// </summary>
        private StackPanel stackPanelMon;
        private StackPanel stackPanelTue;
        private StackPanel stackPanelWed;
        private StackPanel stackPanelThu;
        private StackPanel stackPanelFri;
        private StackPanel stackPanelSat;
        private StackPanel stackPanelSun;

        /// <summary>
        /// A start and an end picker per weekday, defaulting to 8:00 AM and 8:50 AM. The
        /// ValueChanged handlers below copy values across days while the pickers still follow that
        /// 50-minute default pattern.
        /// </summary>
        private TimePicker timePickerMonStart;
        private TimePicker timePickerMonEnd;
        private TimePicker timePickerTueStart;
        private TimePicker timePickerTueEnd;
        private TimePicker timePickerWedStart;
        private TimePicker timePickerWedEnd;
        private TimePicker timePickerThuStart;
        private TimePicker timePickerThuEnd;
        private TimePicker timePickerFriStart;
        private TimePicker timePickerFriEnd;
        private TimePicker timePickerSatStart;
        private TimePicker timePickerSatEnd;
        private TimePicker timePickerSunStart;
        private TimePicker timePickerSunEnd;

        /// <summary>
        /// textBoxTitle must be non-empty for the save handler to accept the class. The seven room
        /// boxes share a copy-on-leave rule: a lone filled box spreads its text to the other six.
        /// </summary>
        private TextBox textBoxTitle;
        private TextBox textBoxMon;
        private TextBox textBoxTue;
        private TextBox textBoxWed;
        private TextBox textBoxThu;
        private TextBox textBoxFri;
        private TextBox textBoxSat;
        private TextBox textBoxSun;

        public Page1()
        {
            // InitializeComponent runs first because the last statement of this constructor adds
            // the built layout to ContentPanel, an element from the page markup.
            InitializeComponent();
            // A single InputScope instance, asking for the text keyboard, is created here and
            // assigned to all eight text boxes on this page.
            InputScope inputScopeText = new InputScope();
            InputScopeName inputScopeNameText = new InputScopeName();
            inputScopeNameText.NameValue = InputScopeNameValue.Text;
            inputScopeText.Names.Add(inputScopeNameText);

            // The ScrollViewer wraps one vertical StackPanel so the title, the seven day
            // checkboxes and any expanded day panels can scroll when they exceed the screen
            // height.
            ScrollViewer panelScrollViewer = new ScrollViewer();
            StackPanel panelStackPanel = new StackPanel();

            TextBlock classTitle = new TextBlock();
            classTitle.Text = "Title";
            classTitle.Margin = new Thickness(12, 0, 0, 0);
            panelStackPanel.Children.Add(classTitle);
            textBoxTitle = new TextBox();
            textBoxTitle.InputScope = inputScopeText;
            // The Loaded handler puts focus in the empty title box when the page appears. The
            // KeyDown handler takes focus away from the box when Enter is pressed.
            textBoxTitle.Loaded += textBoxTitle_Loaded;
            textBoxTitle.KeyDown += textBoxTitle_KeyDown;
            panelStackPanel.Children.Add(textBoxTitle);

            TextBlock whenTitle = new TextBlock();
            whenTitle.Text = "Days of Class";
            whenTitle.Margin = new Thickness(12, 20, 0, 0);
            panelStackPanel.Children.Add(whenTitle);

            // Each day block is added to panelStackPanel as a checkbox followed directly by its
            // details panel, so the order of these Children.Add calls fixes the on-screen order
            // Monday through Sunday.
            checkBoxMon = new CheckBox();
            checkBoxMon.Content = "Monday";
            checkBoxMon.Click += checkBoxMon_Click;
            panelStackPanel.Children.Add(checkBoxMon);

            stackPanelMon = new StackPanel();

            // Collapsed rather than Hidden, so an unchecked day's details take up no space in the
            // stack until checkBoxMon_Click makes them visible.
            stackPanelMon.Visibility = Visibility.Collapsed;

            StackPanel time = new StackPanel();
            time.Orientation = Orientation.Horizontal;
            TextBlock fromTitle = new TextBlock();
            fromTitle.Text = "From";
            fromTitle.Margin = new Thickness(24, 0, 0, 0);
            fromTitle.VerticalAlignment = VerticalAlignment.Center;
            time.Children.Add(fromTitle);

            timePickerMonStart = new TimePicker();
            timePickerMonStart.Margin = new Thickness(15, 0, 0, 0);
            // The default is assigned before ValueChanged is subscribed on the next line, so
            // setting up the page never runs the handler. The other days' pickers do not exist yet
            // at this point anyway.
            timePickerMonStart.Value = DateTime.Parse("8:00 AM");
            timePickerMonStart.ValueChanged += timePickerMonStart_ValueChanged;
            time.Children.Add(timePickerMonStart);

            TextBlock toTitle = new TextBlock();
            toTitle.Text = "To";
            toTitle.Margin = new Thickness(24, 0, 0, 0);
            toTitle.VerticalAlignment = VerticalAlignment.Center;
            time.Children.Add(toTitle);

            timePickerMonEnd = new TimePicker();
            timePickerMonEnd.Margin = new Thickness(15, 0, 0, 0);
            // The start handlers compare an end picker's displayed text against exactly "8:50 AM".
            // This default is therefore what lets a start change still spread to the other days,
            // and its 50-minute gap from 8:00 matches the AddMinutes(50) used in those handlers.
            timePickerMonEnd.Value = DateTime.Parse("8:50 AM");
            timePickerMonEnd.ValueChanged += timePickerMonEnd_ValueChanged;
            time.Children.Add(timePickerMonEnd);
            stackPanelMon.Children.Add(time);

            StackPanel room = new StackPanel();
            room.Orientation = Orientation.Horizontal;
            TextBlock roomTitle = new TextBlock();
            roomTitle.Text = "Room:";
            roomTitle.Margin = new Thickness(24, 0, 0, 0);
            roomTitle.VerticalAlignment = VerticalAlignment.Center;
            room.Children.Add(roomTitle);
            // The room box gets the shared text InputScope. KeyDown lets Enter leave the box, and
            // LostFocus runs the copy-to-other-days rule.
            textBoxMon = new TextBox();
            textBoxMon.InputScope = inputScopeText;
            textBoxMon.Width = 335;
            textBoxMon.Margin = new Thickness(4, 0, 0, 0);
            textBoxMon.KeyDown += textBoxMon_KeyDown;
            textBoxMon.LostFocus += textBoxMon_LostFocus;
            room.Children.Add(textBoxMon);
            stackPanelMon.Children.Add(room);
            panelStackPanel.Children.Add(stackPanelMon);

            // Tuesday through Sunday repeat Monday's block control for control, each with its own
            // fields and handlers. A layout change to one block needs the same change in the other
            // six to keep the days consistent.
            checkBoxTue = new CheckBox();
            checkBoxTue.Content = "Tuesday";
            checkBoxTue.Click += checkBoxTue_Click;
            panelStackPanel.Children.Add(checkBoxTue);

            stackPanelTue = new StackPanel();

            stackPanelTue.Visibility = Visibility.Collapsed;

            StackPanel time1 = new StackPanel();
            time1.Orientation = Orientation.Horizontal;
            TextBlock fromTitle1 = new TextBlock();
            fromTitle1.Text = "From";
            fromTitle1.Margin = new Thickness(24, 0, 0, 0);
            fromTitle1.VerticalAlignment = VerticalAlignment.Center;
            time1.Children.Add(fromTitle1);

            timePickerTueStart = new TimePicker();
            timePickerTueStart.Margin = new Thickness(15, 0, 0, 0);
            timePickerTueStart.Value = DateTime.Parse("8:00 AM");
            timePickerTueStart.ValueChanged += timePickerTueStart_ValueChanged;
            time1.Children.Add(timePickerTueStart);

            TextBlock toTitle1 = new TextBlock();
            toTitle1.Text = "To";
            toTitle1.Margin = new Thickness(24, 0, 0, 0);
            toTitle1.VerticalAlignment = VerticalAlignment.Center;
            time1.Children.Add(toTitle1);

            timePickerTueEnd = new TimePicker();
            timePickerTueEnd.Margin = new Thickness(15, 0, 0, 0);
            timePickerTueEnd.Value = DateTime.Parse("8:50 AM");
            timePickerTueEnd.ValueChanged += timePickerTueEnd_ValueChanged;
            time1.Children.Add(timePickerTueEnd);
            stackPanelTue.Children.Add(time1);

            StackPanel room1 = new StackPanel();
            room1.Orientation = Orientation.Horizontal;
            TextBlock roomTitle1 = new TextBlock();
            roomTitle1.Text = "Room:";
            roomTitle1.Margin = new Thickness(24, 0, 0, 0);
            roomTitle1.VerticalAlignment = VerticalAlignment.Center;
            room1.Children.Add(roomTitle1);
            textBoxTue = new TextBox();
            textBoxTue.InputScope = inputScopeText;
            textBoxTue.Width = 335;
            textBoxTue.Margin = new Thickness(4, 0, 0, 0);
            textBoxTue.KeyDown += textBoxTue_KeyDown;
            textBoxTue.LostFocus += textBoxTue_LostFocus;
            room1.Children.Add(textBoxTue);
            stackPanelTue.Children.Add(room1);
            panelStackPanel.Children.Add(stackPanelTue);

            checkBoxWed = new CheckBox();
            checkBoxWed.Content = "Wednesday";
            checkBoxWed.Click += checkBoxWed_Click;
            panelStackPanel.Children.Add(checkBoxWed);

            stackPanelWed = new StackPanel();

            stackPanelWed.Visibility = Visibility.Collapsed;

            StackPanel time2 = new StackPanel();
            time2.Orientation = Orientation.Horizontal;
            TextBlock fromTitle2 = new TextBlock();
            fromTitle2.Text = "From";
            fromTitle2.Margin = new Thickness(24, 0, 0, 0);
            fromTitle2.VerticalAlignment = VerticalAlignment.Center;
            time2.Children.Add(fromTitle2);

            timePickerWedStart = new TimePicker();
            timePickerWedStart.Margin = new Thickness(15, 0, 0, 0);
            timePickerWedStart.Value = DateTime.Parse("8:00 AM");
            timePickerWedStart.ValueChanged += timePickerWedStart_ValueChanged;
            time2.Children.Add(timePickerWedStart);

            TextBlock toTitle2 = new TextBlock();
            toTitle2.Text = "To";
            toTitle2.Margin = new Thickness(24, 0, 0, 0);
            toTitle2.VerticalAlignment = VerticalAlignment.Center;
            time2.Children.Add(toTitle2);

            timePickerWedEnd = new TimePicker();
            timePickerWedEnd.Margin = new Thickness(15, 0, 0, 0);
            timePickerWedEnd.Value = DateTime.Parse("8:50 AM");
            timePickerWedEnd.ValueChanged += timePickerWedEnd_ValueChanged;
            time2.Children.Add(timePickerWedEnd);
            stackPanelWed.Children.Add(time2);

            StackPanel room2 = new StackPanel();
            room2.Orientation = Orientation.Horizontal;
            TextBlock roomTitle2 = new TextBlock();
            roomTitle2.Text = "Room:";
            roomTitle2.Margin = new Thickness(24, 0, 0, 0);
            roomTitle2.VerticalAlignment = VerticalAlignment.Center;
            room2.Children.Add(roomTitle2);
            textBoxWed = new TextBox();
            textBoxWed.InputScope = inputScopeText;
            textBoxWed.Margin = new Thickness(4, 0, 0, 0);
            textBoxWed.Width = 335;
            textBoxWed.KeyDown += textBoxWed_KeyDown;
            textBoxWed.LostFocus += textBoxWed_LostFocus;
            room2.Children.Add(textBoxWed);
            stackPanelWed.Children.Add(room2);
            panelStackPanel.Children.Add(stackPanelWed);

            checkBoxThu = new CheckBox();
            checkBoxThu.Content = "Thursday";
            checkBoxThu.Click += checkBoxThu_Click;
            panelStackPanel.Children.Add(checkBoxThu);

            stackPanelThu = new StackPanel();
            stackPanelThu.Visibility = Visibility.Collapsed;

            StackPanel time3 = new StackPanel();
            time3.Orientation = Orientation.Horizontal;
            TextBlock fromTitle3 = new TextBlock();
            fromTitle3.Text = "From";
            fromTitle3.Margin = new Thickness(24, 0, 0, 0);
            fromTitle3.VerticalAlignment = VerticalAlignment.Center;
            time3.Children.Add(fromTitle3);

            timePickerThuStart = new TimePicker();
            timePickerThuStart.Margin = new Thickness(15, 0, 0, 0);
            timePickerThuStart.Value = DateTime.Parse("8:00 AM");
            timePickerThuStart.ValueChanged += timePickerThuStart_ValueChanged;
            time3.Children.Add(timePickerThuStart);

            TextBlock toTitle3 = new TextBlock();
            toTitle3.Text = "To";
            toTitle3.Margin = new Thickness(24, 0, 0, 0);
            toTitle3.VerticalAlignment = VerticalAlignment.Center;
            time3.Children.Add(toTitle3);

            timePickerThuEnd = new TimePicker();
            timePickerThuEnd.Margin = new Thickness(15, 0, 0, 0);
            timePickerThuEnd.Value = DateTime.Parse("8:50 AM");
            timePickerThuEnd.ValueChanged += timePickerThuEnd_ValueChanged;
            time3.Children.Add(timePickerThuEnd);
            stackPanelThu.Children.Add(time3);

            StackPanel room3 = new StackPanel();
            room3.Orientation = Orientation.Horizontal;
            TextBlock roomTitle3 = new TextBlock();
            roomTitle3.Text = "Room:";
            roomTitle3.Margin = new Thickness(24, 0, 0, 0);
            roomTitle3.VerticalAlignment = VerticalAlignment.Center;
            room3.Children.Add(roomTitle3);
            textBoxThu = new TextBox();
            textBoxThu.InputScope = inputScopeText;
            textBoxThu.Margin = new Thickness(4, 0, 0, 0);
            textBoxThu.Width = 335;
            textBoxThu.KeyDown += textBoxThu_KeyDown;
            textBoxThu.LostFocus += textBoxThu_LostFocus;
            room3.Children.Add(textBoxThu);
            stackPanelThu.Children.Add(room3);
            panelStackPanel.Children.Add(stackPanelThu);

            checkBoxFri = new CheckBox();
            checkBoxFri.Content = "Friday";
            checkBoxFri.Click += checkBoxFri_Click;
            panelStackPanel.Children.Add(checkBoxFri);

            stackPanelFri = new StackPanel();

            stackPanelFri.Visibility = Visibility.Collapsed;

            StackPanel time4 = new StackPanel();
            time4.Orientation = Orientation.Horizontal;
            TextBlock fromTitle4 = new TextBlock();
            fromTitle4.Text = "From";
            fromTitle4.Margin = new Thickness(24, 0, 0, 0);
            fromTitle4.VerticalAlignment = VerticalAlignment.Center;
            time4.Children.Add(fromTitle4);

            timePickerFriStart = new TimePicker();
            timePickerFriStart.Margin = new Thickness(15, 0, 0, 0);
            timePickerFriStart.Value = DateTime.Parse("8:00 AM");
            timePickerFriStart.ValueChanged += timePickerFriStart_ValueChanged;
            time4.Children.Add(timePickerFriStart);

            TextBlock toTitle4 = new TextBlock();
            toTitle4.Text = "To";
            toTitle4.Margin = new Thickness(24, 0, 0, 0);
            toTitle4.VerticalAlignment = VerticalAlignment.Center;
            time4.Children.Add(toTitle4);

            timePickerFriEnd = new TimePicker();
            timePickerFriEnd.Margin = new Thickness(15, 0, 0, 0);
            timePickerFriEnd.Value = DateTime.Parse("8:50 AM");
            timePickerFriEnd.ValueChanged += timePickerFriEnd_ValueChanged;
            time4.Children.Add(timePickerFriEnd);
            stackPanelFri.Children.Add(time4);

            StackPanel room4 = new StackPanel();
            room4.Orientation = Orientation.Horizontal;
            TextBlock roomTitle4 = new TextBlock();
            roomTitle4.Text = "Room:";
            roomTitle4.Margin = new Thickness(24, 0, 0, 0);
            roomTitle4.VerticalAlignment = VerticalAlignment.Center;
            room4.Children.Add(roomTitle4);
            textBoxFri = new TextBox();
            textBoxFri.InputScope = inputScopeText;
            textBoxFri.Margin = new Thickness(4, 0, 0, 0);
            textBoxFri.Width = 335;
            textBoxFri.KeyDown += textBoxFri_KeyDown;
            textBoxFri.LostFocus += textBoxFri_LostFocus;
            room4.Children.Add(textBoxFri);
            stackPanelFri.Children.Add(room4);
            panelStackPanel.Children.Add(stackPanelFri);


            checkBoxSat = new CheckBox();
            checkBoxSat.Content = "Saturday";
            checkBoxSat.Click += checkBoxSat_Click;
            panelStackPanel.Children.Add(checkBoxSat);

            stackPanelSat = new StackPanel();

            stackPanelSat.Visibility = Visibility.Collapsed;

            StackPanel time5 = new StackPanel();
            time5.Orientation = Orientation.Horizontal;
            TextBlock fromTitle5 = new TextBlock();
            fromTitle5.Text = "From";
            fromTitle5.Margin = new Thickness(24, 0, 0, 0);
            fromTitle5.VerticalAlignment = VerticalAlignment.Center;
            time5.Children.Add(fromTitle5);
            timePickerSatStart = new TimePicker();
            timePickerSatStart.Margin = new Thickness(15, 0, 0, 0);
            timePickerSatStart.Value = DateTime.Parse("8:00 AM");
            timePickerSatStart.ValueChanged += timePickerSatStart_ValueChanged;
            time5.Children.Add(timePickerSatStart);

            TextBlock toTitle5 = new TextBlock();
            toTitle5.Text = "To";
            toTitle5.Margin = new Thickness(24, 0, 0, 0);
            toTitle5.VerticalAlignment = VerticalAlignment.Center;
            time5.Children.Add(toTitle5);

            timePickerSatEnd = new TimePicker();
            timePickerSatEnd.Margin = new Thickness(15, 0, 0, 0);
            timePickerSatEnd.Value = DateTime.Parse("8:50 AM");
            timePickerSatEnd.ValueChanged += timePickerSatEnd_ValueChanged;
            time5.Children.Add(timePickerSatEnd);
            stackPanelSat.Children.Add(time5);

            StackPanel room5 = new StackPanel();
            room5.Orientation = Orientation.Horizontal;
            TextBlock roomTitle5 = new TextBlock();
            roomTitle5.Text = "Room:";
            roomTitle5.Margin = new Thickness(24, 0, 0, 0);
            roomTitle5.VerticalAlignment = VerticalAlignment.Center;
            room5.Children.Add(roomTitle5);
            textBoxSat = new TextBox();
            textBoxSat.InputScope = inputScopeText;
            textBoxSat.Margin = new Thickness(4, 0, 0, 0);
            textBoxSat.Width = 335;
            textBoxSat.KeyDown += textBoxSat_KeyDown;
            textBoxSat.LostFocus += textBoxSat_LostFocus;
            room5.Children.Add(textBoxSat);
            stackPanelSat.Children.Add(room5);
            panelStackPanel.Children.Add(stackPanelSat);


            checkBoxSun = new CheckBox();
            checkBoxSun.Content = "Sunday";
            checkBoxSun.Click += checkBoxSun_Click;
            panelStackPanel.Children.Add(checkBoxSun);

            stackPanelSun = new StackPanel();
            stackPanelSun.Visibility = Visibility.Collapsed;

            StackPanel time6 = new StackPanel();
            time6.Orientation = Orientation.Horizontal;
            TextBlock fromTitle6 = new TextBlock();
            fromTitle6.Text = "From";
            fromTitle6.Margin = new Thickness(24, 0, 0, 0);
            fromTitle6.VerticalAlignment = VerticalAlignment.Center;
            time6.Children.Add(fromTitle6);
            timePickerSunStart = new TimePicker(); 
            timePickerSunStart.Margin = new Thickness(15, 0, 0, 0);
            timePickerSunStart.Value = DateTime.Parse("8:00 AM");
            timePickerSunStart.ValueChanged += timePickerSunStart_ValueChanged;
            time6.Children.Add(timePickerSunStart);

            TextBlock toTitle6 = new TextBlock();
            toTitle6.Text = "To";
            toTitle6.Margin = new Thickness(24, 0, 0, 0);
            toTitle6.VerticalAlignment = VerticalAlignment.Center;
            time6.Children.Add(toTitle6);

            timePickerSunEnd = new TimePicker();
            timePickerSunEnd.Margin = new Thickness(15, 0, 0, 0);
            timePickerSunEnd.Value = DateTime.Parse("8:50 AM");
            timePickerSunEnd.ValueChanged += timePickerSunEnd_ValueChanged;
            time6.Children.Add(timePickerSunEnd);
            stackPanelSun.Children.Add(time6);

            StackPanel room6 = new StackPanel();
            room6.Orientation = Orientation.Horizontal;
            TextBlock roomTitle6 = new TextBlock();
            roomTitle6.Text = "Room:";
            roomTitle6.Margin = new Thickness(24, 0, 0, 0);
            roomTitle6.VerticalAlignment = VerticalAlignment.Center;
            room6.Children.Add(roomTitle6);
            textBoxSun = new TextBox();
            textBoxSun.InputScope = inputScopeText;
            textBoxSun.Margin = new Thickness(4, 0, 0, 0);
            textBoxSun.Width = 335;
            textBoxSun.KeyDown += textBoxSun_KeyDown;
            textBoxSun.LostFocus += textBoxSun_LostFocus;
            room6.Children.Add(textBoxSun);
            stackPanelSun.Children.Add(room6);

            panelStackPanel.Children.Add(stackPanelSun);

            // The finished stack becomes the scroll viewer's content, and the scroll viewer is the
            // only child this constructor adds to ContentPanel.
            panelScrollViewer.Content = panelStackPanel;
            ContentPanel.Children.Add(panelScrollViewer);
                       
        }

        // Click event for save button
        private void appBarSave_Click(object sender, EventArgs e)
        {
            // D gathers the checked day names into one comma-separated list in Monday-to-Sunday
            // order. It is stored as DayList.
            String D = "";

            // d1 to d7 hold one day name each by fixed position (d1 Monday … d7 Sunday). They stay
            // empty for unchecked days, so a category's DayN is either that day's name or "".
            String d1 = "";
            String d2 = "";
            String d3 = "";
            String d4 = "";
            String d5 = "";
            String d6 = "";
            String d7 = "";

            // t1 to t7 hold each checked day's time range as display text, such as "8:00 AM to
            // 8:50 AM". They are empty for unchecked days.
            String t1 = "";
            String t2 = "";
            String t3 = "";
            String t4 = "";
            String t5 = "";
            String t6 = "";
            String t7 = "";

            // r1 to r7 hold each checked day's room text by the same day positions.
            String r1 = "";
            String r2 = "";
            String r3 = "";
            String r4 = "";
            String r5 = "";
            String r6 = "";
            String r7 = "";

            String index = "";
            // solveIndex runs before the title check, so it is called even when the save is
            // rejected for a missing title. Its string is stored as the category's Index, and its
            // Length is later passed to ReloadClassCollectionFromDB.
            index = App.ViewModel.solveIndex();
            // The tmN1 and tmN2 strings keep each checked day's start and end picker text
            // separately, alongside the combined tN range. For example, tm11 holds Monday's start
            // text and tm12 holds Monday's end text.
            String tm11 = "";
            String tm21 = "";
            String tm31 = "";
            String tm41 = "";
            String tm51 = "";
            String tm61 = "";
            String tm71 = "";
            String tm12 = "";
            String tm22 = "";
            String tm32 = "";
            String tm42 = "";
            String tm52 = "";
            String tm62 = "";
            String tm72 = "";


            // IsChecked is a nullable bool, so == true treats both false and null as unchecked.
            if (checkBoxMon.IsChecked == true)
            {
                // Monday is first in the order, so it never needs a leading separator.
                D = D + "Monday";
                d1 = "Monday";
                // ValueString is the picker's displayed text, not the DateTime itself. Everything
                // saved about times on this page is therefore text.
                t1 = timePickerMonStart.ValueString + " to " + timePickerMonEnd.ValueString;
                // Rooms are read only for checked days. Text that the LostFocus copy rule placed
                // in an unchecked day's box is not saved.
                r1 = textBoxMon.Text;
                tm11 = timePickerMonStart.ValueString;
                tm12 = timePickerMonEnd.ValueString;
            }

            if (checkBoxTue.IsChecked == true)
            {
                // A separator is added only when an earlier day was already appended. With Monday
                // and Wednesday checked, D goes "" → "Monday" → "Monday, Wednesday".
                if (!D.Equals(""))
                {
                    D = D + ", ";
                }
                D = D + "Tuesday";
                d2 = "Tuesday";
                t2 = timePickerTueStart.ValueString + " to " + timePickerTueEnd.ValueString;
                r2 = textBoxTue.Text;
                tm21 = timePickerTueStart.ValueString;
                tm22 = timePickerTueEnd.ValueString;
            }

            if (checkBoxWed.IsChecked == true)
            {
                if (!D.Equals(""))
                {
                    D = D + ", ";
                }
                D = D + "Wednesday";
                d3 = "Wednesday";
                t3 = timePickerWedStart.ValueString + " to " + timePickerWedEnd.ValueString;
                r3 = textBoxWed.Text;
                tm31 = timePickerWedStart.ValueString;
                tm32 = timePickerWedEnd.ValueString;
            }

            if (checkBoxThu.IsChecked == true)
            {
                if (!D.Equals(""))
                {
                    D = D + ", ";
                }
                D = D + "Thursday";
                d4 = "Thursday";
                t4 = timePickerThuStart.ValueString + " to " + timePickerThuEnd.ValueString;
                r4 = textBoxThu.Text;
                tm41 = timePickerThuStart.ValueString;
                tm42 = timePickerThuEnd.ValueString;
            }

            if (checkBoxFri.IsChecked == true)
            {
                if (!D.Equals(""))
                {
                    D = D + ", ";
                }
                D = D + "Friday";
                d5 = "Friday";
                t5 = timePickerFriStart.ValueString + " to " + timePickerFriEnd.ValueString;
                r5 = textBoxFri.Text;
                tm51 = timePickerFriStart.ValueString;
                tm52 = timePickerFriEnd.ValueString;
            }

            if (checkBoxSat.IsChecked == true)
            {
                if (!D.Equals(""))
                {
                    D = D + ", ";
                }
                D = D + "Saturday";
                d6 = "Saturday";
                t6 = timePickerSatStart.ValueString + " to " + timePickerSatEnd.ValueString;
                r6 = textBoxSat.Text;
                tm61 = timePickerSatStart.ValueString;
                tm62 = timePickerSatEnd.ValueString;
            }

            if (checkBoxSun.IsChecked == true)
            {
                if (!D.Equals(""))
                {
                    D = D + ", ";
                }
                D = D + "Sunday";
                d7 = "Sunday";
                t7 = timePickerSunStart.ValueString + " to " + timePickerSunEnd.ValueString;
                r7 = textBoxSun.Text;
                tm71 = timePickerSunStart.ValueString;
                tm72 = timePickerSunEnd.ValueString;
            }


            // The only validation is a non-zero title length. A title of only spaces passes, and
            // no day needs to be checked, which gives a category whose DayList is "".
            if (textBoxTitle.Text.Length > 0)
            {
                // Name is the lower-cased title and NameCapital the upper-cased one, so "Math 101"
                // becomes "math 101" and "MATH 101". Notes, website and email fields start empty.
                ToDoCategory cat = new ToDoCategory() { Name = textBoxTitle.Text.ToLower(), NameCapital = textBoxTitle.Text.ToUpper(), 
                                                        DayList = D, Day1 = d1, Day2 = d2, Day3 = d3, Day4 = d4, 
                                                        Day5 = d5, Day6 = d6, Day7 = d7,
                                                        Time1 = t1, Time2 = t2, Time3 = t3, Time4 = t4, Time5 = t5, Time6 = t6, Time7 = t7,
                                                        Room1 = r1, Room2 = r2, Room3 = r3, Room4 = r4, Room5 = r5, Room6 = r6, Room7 = r7,
                                                        Index = index,
                                                        Time11 = tm11, Time21 = tm21, Time31 = tm31, Time41 = tm41,
                                                        Time51 = tm51, Time61 = tm61, Time71 = tm71,
                                                        Time12 = tm12, Time22 = tm22, Time32 = tm32, Time42 = tm42,
                                                        Time52 = tm52, Time62 = tm62, Time72 = tm72,
                                                        Notes = "", 
                                                        Website1 = "", Website2 = "", Website3 = "",
                                                        Email1 = "", Email2 = "", Email3 = ""
                                                    };
                  // The category is added before the reminder passes below, so the reminder work
                  // runs on the view model's state after this addition.
                  App.ViewModel.AddToDoCategory(cat);


                // delete already set reminders regarding lectures...
                ReminderCreator reminderCreator = new ReminderCreator();
                // The first pass walks every to-do item and, for each incomplete one, deletes its
                // day-before reminder when that setting is on. Completed items are left untouched.
                for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                {
                    if (!(App.ViewModel.AllToDoItems[i].IsComplete))
                    {
                        LocalDatabaseSample.Model.ToDoItem todo = App.ViewModel.AllToDoItems[i];

                        // This reads SettingsItems[0], so the settings collection must contain at
                        // least one item here and at the other reads below.
                        if (App.ViewModel.SettingsItems[0].ReminderDayBefore == true)
                        {
                            reminderCreator.DeleteReminderDayBeforeReschedule(todo);
                        }
                    }

                }

                // set reminders regarding lectures again...
                if (App.ViewModel.SettingsItems[0].ReminderDayBefore == true)
                {
                    // position is declared once outside the item loop, so it carries over between
                    // items. When an item's CategoryName matches no category, it keeps the
                    // previous item's match, or 0 for the first item.
                    int position = 0;
                    for (int i = 0; i < App.ViewModel.AllToDoItems.Count; i++)
                    {
                        if (!(App.ViewModel.AllToDoItems[i].IsComplete))
                        {
                            LocalDatabaseSample.Model.ToDoItem todo = App.ViewModel.AllToDoItems[i];
                            // A linear search for the category whose Name equals the item's
                            // CategoryName. Setting j to Count ends the loop at the first match.
                            for (int j = 0; j < App.ViewModel.CategoriesData.Count; j++)
                            {
                                // Equals is case-sensitive, and categories saved by this page
                                // store their Name in lower case. A CategoryName must therefore
                                // match that lower-cased form to be found.
                                if ((App.ViewModel.AllToDoItems[i].CategoryName).Equals(App.ViewModel.CategoriesData[j].Name))
                                {
                                    position = j;
                                    j = App.ViewModel.CategoriesData.Count;
                                }
                            }
                            if (App.ViewModel.SettingsItems[0].ReminderDayBefore == true)
                            {
                                // The day-before reminder is set again using the item and the
                                // index of its category in CategoriesData.
                                reminderCreator.SetReminderDayBefore(todo, position);
                            }
                        }

                    }
                }

                // The class collection is reloaded only after the category has been added and the
                // reminders rebuilt, passing the length of the index string obtained earlier.
                App.ViewModel.ReloadClassCollectionFromDB(index.Length);
     
                // Return to the previous page
                if (NavigationService.CanGoBack)
                    NavigationService.GoBack();
                
            }
            else
            {
                // When the title is empty, nothing is added, no reminders change and the page
                // stays open with every entry intact.
                MessageBox.Show("You must enter a class title!","Error!",MessageBoxButton.OK);
                
            }
        }

        // Below are event section handlers
       
        private void textBoxTitle_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter moves focus to the page itself, which takes it off the title box.
            if (e.Key == Key.Enter)
                this.Focus();
        }

        private void textBoxTitle_Loaded(object sender, RoutedEventArgs e)
        {
            // The box is empty on a freshly built page, so focus lands in the title box as soon as
            // it loads.
            if (textBoxTitle.Text == "")
            {
                textBoxTitle.Focus();
            }
        }

        /// <summary>
        /// Toggles Monday's details: a collapsed panel when unchecked, and otherwise a visible
        /// panel that slides in.
        /// </summary>
        private void checkBoxMon_Click(object sender, RoutedEventArgs e)
        {
            // Hides the Monday details when unchecked
            if (checkBoxMon.IsChecked == false)
            {
                stackPanelMon.Visibility = Visibility.Collapsed;
            }
            // Shows the Monday details with a slide transition
            else
            {
                // The panel is made visible before the transition starts so the slide has a
                // laid-out element to animate.
                stackPanelMon.Visibility = Visibility.Visible;
                // A new SlideTransition is created on each click, so every time the box is checked
                // the panel slides in again from the right.
                SlideTransition mySlideTransition = new SlideTransition();
                mySlideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = mySlideTransition.GetTransition(stackPanelMon);
                transition.Completed += delegate
                {
                    // Stops render transition
                    transition.Stop();
                };
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-and-slide logic as Monday, for Tuesday's panel.
        /// </summary>
        private void checkBoxTue_Click(object sender, RoutedEventArgs e)
        {
            // Hides the Tuesday details when unchecked
            if (checkBoxTue.IsChecked == false)
            {
                stackPanelTue.Visibility = Visibility.Collapsed;
            }
            // Shows the Tuesday details with a slide transition
            else
            {
                stackPanelTue.Visibility = Visibility.Visible;
                SlideTransition mySlideTransition = new SlideTransition();
                mySlideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = mySlideTransition.GetTransition(stackPanelTue);
                transition.Completed += delegate
                {
                    // Stops render transition
                    transition.Stop();
                };
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-and-slide logic as Monday, for Wednesday's panel.
        /// </summary>
        private void checkBoxWed_Click(object sender, RoutedEventArgs e)
        {
            // Hides the Wednesday details when unchecked
            if (checkBoxWed.IsChecked == false)
            {
                stackPanelWed.Visibility = Visibility.Collapsed;
            }
            // Shows the Wednesday details with a slide transition
            else
            {
                stackPanelWed.Visibility = Visibility.Visible;
                SlideTransition mySlideTransition = new SlideTransition();
                mySlideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = mySlideTransition.GetTransition(stackPanelWed);
                transition.Completed += delegate
                {
                    // Stops render transition
                    transition.Stop();
                };
                transition.Begin();
            }
        }

        /// <summary>
        /// Same show-and-slide logic as Monday, for Thursday's panel.
        /// </summary>
        private void checkBoxThu_Click(object sender, RoutedEventArgs e)
        {
            // Hides the Thursday details when unchecked
            if (checkBoxThu.IsChecked == false)
            {
                stackPanelThu.Visibility = Visibility.Collapsed;
            }
            // Shows the Thursday details with a slide transition
            else
            {
                stackPanelThu.Visibility = Visibility.Visible;
                SlideTransition mySlideTransition = new SlideTransition();
                mySlideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = mySlideTransition.GetTransition(stackPanelThu);
                transition.Completed += delegate
                {
                    // Stops render transition
                    transition.Stop();
                };
                transition.Begin();
            }
        }
        /// <summary>
        /// Same show-and-slide logic as Monday, for Friday's panel.
        /// </summary>
        private void checkBoxFri_Click(object sender, RoutedEventArgs e)
        {
            // Hides the Friday details when unchecked
            if (checkBoxFri.IsChecked == false)
            {
                stackPanelFri.Visibility = Visibility.Collapsed;
            }
            // Shows the Friday details with a slide transition
            else
            {
                stackPanelFri.Visibility = Visibility.Visible;
                SlideTransition mySlideTransition = new SlideTransition();
                mySlideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = mySlideTransition.GetTransition(stackPanelFri);
                transition.Completed += delegate
                {
                    // Stops render transition
                    transition.Stop();
                };
                transition.Begin();
            }
        }
        /// <summary>
        /// Same show-and-slide logic as Monday, for Saturday's panel.
        /// </summary>
        private void checkBoxSat_Click(object sender, RoutedEventArgs e)
        {
            // Hides the Saturday details when unchecked
            if (checkBoxSat.IsChecked == false)
            {
                stackPanelSat.Visibility = Visibility.Collapsed;
            }
            // Shows the Saturday details with a slide transition
            else
            {
                stackPanelSat.Visibility = Visibility.Visible;
                SlideTransition mySlideTransition = new SlideTransition();
                mySlideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = mySlideTransition.GetTransition(stackPanelSat);
                transition.Completed += delegate
                {
                    // Stops render transition
                    transition.Stop();
                };
                transition.Begin();
            }
        }
        /// <summary>
        /// Same show-and-slide logic as Monday, for Sunday's panel.
        /// </summary>
        private void checkBoxSun_Click(object sender, RoutedEventArgs e)
        {
            // Hides the Sunday details when unchecked
            if (checkBoxSun.IsChecked == false)
            {
                stackPanelSun.Visibility = Visibility.Collapsed;
            }
            // Shows the Sunday details with a slide transition
            else
            {
                stackPanelSun.Visibility = Visibility.Visible;
                SlideTransition mySlideTransition = new SlideTransition();
                mySlideTransition.Mode = SlideTransitionMode.SlideRightFadeIn;
                ITransition transition = mySlideTransition.GetTransition(stackPanelSun);
                transition.Completed += delegate
                {
                    // Stops render transition
                    transition.Stop();
                };
                transition.Begin();
            }
        }

        /// <summary>
        /// Copies Monday's room to the other six days, but only when Monday's box is the only one
        /// with text. If all boxes are empty and the user types "B12" into Monday and leaves, every
        /// day shows "B12".
        /// </summary>
        private void textBoxMon_LostFocus(object sender, RoutedEventArgs e)
        {
            // The copy needs Monday non-empty and all six other boxes empty. Once any second box
            // holds text, leaving a room box never overwrites anything.
            if (!textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxMon.Text;
                textBoxWed.Text = textBoxMon.Text;
                textBoxThu.Text = textBoxMon.Text;
                textBoxFri.Text = textBoxMon.Text;
                textBoxSat.Text = textBoxMon.Text;
                textBoxSun.Text = textBoxMon.Text;
            }
        }

        /// <summary>
        /// Tuesday's version of the same rule. It fires only when Tuesday's box is the sole
        /// non-empty room box.
        /// </summary>
        private void textBoxTue_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && !textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxMon.Text = textBoxTue.Text;
                textBoxWed.Text = textBoxTue.Text;
                textBoxThu.Text = textBoxTue.Text;
                textBoxFri.Text = textBoxTue.Text;
                textBoxSat.Text = textBoxTue.Text;
                textBoxSun.Text = textBoxTue.Text;
            }
        }
        /// <summary>
        /// Wednesday's version of the same lone-box copy rule.
        /// </summary>
        private void textBoxWed_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && !textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxMon.Text = textBoxWed.Text;
                textBoxTue.Text = textBoxWed.Text;
                textBoxThu.Text = textBoxWed.Text;
                textBoxFri.Text = textBoxWed.Text;
                textBoxSat.Text = textBoxWed.Text;
                textBoxSun.Text = textBoxWed.Text;
            }
        }
        /// <summary>
        /// Thursday's version of the same lone-box copy rule.
        /// </summary>
        private void textBoxThu_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && !textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxThu.Text;
                textBoxWed.Text = textBoxThu.Text;
                textBoxMon.Text = textBoxThu.Text;
                textBoxFri.Text = textBoxThu.Text;
                textBoxSat.Text = textBoxThu.Text;
                textBoxSun.Text = textBoxThu.Text;
            }
        }
        /// <summary>
        /// Friday's version of the same lone-box copy rule.
        /// </summary>
        private void textBoxFri_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && !textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxFri.Text;
                textBoxWed.Text = textBoxFri.Text;
                textBoxMon.Text = textBoxFri.Text;
                textBoxThu.Text = textBoxFri.Text;
                textBoxSat.Text = textBoxFri.Text;
                textBoxSun.Text = textBoxFri.Text;
            }
        }
        /// <summary>
        /// Saturday's version of the same lone-box copy rule.
        /// </summary>
        private void textBoxSat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && !textBoxSat.Text.Equals("") && textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxSat.Text;
                textBoxWed.Text = textBoxSat.Text;
                textBoxThu.Text = textBoxSat.Text;
                textBoxFri.Text = textBoxSat.Text;
                textBoxMon.Text = textBoxSat.Text;
                textBoxSun.Text = textBoxSat.Text;
            }
        }
        /// <summary>
        /// Sunday's version of the same lone-box copy rule.
        /// </summary>
        private void textBoxSun_LostFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxMon.Text.Equals("") && textBoxTue.Text.Equals("") && textBoxWed.Text.Equals("") && textBoxThu.Text.Equals("") && textBoxFri.Text.Equals("") && textBoxSat.Text.Equals("") && !textBoxSun.Text.Equals(""))
            {
                textBoxTue.Text = textBoxSun.Text;
                textBoxWed.Text = textBoxSun.Text;
                textBoxThu.Text = textBoxSun.Text;
                textBoxFri.Text = textBoxSun.Text;
                textBoxSat.Text = textBoxSun.Text;
                textBoxMon.Text = textBoxSun.Text;
            }
        }

        // Click event for cancel button --> go one step back!
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            // Cancelling navigates back without calling the view model, so nothing entered on this
            // page is kept.
            NavigationService.GoBack();

        }

        // KeyDown event handlers for Enter --> to "unfocus"
        private void textBoxMon_KeyDown(object sender, KeyEventArgs e)
        {
            // Moving focus to the page takes it off the room box, which raises
            // textBoxMon_LostFocus and so can trigger the room copy rule.
            if (e.Key == Key.Enter)
                this.Focus();
        }
        /// <summary>
        /// Tuesday's Enter handler, which works the same way as Monday's.
        /// </summary>
        private void textBoxTue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                this.Focus();
        }
        /// <summary>
        /// Wednesday's Enter handler, which works the same way as Monday's.
        /// </summary>
        private void textBoxWed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                this.Focus();
        }
        /// <summary>
        /// Thursday's Enter handler, which works the same way as Monday's.
        /// </summary>
        private void textBoxThu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                this.Focus();
        }
        /// <summary>
        /// Friday's Enter handler, which works the same way as Monday's.
        /// </summary>
        private void textBoxFri_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                this.Focus();
        }
        /// <summary>
        /// Saturday's Enter handler, which works the same way as Monday's.
        /// </summary>
        private void textBoxSat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                this.Focus();
        }
        /// <summary>
        /// Sunday's Enter handler, which works the same way as Monday's.
        /// </summary>
        private void textBoxSun_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                this.Focus();
        }



        // Below are the time picker event handlers
        private void timePickerMonStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            // The copy runs only while Monday's end still shows "8:50 AM". Once the user sets
            // Monday's end to something else, later start changes stay on Monday alone.
            if (timePickerMonEnd.ValueString.Equals("8:50 AM"))
            {
                // Value.Value requires the start picker to hold a value, which the constructor
                // gives every picker. Changing Monday's start to 9:00 AM puts Monday's end at 9:50
                // AM.
                timePickerMonEnd.Value = timePickerMonStart.Value.Value.AddMinutes(50);
                // Each assignment can raise the target picker's own ValueChanged handler.
                // Tuesday's start handler then sees its end still at "8:50 AM", moves that end 50
                // minutes after the new start and copies the start onward. The updates ripple
                // until every day whose end showed the default reads 9:00–9:50.
                timePickerTueStart.Value = timePickerMonStart.Value.Value;
                timePickerWedStart.Value = timePickerMonStart.Value.Value;
                timePickerThuStart.Value = timePickerMonStart.Value.Value;
                timePickerFriStart.Value = timePickerMonStart.Value.Value;
                timePickerSatStart.Value = timePickerMonStart.Value.Value;
                timePickerSunStart.Value = timePickerMonStart.Value.Value;
            }
        }
        /// <summary>
        /// Tuesday's start handler follows Monday's pattern. It shifts its own end and copies its
        /// start to the other days only while Tuesday's end still shows "8:50 AM".
        /// </summary>
        private void timePickerTueStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerTueEnd.Value = timePickerTueStart.Value.Value.AddMinutes(50);
                timePickerMonStart.Value = timePickerTueStart.Value.Value;
                timePickerWedStart.Value = timePickerTueStart.Value.Value;
                timePickerThuStart.Value = timePickerTueStart.Value.Value;
                timePickerFriStart.Value = timePickerTueStart.Value.Value;
                timePickerSatStart.Value = timePickerTueStart.Value.Value;
                timePickerSunStart.Value = timePickerTueStart.Value.Value;
            }
        }
        /// <summary>
        /// Wednesday's start handler, with the same "8:50 AM" condition and the same 50-minute end.
        /// </summary>
        private void timePickerWedStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerWedEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerWedEnd.Value = timePickerWedStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerWedStart.Value.Value;
                timePickerMonStart.Value = timePickerWedStart.Value.Value;
                timePickerThuStart.Value = timePickerWedStart.Value.Value;
                timePickerFriStart.Value = timePickerWedStart.Value.Value;
                timePickerSatStart.Value = timePickerWedStart.Value.Value;
                timePickerSunStart.Value = timePickerWedStart.Value.Value;
            }
        }
        /// <summary>
        /// Thursday's start handler, with the same "8:50 AM" condition and the same 50-minute end.
        /// </summary>
        private void timePickerThuStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerThuEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerThuEnd.Value = timePickerThuStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerThuStart.Value.Value;
                timePickerWedStart.Value = timePickerThuStart.Value.Value;
                timePickerMonStart.Value = timePickerThuStart.Value.Value;
                timePickerFriStart.Value = timePickerThuStart.Value.Value;
                timePickerSatStart.Value = timePickerThuStart.Value.Value;
                timePickerSunStart.Value = timePickerThuStart.Value.Value;
            }
        }
        /// <summary>
        /// Friday's start handler, with the same "8:50 AM" condition and the same 50-minute end.
        /// </summary>
        private void timePickerFriStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerFriEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerFriEnd.Value = timePickerFriStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerFriStart.Value.Value;
                timePickerWedStart.Value = timePickerFriStart.Value.Value;
                timePickerThuStart.Value = timePickerFriStart.Value.Value;
                timePickerMonStart.Value = timePickerFriStart.Value.Value;
                timePickerSatStart.Value = timePickerFriStart.Value.Value;
                timePickerSunStart.Value = timePickerFriStart.Value.Value;
            }
        }
        /// <summary>
        /// Saturday's start handler, with the same "8:50 AM" condition and the same 50-minute end.
        /// </summary>
        private void timePickerSatStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerSatEnd.ValueString.Equals("8:50 AM"))
            {
                timePickerSatEnd.Value = timePickerSatStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerSatStart.Value.Value;
                timePickerWedStart.Value = timePickerSatStart.Value.Value;
                timePickerThuStart.Value = timePickerSatStart.Value.Value;
                timePickerFriStart.Value = timePickerSatStart.Value.Value;
                timePickerMonStart.Value = timePickerSatStart.Value.Value;
                timePickerSunStart.Value = timePickerSatStart.Value.Value;
            }
        }
        /// <summary>
        /// Sunday's start handler, with the same "8:50 AM" condition and the same 50-minute end.
        /// </summary>
        private void timePickerSunStart_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerSunEnd.ValueString.Equals("8:50 AM"))
            {
                // AddMinutes works on the full DateTime. A start of 11:30 PM gives an end of 12:20
                // AM on the following date.
                timePickerSunEnd.Value = timePickerSunStart.Value.Value.AddMinutes(50);
                timePickerTueStart.Value = timePickerSunStart.Value.Value;
                timePickerWedStart.Value = timePickerSunStart.Value.Value;
                timePickerThuStart.Value = timePickerSunStart.Value.Value;
                timePickerFriStart.Value = timePickerSunStart.Value.Value;
                timePickerSatStart.Value = timePickerSunStart.Value.Value;
                timePickerMonStart.Value = timePickerSunStart.Value.Value;
            }
        }

        /// <summary>
        /// When Monday's end changes, the new end is copied to every day, but only if all six other
        /// days still have Monday's start and an end exactly 50 minutes later.
        /// </summary>
        private void timePickerMonEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            // Each comparison is between nullable DateTimes, so date parts count as well as times.
            // Monday's own end is not tested, because it already holds the new value when this
            // handler runs.
            if (timePickerTueStart.Value == timePickerMonStart.Value && timePickerTueEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50) && timePickerWedStart.Value == timePickerMonStart.Value && timePickerWedEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50) && timePickerThuStart.Value == timePickerMonStart.Value && timePickerThuEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50) && timePickerFriStart.Value == timePickerMonStart.Value && timePickerFriEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50) && timePickerSatStart.Value == timePickerMonStart.Value && timePickerSatEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50) && timePickerSunStart.Value == timePickerMonStart.Value && timePickerSunEnd.Value == timePickerMonStart.Value.Value.AddMinutes(50))
            {
                // Example: all days at 8:00–8:50 and Monday's end set to 9:15 AM gives 8:00–9:15
                // on every day. After that, the other ends are no longer start plus 50 minutes, so
                // later changes to Monday's end stay on Monday.
                timePickerTueEnd.Value = timePickerMonEnd.Value.Value;
                timePickerTueStart.Value = timePickerMonStart.Value.Value;
                timePickerWedEnd.Value = timePickerMonEnd.Value.Value;
                timePickerWedStart.Value = timePickerMonStart.Value.Value;
                timePickerThuEnd.Value = timePickerMonEnd.Value.Value;
                timePickerThuStart.Value = timePickerMonStart.Value.Value;
                timePickerFriEnd.Value = timePickerMonEnd.Value.Value;
                timePickerFriStart.Value = timePickerMonStart.Value.Value;
                timePickerSatEnd.Value = timePickerMonEnd.Value.Value;
                timePickerSatStart.Value = timePickerMonStart.Value.Value;
                timePickerSunEnd.Value = timePickerMonEnd.Value.Value;
                timePickerSunStart.Value = timePickerMonStart.Value.Value;
            }
        }
        /// <summary>
        /// Tuesday's end handler has the same rule, measured against Tuesday's start.
        /// </summary>
        private void timePickerTueEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerMonStart.Value == timePickerTueStart.Value && timePickerMonEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50) && timePickerWedStart.Value == timePickerTueStart.Value && timePickerWedEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50) && timePickerThuStart.Value == timePickerTueStart.Value && timePickerThuEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50) && timePickerFriStart.Value == timePickerTueStart.Value && timePickerFriEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50) && timePickerSatStart.Value == timePickerTueStart.Value && timePickerSatEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50) && timePickerSunStart.Value == timePickerTueStart.Value && timePickerSunEnd.Value == timePickerTueStart.Value.Value.AddMinutes(50))
            {
                timePickerMonEnd.Value = timePickerTueEnd.Value.Value;
                timePickerMonStart.Value = timePickerTueStart.Value.Value;
                timePickerWedEnd.Value = timePickerTueEnd.Value.Value;
                timePickerWedStart.Value = timePickerTueStart.Value.Value;
                timePickerThuEnd.Value = timePickerTueEnd.Value.Value;
                timePickerThuStart.Value = timePickerTueStart.Value.Value;
                timePickerFriEnd.Value = timePickerTueEnd.Value.Value;
                timePickerFriStart.Value = timePickerTueStart.Value.Value;
                timePickerSatEnd.Value = timePickerTueEnd.Value.Value;
                timePickerSatStart.Value = timePickerTueStart.Value.Value;
                timePickerSunEnd.Value = timePickerTueEnd.Value.Value;
                timePickerSunStart.Value = timePickerTueStart.Value.Value;
            }
        }
        /// <summary>
        /// Wednesday's end handler has the same rule, measured against Wednesday's start.
        /// </summary>
        private void timePickerWedEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerWedStart.Value && timePickerTueEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50) && timePickerMonStart.Value == timePickerWedStart.Value && timePickerMonEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50) && timePickerThuStart.Value == timePickerWedStart.Value && timePickerThuEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50) && timePickerFriStart.Value == timePickerWedStart.Value && timePickerFriEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50) && timePickerSatStart.Value == timePickerWedStart.Value && timePickerSatEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50) && timePickerSunStart.Value == timePickerWedStart.Value && timePickerSunEnd.Value == timePickerWedStart.Value.Value.AddMinutes(50))
            {
                timePickerTueEnd.Value = timePickerWedEnd.Value.Value;
                timePickerTueStart.Value = timePickerWedStart.Value.Value;
                timePickerMonEnd.Value = timePickerWedEnd.Value.Value;
                timePickerMonStart.Value = timePickerWedStart.Value.Value;
                timePickerThuEnd.Value = timePickerWedEnd.Value.Value;
                timePickerThuStart.Value = timePickerWedStart.Value.Value;
                timePickerFriEnd.Value = timePickerWedEnd.Value.Value;
                timePickerFriStart.Value = timePickerWedStart.Value.Value;
                timePickerSatEnd.Value = timePickerWedEnd.Value.Value;
                timePickerSatStart.Value = timePickerWedStart.Value.Value;
                timePickerSunEnd.Value = timePickerWedEnd.Value.Value;
                timePickerSunStart.Value = timePickerWedStart.Value.Value;
            }
        }
        /// <summary>
        /// Thursday's end handler has the same rule, measured against Thursday's start.
        /// </summary>
        private void timePickerThuEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerThuStart.Value && timePickerTueEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50) && timePickerWedStart.Value == timePickerThuStart.Value && timePickerWedEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50) && timePickerMonStart.Value == timePickerThuStart.Value && timePickerMonEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50) && timePickerFriStart.Value == timePickerThuStart.Value && timePickerFriEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50) && timePickerSatStart.Value == timePickerThuStart.Value && timePickerSatEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50) && timePickerSunStart.Value == timePickerThuStart.Value && timePickerSunEnd.Value == timePickerThuStart.Value.Value.AddMinutes(50))
            {
                timePickerTueEnd.Value = timePickerThuEnd.Value.Value;
                timePickerTueStart.Value = timePickerThuStart.Value.Value;
                timePickerWedEnd.Value = timePickerThuEnd.Value.Value;
                timePickerWedStart.Value = timePickerThuStart.Value.Value;
                timePickerMonEnd.Value = timePickerThuEnd.Value.Value;
                timePickerMonStart.Value = timePickerThuStart.Value.Value;
                timePickerFriEnd.Value = timePickerThuEnd.Value.Value;
                timePickerFriStart.Value = timePickerThuStart.Value.Value;
                timePickerSatEnd.Value = timePickerThuEnd.Value.Value;
                timePickerSatStart.Value = timePickerThuStart.Value.Value;
                timePickerSunEnd.Value = timePickerThuEnd.Value.Value;
                timePickerSunStart.Value = timePickerThuStart.Value.Value;
            }
        }
        /// <summary>
        /// Friday's end handler has the same rule, measured against Friday's start.
        /// </summary>
        private void timePickerFriEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerFriStart.Value && timePickerTueEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50) && timePickerWedStart.Value == timePickerFriStart.Value && timePickerWedEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50) && timePickerThuStart.Value == timePickerFriStart.Value && timePickerThuEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50) && timePickerMonStart.Value == timePickerFriStart.Value && timePickerMonEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50) && timePickerSatStart.Value == timePickerFriStart.Value && timePickerSatEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50) && timePickerSunStart.Value == timePickerFriStart.Value && timePickerSunEnd.Value == timePickerFriStart.Value.Value.AddMinutes(50))
            {
                timePickerTueEnd.Value = timePickerFriEnd.Value.Value;
                timePickerTueStart.Value = timePickerFriStart.Value.Value;
                timePickerWedEnd.Value = timePickerFriEnd.Value.Value;
                timePickerWedStart.Value = timePickerFriStart.Value.Value;
                timePickerThuEnd.Value = timePickerFriEnd.Value.Value;
                timePickerThuStart.Value = timePickerFriStart.Value.Value;
                timePickerMonEnd.Value = timePickerFriEnd.Value.Value;
                timePickerMonStart.Value = timePickerFriStart.Value.Value;
                timePickerSatEnd.Value = timePickerFriEnd.Value.Value;
                timePickerSatStart.Value = timePickerFriStart.Value.Value;
                timePickerSunEnd.Value = timePickerFriEnd.Value.Value;
                timePickerSunStart.Value = timePickerFriStart.Value.Value;
            }
        }
        /// <summary>
        /// Saturday's end handler has the same rule, measured against Saturday's start.
        /// </summary>
        private void timePickerSatEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerSatStart.Value && timePickerTueEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50) && timePickerWedStart.Value == timePickerSatStart.Value && timePickerWedEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50) && timePickerThuStart.Value == timePickerSatStart.Value && timePickerThuEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50) && timePickerFriStart.Value == timePickerSatStart.Value && timePickerFriEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50) && timePickerMonStart.Value == timePickerSatStart.Value && timePickerMonEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50) && timePickerSunStart.Value == timePickerSatStart.Value && timePickerSunEnd.Value == timePickerSatStart.Value.Value.AddMinutes(50))
            {

                timePickerTueEnd.Value = timePickerSatEnd.Value.Value;
                timePickerTueStart.Value = timePickerSatStart.Value.Value;
                timePickerWedEnd.Value = timePickerSatEnd.Value.Value;
                timePickerWedStart.Value = timePickerSatStart.Value.Value;
                timePickerThuEnd.Value = timePickerSatEnd.Value.Value;
                timePickerThuStart.Value = timePickerSatStart.Value.Value;
                timePickerFriEnd.Value = timePickerSatEnd.Value.Value;
                timePickerFriStart.Value = timePickerSatStart.Value.Value;
                timePickerMonEnd.Value = timePickerSatEnd.Value.Value;
                timePickerMonStart.Value = timePickerSatStart.Value.Value;
                timePickerSunEnd.Value = timePickerSatEnd.Value.Value;
                timePickerSunStart.Value = timePickerSatStart.Value.Value;
            }
        }
        /// <summary>
        /// Sunday's end handler has the same rule, measured against Sunday's start.
        /// </summary>
        private void timePickerSunEnd_ValueChanged(object sender, DateTimeValueChangedEventArgs e)
        {
            if (timePickerTueStart.Value == timePickerSunStart.Value && timePickerTueEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50) && timePickerWedStart.Value == timePickerSunStart.Value && timePickerWedEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50) && timePickerThuStart.Value == timePickerSunStart.Value && timePickerThuEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50) && timePickerFriStart.Value == timePickerSunStart.Value && timePickerFriEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50) && timePickerSatStart.Value == timePickerSunStart.Value && timePickerSatEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50) && timePickerMonStart.Value == timePickerSunStart.Value && timePickerMonEnd.Value == timePickerSunStart.Value.Value.AddMinutes(50))
            {
                timePickerTueEnd.Value = timePickerSunEnd.Value.Value;
                timePickerTueStart.Value = timePickerSunStart.Value.Value;
                timePickerWedEnd.Value = timePickerSunEnd.Value.Value;
                timePickerWedStart.Value = timePickerSunStart.Value.Value;
                timePickerThuEnd.Value = timePickerSunEnd.Value.Value;
                timePickerThuStart.Value = timePickerSunStart.Value.Value;
                timePickerFriEnd.Value = timePickerSunEnd.Value.Value;
                timePickerFriStart.Value = timePickerSunStart.Value.Value;
                timePickerSatEnd.Value = timePickerSunEnd.Value.Value;
                timePickerSatStart.Value = timePickerSunStart.Value.Value;
                timePickerMonEnd.Value = timePickerSunEnd.Value.Value;
                timePickerMonStart.Value = timePickerSunStart.Value.Value;
            }
        }

        /// <summary>
        /// Shows a one-time hint about class times and reminders while the FirstClass setting is
        /// still true.
        /// </summary>
        private void ContentPanel_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.ViewModel.SettingsItems[0].FirstClass == true)
            {
                MessageBoxResult messageBoxResult = MessageBox.Show("You're about to add your first class. Make sure to set the class times, because the app automatically sets reminders based on your class schedule!", "Add Class", MessageBoxButton.OK);
                // Only an OK result clears the flag. Any other result leaves FirstClass true, so
                // the hint appears again the next time the panel loads.
                if (messageBoxResult == MessageBoxResult.OK)
                {
                    // The flag is changed in the view model and then written with SaveChangesToDB,
                    // so the hint stays off after the app restarts.
                    App.ViewModel.SettingsItems[0].FirstClass = false;
                    App.ViewModel.SaveChangesToDB();
                }
            }
        }


    }
}
