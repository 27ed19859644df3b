using System;
using System.IO;
using System.Threading;
using NeoLauncher;

namespace Utils
{
	public enum LogState : byte
	{
		Default,
		Info,
		Error,
		Warn,
		Exception,
		Debug,
		PacketDump,
	}

	public class Logger
	{
		static readonly Mutex Locker = new Mutex();
		public static bool DebugMode = false;

		public static void Load()
		{
			if (File.Exists(Config._logFile))
			{
				File.Delete(Config._logFile);
			}

			try
			{
				WriteLine(LogState.Info, "-DebugMode started!");
			}
			catch (Exception ex)
			{
				Console.WriteLine("Unable to start -DebugMode: {0}", ex.Message);
				Thread.Sleep(3000);
				Environment.Exit(1);
			}
		}

		public static void WriteLine(LogState pLogState, string pFormat, params object[] pArgs)
        {
        	if (DebugMode)
        	{
	            string msg = "[" + DateTime.Now.ToShortTimeString() + "] [" + pLogState + "]:\\> ";
	            string format = String.Format(pFormat, pArgs);
	            Locker.WaitOne();
	
	            try
	            {
	            	Console.ForegroundColor = GetColor(pLogState);
	            	Console.WriteLine(msg + format);
	
					StreamWriter s = File.AppendText(Config._logFile);
					try 
					{
						s.WriteLine(msg + format);
					}
					finally 
					{ 
						s.Close(); 
					}
	            }
	            finally { Locker.ReleaseMutex(); }
        	}
        }

		public static ConsoleColor GetColor(LogState pLogState)
		{
			switch (pLogState)
			{
				case LogState.Info:
					return ConsoleColor.Green;
				case LogState.Warn:
					return ConsoleColor.Yellow;
				case LogState.Debug:
					return ConsoleColor.Magenta;
				case LogState.Error:
					return ConsoleColor.DarkRed;
				case LogState.Exception:
					return ConsoleColor.Red;
				default:
					return ConsoleColor.White;
			}
		}
	}
}
