// Switches that the game's scripts share across objects and levels.
public static class StaticSwitches
{
	public static bool display = true;
	public static bool LinkedToRobot;
	public static bool walking;
	public static bool swimming;
	public static bool switchGUI;
	public static bool alert;
	public static bool hitWebScreen;
	public static bool chatOnOff;
	public static bool webOnOff;

	public static string avatarType = string.Empty;
	public static string levelCode = string.Empty;
}
