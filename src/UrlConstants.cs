/// <summary>
/// These are const, so C# copies their values into each assembly that uses them; changing one
/// requires rebuilding those callers.
/// </summary>
public static class UrlConstants {
	// This is the URL of the Contact Support page
	public const string CONTACT_CALRANEX_URL = "http://www.vendor.example/go/security";

	// This is the URL of the Learn More page
	public const string CALRANEX_LEARN_MORE_URL = "http://www.vendor.example/go/security";

	// This is the URL of the Terms of Service page
	public const string CALRANEX_TERMS_URL = "http://www.vendor.example/web/mobile/terms.html";

	// This is the URL of the Privacy Policy page
	public const string CALRANEX_PRIVACY_URL = "http://www.vendor.example/web/mobile/privacy.html";

	// This is the public web address for people to install the game.
	public const string SHARE_GAME_URL = "http://www.vendor.example/web/fw/tools/net_invaders/install.html";

	// This is the title text displayed to the player when they are sharing the game.
	public const string SHARE_GAME_NAME = "Calranex Net Invaders";

	// This is the body text displayed to the player when they are sharing the game.
	public const string SHARE_GAME_CAPTION = "SHARE_CAPTION";

	// This is the image shown when sharing the game.
	public const string SHARE_GAME_PICTURE = "http://www.vendor.example/web/fw/tools/net_invaders/shareImage_default_256.png";

	// This is the image shown when sharing the game after achieving 1 star.
	public const string SHARE_GAME_PICTURE_ONE_STAR = "http://www.vendor.example/web/fw/tools/net_invaders/shareImage_1Star_256.png";

	// This is the image shown when sharing the game after achieving 2 stars.
	public const string SHARE_GAME_PICTURE_TWO_STARS = "http://www.vendor.example/web/fw/tools/net_invaders/shareImage_2Star_256.png";

	// This is the image shown when sharing the game after achieving 3 stars.
	public const string SHARE_GAME_PICTURE_THREE_STARS = "http://www.vendor.example/web/fw/tools/net_invaders/shareImage_3Star_256.png";
}
