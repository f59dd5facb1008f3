// The codes each level may use.
public static class Rights
{
	public static string[] spellArrayGM = { };
	public static string[] spellArrayRC = { };
	public static string[] spellArrayLambda = { };
	public static string[] spellArrayAlpha = { };
	public static string[] spellArrayZero = { };
}
