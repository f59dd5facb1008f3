using UnityEngine;

// The parking pose of shuttles 01 to 12.
public static class ShuttlesParkingPositions
{
	public static Vector3 vehicle_01_Pos = Vector3.zero;
	public static Quaternion vehicle_01_Rot = Quaternion.identity;
	public static Vector3 vehicle_02_Pos = Vector3.zero;
	public static Quaternion vehicle_02_Rot = Quaternion.identity;
	public static Vector3 vehicle_03_Pos = Vector3.zero;
	public static Quaternion vehicle_03_Rot = Quaternion.identity;
	public static Vector3 vehicle_04_Pos = Vector3.zero;
	public static Quaternion vehicle_04_Rot = Quaternion.identity;
	public static Vector3 vehicle_05_Pos = Vector3.zero;
	public static Quaternion vehicle_05_Rot = Quaternion.identity;
	public static Vector3 vehicle_06_Pos = Vector3.zero;
	public static Quaternion vehicle_06_Rot = Quaternion.identity;
	public static Vector3 vehicle_07_Pos = Vector3.zero;
	public static Quaternion vehicle_07_Rot = Quaternion.identity;
	public static Vector3 vehicle_08_Pos = Vector3.zero;
	public static Quaternion vehicle_08_Rot = Quaternion.identity;
	public static Vector3 vehicle_09_Pos = Vector3.zero;
	public static Quaternion vehicle_09_Rot = Quaternion.identity;
	public static Vector3 vehicle_10_Pos = Vector3.zero;
	public static Quaternion vehicle_10_Rot = Quaternion.identity;
	public static Vector3 vehicle_11_Pos = Vector3.zero;
	public static Quaternion vehicle_11_Rot = Quaternion.identity;
	public static Vector3 vehicle_12_Pos = Vector3.zero;
	public static Quaternion vehicle_12_Rot = Quaternion.identity;
}
