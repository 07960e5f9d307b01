// Stand-in for the HMI viewer's API: the client of the viewer's services.
namespace Kernel.AppClient
{
	using System;

	public static class RunServiceClientHelper
	{
		public static void RunServiceClient(string name)
		{
			Console.WriteLine("service client: " + name);
		}
	}
}
