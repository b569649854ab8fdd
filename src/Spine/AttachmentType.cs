/*
 * Kinds of attachment an AttachmentLoader is asked to create, named in lower case.
 */
namespace Spine {
	public enum AttachmentType {
		region,
		regionsequence,
		boundingbox
	}
}
