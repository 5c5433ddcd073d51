// A stand-in for the Flurry analytics plug-in: it sends nothing and writes each call to standard output.
using System;

namespace Analytics
{
	public enum LogLevel
	{
		All,
	}

	public interface IAnalytics
	{
		void SetLogLevel(LogLevel level);
		void StartSession(string iOSApiKey, string androidApiKey);
		void LogEvent(string eventName);
	}

	public class MonoSingleton<T> where T : new()
	{
		static T instance;
		public static T Instance => instance ??= new T();
	}

	public class Flurry : MonoSingleton<Flurry>, IAnalytics
	{
		public void SetLogLevel(LogLevel level) => Console.WriteLine("Flurry log level " + level);
		public void StartSession(string iOSApiKey, string androidApiKey) => Console.WriteLine("Flurry session " + iOSApiKey + " " + androidApiKey);
		public void LogEvent(string eventName) => Console.WriteLine("Flurry event " + eventName);
	}
}
