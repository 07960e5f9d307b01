// Stand-in for the HMI viewer's API: the interfaces and delegates of a screen script.
namespace Kernel.Logic
{
	public interface IDocumentLogic
	{
	}

	public interface ILogicalUnit
	{
	}

	public delegate void ScreenTagChangingHandler(string screenTag);

	public delegate void ScreenTagChangedHandler(string screenTag);
}
