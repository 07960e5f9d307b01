// Stand-in for the HMI viewer's API: the document of a screen, holding its window and its objects by name.
namespace Graphics.Objects
{
	using System.Collections.Generic;
	using System.Linq;
	using Graphics.Objects.ScriptObjects;

	public interface IGDocumentWrapper
	{
		IGWindow getWindow();
		object getScriptGraphicObjectByName(string name);
	}

	public class GDocument : IGDocumentWrapper
	{
		public GDocument(IGWindow window, params GraphicObject[] objects)
		{
			m_oWindow = window;
			m_oObjects = objects.ToDictionary(graphicObject => graphicObject.Name);
		}

		public IGWindow getWindow()
		{
			return m_oWindow;
		}

		public object getScriptGraphicObjectByName(string name)
		{
			GraphicObject found;
			m_oObjects.TryGetValue(name, out found);
			return found;
		}

		private IGWindow m_oWindow;
		private Dictionary<string, GraphicObject> m_oObjects;
	}
}
