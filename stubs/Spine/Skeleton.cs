// Stand-in for the Spine 2.x runtime's Skeleton: its skin and the attachments set on its slots.
using System.Collections.Generic;

namespace Spine {
	public class Skeleton {
		private Skin skin;
		private Dictionary<string, string> attachments = new Dictionary<string, string>();

		public Skin Skin {
			get { return skin; }
		}

		// There is no skeleton data to look the skin up in, so the skin is made by its name.
		public void SetSkin (string zSkinName) {
			skin = new Skin(zSkinName);
		}

		// The setup pose has no attachments set beyond the skin's.
		public void SetSlotsToSetupPose () {
			attachments.Clear();
		}

		public void SetAttachment (string zSlotName, string zAttachmentName) {
			attachments[zSlotName] = zAttachmentName;
		}
	}
}
