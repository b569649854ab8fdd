// Stand-in for the engine's WWW: never connects; done at once with the error "no network".
namespace UnityEngine
{
	public class WWW
	{
		public WWW(string zUrl)
		{
		}

		public string error { get { return "no network"; } }
		public bool isDone { get { return true; } }
	}
}
