// Stand-in for the HMI viewer, the runtime program that loads screen scripts: it opens the screen
// CfrTpl01, plays its events from lines on standard input and writes what the screen shows.
namespace Kernel
{
	using System;
	using System.Linq;
	using Kernel.Tag;
	using Graphics;
	using Graphics.Objects;
	using Graphics.Objects.ScriptObjects;
	using LanguageEditor;
	using SmartView.CustomLogic;

	public class Viewer
	{
		public static void Main()
		{
			CfrTpl01 screen = new CfrTpl01();
			GraphicObject label1 = new GraphicObject("Label1");
			screen.Document = new GDocument(new GWindow(), label1, new GraphicObject("Button10"));
			screen.RegisterOnScreenTagChanging(screenTag => Console.WriteLine("changing: " + screenTag));
			screen.RegisterOnScreenTagChanged(screenTag => Console.WriteLine("changed: " + screenTag));
			screen.Startup(null);
			ShowCaptions(screen);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Split(' ', 3);
				string[] text = line.Split('=', 2);
				if (words[0] == "text" && text.Length == 2)
				{
					LanguageRuntime.Texts[text[0].Substring(5)] = text[1];
					ShowCaptions(screen);
				}
				else if (words[0] == "bind" && words.Length == 3)
				{
					screen.setScreenTag(words[1], new ScriptTagWrapper(words[2]));
				}
				else if (words[0] == "value" && words.Length > 1)
				{
					Console.WriteLine("value: " + (screen.getScreenTagValue(line.Substring(6)) ?? "null"));
				}
				else if (words[0] == "set" && words.Length == 3)
				{
					ITagProperty tag = ViewerTagManager.GetTagProperty(words[1], true);
					tag.ValueScript = (ScriptVar) words[2];
					// The viewer runs the idle-logoff script when a tag that it lists changes.
					if (screen.GetTagse1e8f3aa_d3b7_4280_bf0f_6edc5dae8385().Concat(screen.GetScreenTagse1e8f3aa_d3b7_4280_bf0f_6edc5dae8385()).Contains(tag))
					{
						screen.Func____e1e8f3aa_d3b7_4280_bf0f_6edc5dae8385(null);
						Console.WriteLine("Label1: " + label1.Text);
					}
				}
			}
			screen.Dispose();
		}

		private static void ShowCaptions(CfrTpl01 screen)
		{
			Console.WriteLine("title: " + screen.Func____509ee60a_b75d_4d00_8516_236849049546(screen.GetTags509ee60a_b75d_4d00_8516_236849049546()));
			Console.WriteLine("Button10: " + screen.Func____730c19fd_6345_41a3_8763_ff417e80b292(screen.GetTags730c19fd_6345_41a3_8763_ff417e80b292()));
		}
	}
}
