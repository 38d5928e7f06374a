using System;

namespace Braterel.Common
{
	/// <summary>
	/// The library's log: one line per call on the standard error stream, marked with its level.
	/// </summary>
	public static class SLog
	{
		private static readonly object sLock = new object();

		public static void L(string msg)
		{
			Write("INFO", msg);
		}

		public static void LW(string msg)
		{
			Write("WARNING", msg);
		}

		public static void LE(string msg)
		{
			Write("ERROR", msg);
		}

		private static void Write(string level, string msg)
		{
			lock (sLock)
			{
				Console.Error.WriteLine(level + ": " + msg);
			}
		}
	}
}
