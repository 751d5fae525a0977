/// <summary>
/// Item codes of the gear sold in the shop: gloves 1..3 for keepers, shoes 4..6 for kickers.
/// </summary>
public enum ItemType
{
	GoldGlove = 1,		// ARES
	SilverGlove = 2,	// ATHENA
	BronzeGlove = 3,	// NIKE
	GoldShose = 4,		// MARS
	SilverShose = 5,	// MINERVA
	BronzeShose = 6		// VICTORIA
}
