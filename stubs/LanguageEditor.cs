// Stand-in for the HMI viewer's API: the texts of the current language, which the viewer fills.
namespace LanguageEditor
{
	using System.Collections.Generic;

	public static class LanguageRuntime
	{
		public static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

		public static string GetValue(string key)
		{
			string text;
			return Texts.TryGetValue(key, out text) ? text : key;
		}
	}
}
