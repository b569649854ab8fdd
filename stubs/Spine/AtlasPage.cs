// Stand-in for the Spine 2.x runtime's AtlasPage: one texture page of an atlas.
namespace Spine {
	public class AtlasPage {
	}
}
