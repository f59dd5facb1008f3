using SmartFoxClientAPI;

// The one SmartFox client of the game: it lives across level loads.
public static class SmartFox
{
	public static SmartFoxClient Connection { get; set; }

	public static bool IsInitialized()
	{
		return Connection != null;
	}
}
