// Stand-in for the Spine 2.x runtime's Skin: a named set of attachments (the name is all that is read).
namespace Spine {
	public class Skin {
		public string name;

		public Skin (string zName) {
			name = zName;
		}
	}
}
