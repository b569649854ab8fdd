// Stand-in for the engine's WWW: never connects; the error "no network" (a yield on it waits one frame).
namespace UnityEngine
{
	public class WWW
	{
		public WWW(string zUrl)
		{
		}

		public string error { get { return "no network"; } }
	}
}
