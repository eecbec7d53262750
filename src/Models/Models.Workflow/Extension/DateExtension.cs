using System;
using System.Globalization;

namespace Models.Workflow.Extension
{
    public static class DateExtension
    {
        // The date in the Umm al-Qura (Hijri) calendar as dd/MM/yyyy.
        public static string ConvertDateToHijri(this DateTime date)
        {
            UmAlQuraCalendar calendar = new UmAlQuraCalendar();
            return $"{calendar.GetDayOfMonth(date):00}/{calendar.GetMonth(date):00}/{calendar.GetYear(date)}";
        }
    }
}
