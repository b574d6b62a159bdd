/*
 * Gives the bounds of a date's month: midnight on its first day, and one millisecond before the
 * next month starts.
 */
using System;

namespace OnBaseAPI
{
	public static class DateTimeExtensions
	{
		public static DateTime FirstDayOfMonth(this DateTime date) { return new DateTime(date.Year, date.Month, 1); }
		public static DateTime LastDayOfMonthLastMs(this DateTime date) { return date.FirstDayOfMonth().AddMonths(1).AddMilliseconds(-1); }
	}
}
