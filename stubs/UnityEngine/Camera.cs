// Stand-in for the engine's Camera: orthographic, one world unit a pixel, the screen's centre at the camera's position.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 zPosition)
		{
			Vector3 offset = zPosition - transform.position;
			return new Vector3(offset.x + pixelWidth * 0.5f, offset.y + pixelHeight * 0.5f, offset.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 zPosition)
		{
			return transform.position + new Vector3(zPosition.x - pixelWidth * 0.5f, zPosition.y - pixelHeight * 0.5f, zPosition.z);
		}

		// From the camera's plane, straight ahead (+z).
		public Ray ScreenPointToRay(Vector3 zPosition)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(zPosition.x, zPosition.y, 0f)), Vector3.forward);
		}
	}
}
