// Stand-in for the HMI viewer's API: the window of a screen, writing each call to standard output.
namespace Graphics
{
	using System;

	public interface IGWindow
	{
		double Width {get; set;}
		double Height {get; set;}
		double Left {get; set;}
		double Top {get; set;}
		string Title {get; set;}
		void Maximize();
		void Minimize();
		void Restore();
		void Close();
		void Print(string title);
	}

	public class GWindow : IGWindow
	{
		public double Width {get; set;}
		public double Height {get; set;}
		public double Left {get; set;}
		public double Top {get; set;}
		public string Title {get; set;}

		public void Maximize()
		{
			Console.WriteLine("window: Maximize");
		}

		public void Minimize()
		{
			Console.WriteLine("window: Minimize");
		}

		public void Restore()
		{
			Console.WriteLine("window: Restore");
		}

		public void Close()
		{
			Console.WriteLine("window: Close");
		}

		public void Print(string title)
		{
			Console.WriteLine("window: Print " + title);
		}
	}
}
