// The codes each level may use, searched for equality by the scripts that check rights:
// personal spells 141 aura, 150 ray, 151 shuttle, 152 robot (DB_PersonalSpells_02/03), items 00 (empty the
// items' base) to 140 (DB_MA_FugaceItems_02), removable elements 90 to 99 (DB_Removables).
public static class Rights
{
	// Game Master, level code "111111": every code.
	public static string[] spellArrayGM =
	{
		"00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "21", "22", "23",
		"24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43",
		"44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59", "60", "61", "62", "63",
		"64", "65", "80", "81", "82", "83", "84", "85", "86", "87", "88", "89", "90", "91", "92", "93", "94", "95", "96", "97",
		"98", "99", "100", "101", "102", "103", "104", "105", "106", "107", "108", "109", "110", "111", "112", "121", "122", "123", "124", "125",
		"126", "127", "128", "129", "130", "131", "132", "140", "141", "150", "151", "152"
	};

	// Cultural referent, level code "01Reg" + region: the aura, the shuttle, and the items that Alt+b and Alt+v give his region.
	public static string[] spellArrayRC =
	{
		"141", "151", "101", "102", "103", "104", "105", "106", "107", "108", "109", "110", "111", "112",
		"121", "122", "123", "124", "125", "126", "127", "128", "129", "130", "131", "132"
	};

	// Lambda, level code "123456": the buttons every level is shown, aura and shuttle.
	public static string[] spellArrayLambda = { "141", "151" };

	// Alpha, level code "001": aura and shuttle.
	public static string[] spellArrayAlpha = { "141", "151" };

	// No level code (a new user): aura and shuttle.
	public static string[] spellArrayZero = { "141", "151" };
}
