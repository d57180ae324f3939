/*
 * Unix time in seconds.
 */
using System;

namespace Branono
{
	public class DateUtils
	{
		public static long TimeStamp()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
