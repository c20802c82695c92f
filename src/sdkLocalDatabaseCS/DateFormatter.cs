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
            // Convert the parameter to a string.
            string outputString = parameter.ToString();
            string dueDate = "overdue!";
            DateTime param = (DateTime)value;

            // Change text values based on due date
            int compare = param.CompareTo(DateTime.Today);
            if (compare < 0)
                return dueDate;
            else if (compare == 0)
                return "due today";
            else if ((DateTime.Today.AddDays(1)) == param)
                return "due tomorrow";
            else if (DateTime.Today.AddDays(2) == param)
                return "due in two days";
            else if (param < (DateTime.Today.AddDays(7)))
                return "due this " + param.DayOfWeek.ToString();
            else if (param < (DateTime.Today.AddDays(14)))
                return "due next " + param.DayOfWeek.ToString();
            else
                return "due " + param.ToString("dddd, MMMM d");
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
            // Convert the parameter to a string.
            string outputString = parameter.ToString();
            DateTime param = (DateTime)value;

            // Change text values based on due date
            int compare = param.CompareTo(DateTime.Today);

            if (compare < 0)
                return "in the past!";
            else if (compare == 0)
                return "today!";
            else if ((DateTime.Today.AddDays(1)) == param)
                return "tomorrow";
            else if (DateTime.Today.AddDays(2) == param)
                return "in two days";
            else if (param < (DateTime.Today.AddDays(7)))
                return "on this " + param.DayOfWeek.ToString();
            else if (param < (DateTime.Today.AddDays(14)))
                return "on next " + param.DayOfWeek.ToString();
            else
                return "on " + param.ToString("dddd, MMMM d");
        }

        // This conversion is typically not used with one-way binding.
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
