// Stand-in for the Spine 2.x runtime's Attachment: the base of what a slot shows.
namespace Spine {
	public abstract class Attachment {
	}
}
