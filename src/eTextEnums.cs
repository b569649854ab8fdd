/*
 * Supported languages with the names they use in XML, and the font families text may need.
 */
using System.Xml.Serialization;


/// <summary>
/// XmlEnum sets the string XmlSerializer writes and reads for each member, so renaming a member
/// keeps XML data readable, but changing the string does not. The numbers are explicit and out of
/// order, so data stored as integers depends on these exact values.
/// </summary>
public enum Languages {
	[XmlEnum( "English" )]
	English = 10,
	[XmlEnum( "German" )]
	German = 15,
	[XmlEnum( "Dutch" )]
	Dutch = 9,
	[XmlEnum( "French" )]
	French = 14,
	[XmlEnum( "Italian" )]
	Italian = 21,
	[XmlEnum( "Spanish" )]
	Spanish = 34,
	[XmlEnum( "Russian" )]
	Russian = 30,

	[XmlEnum( "Romanian" )]
	Romanian = 29,
	[XmlEnum( "Hungarian" )]
	Hungarian = 18,
	[XmlEnum( "Polish" )]
	Polish = 27,
	[XmlEnum( "Norwegian" )]
	Norwegian = 26,
	[XmlEnum( "Swedish" )]
	Swedish = 35,
	[XmlEnum( "Finnish" )]
	Finnish = 13,
	[XmlEnum( "Danish" )]
	Danish = 8,
	[XmlEnum( "Turkish" )]
	Turkish = 37,
	[XmlEnum( "SerboCroatian" )]
	SerboCroatian = 31,

	[XmlEnum( "Slovenian" )]
	Slovenian = 33,
	[XmlEnum( "Slovak" )]
	Slovak = 32,
	[XmlEnum( "Bulgarian" )]
	Bulgarian = 4,
	[XmlEnum( "Czech" )]
	Czech = 7,

	[XmlEnum( "Ukrainian" )]
	Ukrainian = 38,

	/// <summary>
	/// These variants use values from 1001 up, apart from the other languages.
	/// </summary>
	[XmlEnum( "EnglishUK" )]
	EnglishUK = 1001,
	[XmlEnum( "EnglishUS" )]
	EnglishUS = 1002,
	[XmlEnum( "Serbian" )]
	Serbian = 1003,
	[XmlEnum( "Croatian" )]
	Croatian = 1004,
}

public enum eFontType {
	LATIN,
	LATIN_EXTENDED,
	CYRILLIC
}
