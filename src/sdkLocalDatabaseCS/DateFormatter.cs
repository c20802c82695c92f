using System;

namespace sdkLocalDatabaseCS
{
    public class DateFormatter : System.Windows.Data.IValueConverter
    {
        // Convert from the source to the target using the arbitrary culture and
        // formatting information and
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            DateTime date = (DateTime)value;

            // Change text values based on due date
            int compare = date.CompareTo(DateTime.Today);
            if (compare < 0)
                return "overdue!";
            else if (compare == 0)
                return "due today";
            else if ((DateTime.Today.AddDays(1)) == date)
                return "due tomorrow";
            else if (DateTime.Today.AddDays(2) == date)
                return "due in two days";
            else if (date < (DateTime.Today.AddDays(7)))
                return "due this " + date.DayOfWeek.ToString();
            else if (date < (DateTime.Today.AddDays(14)))
                return "due next " + date.DayOfWeek.ToString();
            else
                return "due " + date.ToString("dddd, MMMM d");
        }

        // This conversion is typically not used with one-way binding.
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    public class ExamDateFormatter : System.Windows.Data.IValueConverter
    {
        // Convert from the source to the target using the arbitrary culture and
        // formatting information and
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            DateTime date = (DateTime)value;

            // Change text values based on due date
            int compare = date.CompareTo(DateTime.Today);

            if (compare < 0)
                return "in the past!";
            else if (compare == 0)
                return "today!";
            else if ((DateTime.Today.AddDays(1)) == date)
                return "tomorrow";
            else if (DateTime.Today.AddDays(2) == date)
                return "in two days";
            else if (date < (DateTime.Today.AddDays(7)))
                return "on this " + date.DayOfWeek.ToString();
            else if (date < (DateTime.Today.AddDays(14)))
                return "on next " + date.DayOfWeek.ToString();
            else
                return "on " + date.ToString("dddd, MMMM d");
        }

        // This conversion is typically not used with one-way binding.
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
