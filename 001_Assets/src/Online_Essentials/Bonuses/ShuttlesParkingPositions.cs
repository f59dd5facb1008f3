using UnityEngine;

// The parking pose of shuttles 01 to 12: where DB_TakeAShuttle puts a shuttle back once its pilot has left it.
// The world scene is not in the sources: the spots are a row 20 apart, every shuttle facing the same way.
public static class ShuttlesParkingPositions
{
	public static Vector3 vehicle_01_Pos = new Vector3(20f, 0f, 0f);
	public static Quaternion vehicle_01_Rot = Quaternion.identity;
	public static Vector3 vehicle_02_Pos = new Vector3(40f, 0f, 0f);
	public static Quaternion vehicle_02_Rot = Quaternion.identity;
	public static Vector3 vehicle_03_Pos = new Vector3(60f, 0f, 0f);
	public static Quaternion vehicle_03_Rot = Quaternion.identity;
	public static Vector3 vehicle_04_Pos = new Vector3(80f, 0f, 0f);
	public static Quaternion vehicle_04_Rot = Quaternion.identity;
	public static Vector3 vehicle_05_Pos = new Vector3(100f, 0f, 0f);
	public static Quaternion vehicle_05_Rot = Quaternion.identity;
	public static Vector3 vehicle_06_Pos = new Vector3(120f, 0f, 0f);
	public static Quaternion vehicle_06_Rot = Quaternion.identity;
	public static Vector3 vehicle_07_Pos = new Vector3(140f, 0f, 0f);
	public static Quaternion vehicle_07_Rot = Quaternion.identity;
	public static Vector3 vehicle_08_Pos = new Vector3(160f, 0f, 0f);
	public static Quaternion vehicle_08_Rot = Quaternion.identity;
	public static Vector3 vehicle_09_Pos = new Vector3(180f, 0f, 0f);
	public static Quaternion vehicle_09_Rot = Quaternion.identity;
	public static Vector3 vehicle_10_Pos = new Vector3(200f, 0f, 0f);
	public static Quaternion vehicle_10_Rot = Quaternion.identity;
	public static Vector3 vehicle_11_Pos = new Vector3(220f, 0f, 0f);
	public static Quaternion vehicle_11_Rot = Quaternion.identity;
	public static Vector3 vehicle_12_Pos = new Vector3(240f, 0f, 0f);
	public static Quaternion vehicle_12_Rot = Quaternion.identity;
}
