/*
 * Converts between Unix seconds and DateTime, adding a fixed eight-hour offset on the way in and
 * removing it on the way out, and formats millisecond counts as clock strings.
 */
using System;

public static class UnixTime 
{
    private static DateTime baseTime = new DateTime(1970, 1, 1);
    public static DateTime UnixTimeToDateTime(long timeStamp)
    {
        return new DateTime(( timeStamp + 8 * 60 * 60) * TimeSpan.TicksPerSecond + baseTime.Ticks);
    }
    public static long DateTimeToUnixTime(DateTime dateTime)
    {
        return (dateTime.Ticks-baseTime.Ticks)/TimeSpan.TicksPerSecond-8*60*60;
    }
	
	public static string ConvertoStringTime(int time)
	{
		if(time <= 0)
		{
			return "00:00:00";
		}
		else
		{
			// Milliseconds become ticks from DateTime zero, so 3,725,000 ms formats as 01:02:05,
			// and counts of a day or more wrap.
			return Convert.ToDateTime(new DateTime(time*TimeSpan.TicksPerMillisecond)).ToString("HH:mm:ss");
		}
	}

	public static string ConvertoStringTime(int time, TimeType type)
	{
		if (time < 0)
			time = 0;
		switch (type) {
		case TimeType.Hour:
			return ConvertoStringTime(time);
		case TimeType.Minute:
			return Convert.ToDateTime(new DateTime(time*TimeSpan.TicksPerMillisecond)).ToString("mm:ss");
		default:
			return Convert.ToDateTime(new DateTime(time*TimeSpan.TicksPerMillisecond)).ToString("ss");
		}

	}

}
