// Stand-in for the HMI viewer's API: the function library of screen scripts (sleep, events, security).
namespace PHIFunctionLibrary.Libs
{
	using System;
	using System.Threading;
	using Kernel.Tag;

	public static class SVApplications
	{
		public static void Sleep(int ms)
		{
			Thread.Sleep(ms);
		}
	}

	public static class SVEvent
	{
		public static void Send(string category, string text)
		{
			Console.WriteLine(category + ": " + text);
		}
	}

	public static class SVSecurity
	{
		public static void Logoff()
		{
			// The viewer falls back to its default user.
			ViewerTagManager.GetTagProperty("CURRENTUSER;0", true).ValueScript = (ScriptVar) "guest";
			ViewerTagManager.GetTagProperty("CURRENTUSERPROFILE;0", true).ValueScript = (ScriptVar) "Guest";
		}
	}
}
