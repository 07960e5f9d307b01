/*
 * The tests feed command lines to Viewer.Main through standard input and check what it writes to
 * standard output. One test builds a CfrTpl01 directly to check handler registration.
 */
namespace SmartView.CustomLogic.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Kernel;
	using Kernel.Tag;
	using Xunit;

	// The viewer's tag store and texts are static, so the tests stay in one class and run one by one.
	public class CfrTpl01Tests
	{
		/// <summary>
		/// Joining with "\n" makes Console.ReadLine return each line in turn and then null, which
		/// ends the viewer's loop. Trim drops the final newline so Split gives no empty last line.
		/// Console stays redirected after the call.
		/// </summary>
		private static string[] RunViewer(params string[] lines)
		{
			StringWriter output = new StringWriter();
			Console.SetIn(new StringReader(string.Join("\n", lines)));
			Console.SetOut(output);
			Viewer.Main();
			return output.ToString().Trim().Split(Environment.NewLine);
		}

		[Fact]
		public void OpensAndClosesTheScreen()
		{
			string[] output = RunViewer();
			Assert.Equal("service client: Startup", output[0]);
			Assert.Equal(new[] { "disposed: Label1", "disposed: Button10" }, output.TakeLast(2));
		}

		[Fact]
		public void ShowsTranslatedCaptionsOrTheirKeys()
		{
			string[] output = RunViewer("text Button=Taste");
			Assert.Equal(new[] { "title: CFR System Security", "Button10: Taste" }, output.Skip(3).Take(2));
		}

		[Fact]
		public void BindsScreenTagsByNameOnce()
		{
			string[] output = RunViewer("bind iInactiveSec A/B/Idle", "bind IINACTIVESEC A/B/Idle", "bind nosuch X");
			// Only the first bind is expected to raise the events; the upper-case name and the
			// unknown name raise none.
			Assert.Equal(new[] { "changing: iInactiveSec", "changed: iInactiveSec" }, output.Where(line => line.StartsWith("chang")));
		}

		[Fact]
		public void GivesScreenTagValuesAsRuntimePaths()
		{
			// Substring(6) strips "value ", so "#iTrigger.Value" is expected to become
			// "Tag1.Value" from the bound A/B/Tag1.
			string[] output = RunViewer("bind iTrigger A/B/Tag1", "value #iTrigger.Value", "value #iTrigger.Quality.Good", "value #nosuch.Value");
			Assert.Equal(new[] { "value: Tag1.Value", "value: Tag1.Quality.Good", "value: null" }, output.Where(line => line.StartsWith("value: ")));
		}

		[Fact]
		public void LogsOffAUserIdleLongerThanTheTimeoutOnce()
		{
			// Skip(5) passes the startup line, the two captions and the two bind events.
			// SkipLast(2) drops the two dispose lines. Each set prints a Label1 line, which is
			// empty until logoff. The first logoff comes at 31 seconds against the 30-second
			// timeout, not at 30. At 45 seconds there is no second logoff, because the user is
			// then guest.
			string[] output = RunViewer("bind iInactiveSec A/B/Idle", "set INACTIVETIME;0 0", "set A/B/Idle 30",
				"set CURRENTUSER;0 admin", "set CURRENTUSERPROFILE;0 Operators", "set INACTIVETIME;0 30", "set INACTIVETIME;0 31", "set INACTIVETIME;0 45",
				"set INACTIVETIME;0 0", "set CURRENTUSER;0 bob", "set CURRENTUSERPROFILE;0 Engineers", "set INACTIVETIME;0 31");
			string admin = "Security: Inactive Time Logoff: admin - Profile: Operators", guest = "Security: Login: Default User: Guest", none = "Label1: ", shown = "Label1: guest";
			Assert.Equal(new[] { none, none, none, none, none, admin, guest, shown, shown, shown, shown, shown, "Security: Inactive Time Logoff: bob - Profile: Engineers", guest, shown },
				output.Skip(5).SkipLast(2));
		}

		[Fact]
		public void RegisteringAHandlerTwiceSubscribesItOnce()
		{
			CfrTpl01 screen = new CfrTpl01();
			List<string> changing = new List<string>();
			List<string> changed = new List<string>();
			screen.RegisterOnScreenTagChanging(changing.Add);
			screen.RegisterOnScreenTagChanging(changing.Add);
			screen.RegisterOnScreenTagChanged(changed.Add);
			screen.RegisterOnScreenTagChanged(changed.Add);
			// Delegates from the same method group on the same list compare equal, so the second
			// registration of each handler is expected to be ignored.
			screen.setScreenTag("iTrigger", new ScriptTagWrapper("A/B/One"));
			screen.UnregisterOnScreenTagChanging(changing.Add);
			screen.UnregisterOnScreenTagChanged(changed.Add);
			screen.setScreenTag("iTrigger", new ScriptTagWrapper("A/B/Two"));
			Assert.Equal(new[] { "iTrigger" }, changing);
			Assert.Equal(new[] { "iTrigger" }, changed);
		}
	}
}
