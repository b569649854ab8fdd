/*
 * Factory contract that builds an attachment of the requested type and name for a skin.
 */
using System;

namespace Spine {
	public interface AttachmentLoader {
		Attachment NewAttachment (Skin skin, AttachmentType type, String name);
	}

}
