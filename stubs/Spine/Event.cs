// Stand-in for the Spine 2.x runtime's Event: a key an animation fires.
namespace Spine {
	public class Event {
	}
}
