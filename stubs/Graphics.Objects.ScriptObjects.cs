// Stand-in for the HMI viewer's API: the graphic objects that a screen script reaches by name.
namespace Graphics.Objects.ScriptObjects
{
	using System;

	public interface ILabel : IDisposable
	{
		string Text {get; set;}
	}

	public interface IButton : IDisposable
	{
	}

	public class GraphicObject : ILabel, IButton
	{
		public GraphicObject(string name)
		{
			m_sName = name;
		}

		public string Name {get{ return m_sName;}}
		public string Text {get; set;}

		public void Dispose()
		{
			Console.WriteLine("disposed: " + m_sName);
		}

		private string m_sName;
	}
}
