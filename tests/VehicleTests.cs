// Vehicles (W9–W13): seats, shuttles, robots and other users' shuttles, through the game's scripts on the stand-in
// engine, the network ones with the client replacement on the server stand-in.
using System;
using System.Collections;
using System.Linq;
using SmartFoxClientAPI;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a new instance from xUnit, so the fields below start null every time. Network
/// tests call LogIn before World, so SmartFox.Connection is already set when the scene's objects
/// are made.
/// </summary>
public class VehicleTests : GameTest
{
	/// <summary>
	/// This is the bone chain under the robot's root, ending at its pilot seat. RobotPrefab builds
	/// exactly this chain with Child, and the tests find the seat again with Transform.Find on the
	/// same string, so the two must match.
	/// </summary>
	const string RobotSeatPath = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head/FlyShipRobotTete/PilotSeat";
	SmartFoxClient client;
	/// <summary>
	/// World sets these and the assertions read them. player and avatar are the objects whose
	/// movement settings, parent and clip the seats change.
	/// </summary>
	GameObject cam, player, avatar;

	/// <summary>
	/// LinkedToRobot is a static switch that the robot tests turn on and assert on. Clearing it for
	/// each test keeps one test's seat from carrying into the next.
	/// </summary>
	public VehicleTests() { StaticSwitches.LinkedToRobot = false; }

	// bob, registered and logged in; the world's scripts find him as SmartFox.Connection
	void LogIn()
	{
		// StartServer must run before SignIn, because Connected reads server.Port.
		StartServer();
		// The name is not "empty", so SignIn registers bob before logging in.
		client = SignIn("bob", leCo: "123456");
		// The game's scripts read the connection from this static, not from the test's client
		// field.
		SmartFox.Connection = client;
	}

	// what the NetworkController does each frame in the world: the client's queued events are dispatched
	void Pump(Func<bool> condition) { Until(() => { client.ProcessEventQueue(); return condition(); }); }

	// the world scene's common part: the MainCamera with its camera scripts, the LocalPlayer and its avatar
	void World()
	{
		// Both camera scripts are needed. The vehicle seat sets maxDistance on WowCamera_232, and
		// the own-shuttle seat sets it on WowCamera_003, as the asserts check.
		cam = Make("Main Camera", typeof(Camera), typeof(WowCamera_232), typeof(WowCamera_003));
		cam.tag = "MainCamera";
		// The player carries the mover whose speed, gravity and driving flags the seats change,
		// and the transform sender that the robot seat switches off.
		player = Make("LocalPlayer", typeof(CharacterController), typeof(MAv_UniversalMove_01), typeof(NetworkTransformSender));
		player.tag = "Player";
		// The player starts away from every seat, so a seat moving the player onto itself shows as
		// a real change of position.
		player.transform.position = new Vector3(-10, 0, 0);
		avatar = Make("avatar", typeof(Animation), typeof(SimpleMove06_Anims), typeof(AnimationSynchronizer_02));
		avatar.tag = "localAvatar";
		// The avatar is the player's child, and its Animation is where the tests read which clip
		// is playing.
		avatar.transform.parent = player.transform;
	}

	/// <summary>
	/// Builds one new object per "/"-separated part, each parented to the one before, and adds the
	/// components only to the last. For example, "Seat" gives one child, and RobotSeatPath gives a
	/// chain of ten objects ending in PilotSeat.
	/// </summary>
	static GameObject Child(GameObject parent, string path, params Type[] components)
	{
		GameObject go = parent;
		foreach (string part in path.Split('/'))
		{
			GameObject next = Make(part);
			next.transform.parent = go.transform;
			// The local position is zeroed after parenting, so each link, and therefore the leaf,
			// sits at the parent's world position until a test moves it.
			next.transform.localPosition = Vector3.zero;
			go = next;
		}
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	// a local shuttle of the world: "vehicle_<nr>" with its seat
	static GameObject LocalShuttle(string nr, Vector3 at)
	{
		// The number is carried by the tag, not the name: "07" gives vehicle_07. The tests match
		// this to the vehicle_07_Pos and vehicle_07_Rot fields of ShuttlesParkingPositions.
		GameObject shuttle = Make("Shuttle" + nr);
		shuttle.tag = "vehicle_" + nr;
		shuttle.transform.position = at;
		// The clickable seat is a child with a collider, so a click on it reaches DB_TakeAShuttle.
		Child(shuttle, "Seat", typeof(BoxCollider), typeof(DB_TakeAShuttle));
		return shuttle;
	}

	// the personal shuttle (spell 151) and robot (spell 152) prefabs, whose clones the spells give their owner
	static GameObject ShuttlePrefab()
	{
		// The object is named after its spell number. MA_SpellOwner holds the owner that Spawn
		// fills in on each clone.
		GameObject shuttle = Make("151", typeof(MA_SpellOwner));
		shuttle.tag = "myShuttle";
		Child(shuttle, "PilotSeat", typeof(BoxCollider), typeof(DB_SeatOnMyOwnShuttle)).tag = "pilotSeat";
		// The label is told which transform it labels; the tests expect its text to read
		// "<ownerName>'s Shuttle" after a frame.
		Child(shuttle, "Label", typeof(TextMesh), typeof(DynamicOwnerLabel)).GetComponent<DynamicOwnerLabel>().parentObject = shuttle.transform;
		// The returned object is used only as the template that Spawn passes to Instantiate.
		return Host.Prefab(shuttle);
	}
	static GameObject RobotPrefab()
	{
		// The robot carries its own mover, controller, sender and receiver. The robot seat turns
		// these on or off in place of the player's.
		GameObject robot = Make("152", typeof(MA_SpellOwner), typeof(CharacterController), typeof(MAv_UniversalMove_01),
			typeof(NetworkTransformSender), typeof(NetworkTransformReceiver), typeof(AnimationSynchronizer_02));
		robot.tag = "myRobot";
		Child(robot, RobotSeatPath, typeof(BoxCollider), typeof(DB_SeatOnMyOwnRobot)).tag = "robotSeat";
		return Host.Prefab(robot);
	}
	/// <summary>
	/// Clones the prefab at a position and sets the owner on the clone only, so clones of one
	/// prefab can belong to different users. Comparing ownerCode with client.myUserId is what
	/// decides whose vehicle it is in these tests.
	/// </summary>
	static GameObject Spawn(GameObject prefab, Vector3 at, int ownerCode, string ownerName)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
		MA_SpellOwner owner = go.GetComponent<MA_SpellOwner>();
		owner.ownerCode = ownerCode;
		owner.ownerName = ownerName;
		return go;
	}

	// another user's avatar as the spawn controller makes it
	static GameObject Remote(int id, Vector3 at)
	{
		// The id here is the same as the user id field of the OnSt, Sh and DSh messages, which the
		// tests expect to attach vehicles to this object.
		GameObject remote = Make("remote_" + id, typeof(NetworkTransformReceiver));
		remote.tag = "Humanoid";
		remote.transform.position = at;
		return remote;
	}

	[Fact]
	public void W9_ClickAVehicleSeatThenOffSeat()
	{
		// No LogIn here, so SmartFox.Connection stays null and the plain vehicle seat must work
		// without a server.
		World();
		GameObject vehicle = Make("Vehicle");
		vehicle.tag = "vehicle";
		vehicle.transform.position = new Vector3(5, 0, 5);
		GameObject seat = Child(vehicle, "Seat", typeof(BoxCollider), typeof(MoveVehicleMonoPlay));
		seat.transform.localPosition = new Vector3(0, 1, 0);
		MoveVehicleMonoPlay driving = seat.GetComponent<MoveVehicleMonoPlay>();
		// The fields without "Off" are expected on the mover, controller and camera while seated.
		// The "Off" ones are expected after leaving.
		driving.speed = 300; driving.rotateSpeed = 3; driving.verticalMag = 80; driving.maxCamDistance = 50; driving.controllerCenter = new Vector3(0, -2, -8);
		driving.speedOff = 10; driving.rotateSpeedOff = 1.2f; driving.verticalMagOff = 50; driving.maxCamDistanceOff = 20;
		driving.controllerCenterOff = new Vector3(0, 0.75f, 0); driving.gravityOff = 15; driving.gravityFieldOff = true;
		MAv_UniversalMove_01 mover = player.GetComponent<MAv_UniversalMove_01>();
		// One frame lets the new objects run before any input arrives.
		Host.Step();

		Host.Click(seat);
		// The click moves the player at once to the seat's world position: the vehicle at (5,0,5)
		// plus the seat's local (0,1,0) gives (5,1,5).
		Assert.Equal(new Vector3(5, 1, 5), player.transform.position);
		Host.Step();
		// The vehicle becomes the player's child only after a frame, and from then on it moves
		// with the player.
		Assert.Equal(player.transform, vehicle.transform.parent);
		// While seated, gravity is 0 and the gravity field is off.
		Assert.Equal((300f, 3f, 80f, 0f, false), (mover.speed, mover.rotateSpeed, mover.verticMagnitude, mover.gravity, mover.gravityField));
		Assert.Equal(new Vector3(0, -2, -8), player.GetComponent<CharacterController>().center);
		Assert.Equal(50f, cam.GetComponent<WowCamera_232>().maxDistance);
		Assert.Equal("lotus", avatar.GetComponent<Animation>().Playing);

		// The button is found by its label, newline included.
		Host.ClickButton("Off\nSeat");
		Host.Step();
		Assert.Null(vehicle.transform.parent);
		Assert.Equal((10f, 1.2f, 50f, 15f, true), (mover.speed, mover.rotateSpeed, mover.verticMagnitude, mover.gravity, mover.gravityField));
		Assert.Equal(new Vector3(0, 0.75f, 0), player.GetComponent<CharacterController>().center);
		Assert.Equal(20f, cam.GetComponent<WowCamera_232>().maxDistance);
		Assert.Equal("flyidle", avatar.GetComponent<Animation>().Playing);
	}

	[Fact]
	public void W10_TakeAShuttleThenOffSeatSendsItBackToItsParking()
	{
		// A local shuttle needs the connection: the server is told when it is taken (AdSh) and
		// when it is left (DlSh), each time with only the shuttle's number.
		LogIn();
		World();
		GameObject shuttle = LocalShuttle("07", new Vector3(3, 0, 3));
		GameObject seat = shuttle.transform.Find("Seat").gameObject;
		MAv_UniversalMove_01 mover = player.GetComponent<MAv_UniversalMove_01>();
		Host.Step();

		Host.Click(seat);
		Assert.True(seat.GetComponent<DB_TakeAShuttle>().seatBusy);
		Assert.Equal(player.transform, shuttle.transform.parent);
		Assert.True(mover.drivingVehicle);
		Assert.Equal(1000f, mover.speed);
		// The number sent is the one in the shuttle's tag.
		Assert.Equal(new[] { "07" }, server.WaitForRequest("NIQ", "AdSh").Params);

		// Moving the player also carries the shuttle, its child, far from its parking spot, so its
		// return can be seen.
		player.transform.position = new Vector3(300, 80, -40); // flown away, the shuttle with the player
		Host.ClickButton("Off\nSeat");
		Host.Step();
		Assert.Equal(new[] { "07" }, server.WaitForRequest("NIQ", "DlSh").Params);
		Assert.Null(shuttle.transform.parent);
		Assert.False(mover.drivingVehicle);
		// The shuttle is not yet parked at 1.9 seconds but is at 2.1, so the trip back lasts about
		// two seconds. Changing that duration breaks these bounds.
		Host.Run(1.9f);
		Assert.NotEqual(ShuttlesParkingPositions.vehicle_07_Pos, shuttle.transform.position);
		Host.Run(0.2f);
		Assert.Equal(ShuttlesParkingPositions.vehicle_07_Pos, shuttle.transform.position);
		Assert.Equal(ShuttlesParkingPositions.vehicle_07_Rot, shuttle.transform.rotation);
	}

	[Fact]
	public void EachShuttleGoesBackToTheParkingPoseOfItsNumber()
	{
		World();
		// Formatting with "00" gives two digits (1 → "01"), matching both the tags and field names
		// such as vehicle_01_Pos.
		string[] numbers = Enumerable.Range(1, 12).Select(i => i.ToString("00")).ToArray();
		// All twelve start at the same point, so any two that ended at the same spot would show as
		// equal positions below.
		GameObject[] shuttles = numbers.Select(nr => LocalShuttle(nr, new Vector3(0, 500, 0))).ToArray();
		Host.Step();
		foreach (GameObject shuttle in shuttles)
		{
			// Each shuttle is taken and left in turn with a frame between, so only one is driven
			// at a time.
			Host.Click(shuttle.transform.Find("Seat").gameObject);
			Host.ClickButton("Off\nSeat");
			Host.Step();
		}
		Host.Run(2.1f);
		for (int i = 0; i < 12; i++)
		{
			// A number with no parking field would make GetField return null and the test throw.
			var spot = typeof(ShuttlesParkingPositions).GetField("vehicle_" + numbers[i] + "_Pos").GetValue(null);
			Assert.Equal(spot, shuttles[i].transform.position);
		}
		// Twelve distinct positions means no two shuttles share a parking pose.
		Assert.Equal(12, shuttles.Select(s => s.transform.position.ToString()).Distinct().Count());
	}

	[Fact]
	public void W11_HoldTheMouseOnMyOwnShuttleSeatThenOffSeat()
	{
		LogIn();
		World();
		GameObject prefab = ShuttlePrefab();
		MAv_UniversalMove_01 mover = player.GetComponent<MAv_UniversalMove_01>();
		GameObject alice = Remote(7, new Vector3(50, 0, 0));
		Host.Step();
		GameObject hers = Spawn(prefab, new Vector3(30, 0, 0), 7, "alice"); // found before mine
		GameObject mine = Spawn(prefab, new Vector3(0, 0, 20), client.myUserId, "bob");
		DB_SeatOnMyOwnShuttle seat = mine.GetComponentInChildren<DB_SeatOnMyOwnShuttle>();
		seat.maxCamDistanceOff = 30;
		Host.Step();
		// The label takes its text from the owner fields that Spawn set.
		Assert.Equal("bob's Shuttle", mine.GetComponentInChildren<TextMesh>().text);

		// the camera, inside the landing base's trigger zone, looks down +z at the seat; the mouse is held at the screen's centre
		GameObject landingBase = Make("Base", typeof(BoxCollider));
		landingBase.GetComponent<BoxCollider>().isTrigger = true;
		landingBase.GetComponent<BoxCollider>().size = new Vector3(30, 10, 30);
		Host.MousePosition(Screen.width / 2, Screen.height / 2);
		// The button goes down and up around a single frame, so the seat must react within that
		// frame.
		Host.MouseButton(0, true);
		Host.Step();
		Host.MouseButton(0, false);
		Assert.True(seat.seatBusy);
		Assert.Equal(player.transform, mine.transform.parent);
		Assert.True(mover.drivingShuttle);
		Assert.False(StaticSwitches.walking);
		Assert.Equal(10000f, cam.GetComponent<WowCamera_003>().maxDistance);
		// "1" is for getting on and "151" is the spell.
		Assert.Equal(new[] { "1", "151" }, server.WaitForRequest("PIQ", "onSt").Params);

		Host.ClickButton("Off\nSeat");
		Host.Step();
		// Getting off is the onSt request whose first parameter is "2".
		var off = server.WaitForRequest(r => r.Cmd == "onSt" && r.Params[0] == "2");
		Assert.NotNull(off);
		// Single demands exactly one SpSt. Its first two parameters are the last clip (empty here)
		// and the spell, its tenth is "2", and it must be sent before the getting-off onSt.
		var last = server.Requests.Single(r => r.Ext == "PIQ" && r.Cmd == "SpSt");
		Assert.Equal(new[] { "", "151" }, last.Params.Take(2));
		Assert.Equal("2", last.Params[9]);
		Assert.True(server.Requests.ToList().IndexOf(last) < server.Requests.ToList().IndexOf(off));
		Assert.Null(mine.transform.parent);
		Assert.False(seat.seatBusy);
		Assert.Equal((false, 10f, 15f), (mover.drivingShuttle, mover.speed, mover.gravity));
		Assert.Equal(30f, cam.GetComponent<WowCamera_003>().maxDistance);
		Assert.Equal("flyidle", avatar.GetComponent<Animation>().Playing);

		// alice's OnSt seats her avatar on her shuttle's pilot seat; mine stays where it was
		Vector3 minePosition = mine.transform.position;
		// As these tests use the fields, the third is 1 to seat, the fourth is the spell, and the
		// last two are the user id and name. Alice's Remote was given id 7.
		server.Send("OnSt%-1%1%151%7%alice");
		// Pump dispatches the client's queued events each frame until the condition holds.
		Pump(() => hers.transform.parent == alice.transform);
		Assert.Equal(hers.transform.Find("PilotSeat").position, alice.transform.position);
		// Only the shuttle moves under her avatar; the avatar itself is not parented to anything.
		Assert.Null(alice.transform.parent);
		Assert.Equal(minePosition, mine.transform.position);
	}

	[Fact]
	public void W12_ClickMyOwnRobotSeatThenOffSeat()
	{
		LogIn();
		World();
		GameObject prefab = RobotPrefab();
		Host.Step();
		// An id one higher than mine can never equal it, so this robot always belongs to someone
		// else.
		GameObject hers = Spawn(prefab, new Vector3(30, 0, 0), client.myUserId + 1, "alice");
		GameObject robot = Spawn(prefab, new Vector3(0, 0, 20), client.myUserId, "bob");
		GameObject seat = robot.transform.Find(RobotSeatPath).gameObject;
		Host.Step();

		// Unlike the shuttle, the robot's seat takes the player as its child, and control passes
		// from the player to the robot.
		Host.Click(seat);
		Host.Step();
		Assert.True(StaticSwitches.LinkedToRobot);
		Assert.Equal(seat.transform, player.transform.parent);
		Assert.Equal(new[] { "1", "152" }, server.WaitForRequest("PIQ", "onSt").Params);
		MAv_UniversalMove_01 robotMover = robot.GetComponent<MAv_UniversalMove_01>();
		Assert.True(robotMover.enabled && robotMover.drivingRobot && robot.GetComponent<CharacterController>().enabled);
		Assert.False(player.GetComponent<MAv_UniversalMove_01>().enabled || player.GetComponent<CharacterController>().enabled);
		Assert.True(robot.GetComponent<NetworkTransformSender>().enabled);
		Assert.False(player.GetComponent<NetworkTransformSender>().enabled);
		// alice's robot, present too, neither drives nor sends
		Assert.False(hers.GetComponent<MAv_UniversalMove_01>().enabled || hers.GetComponent<CharacterController>().enabled || hers.GetComponent<NetworkTransformSender>().enabled);

		// Set before leaving, so that the SpSt can be checked for this clip in its first
		// parameter.
		robot.GetComponent<AnimationSynchronizer_02>().lastState = "walk"; // the robot's last clip
		Host.ClickButton("Off\nSeat");
		Host.Step();
		var last = server.WaitForRequest("PIQ", "SpSt");
		Assert.Equal(new[] { "walk", "152" }, last.Params.Take(2));
		Assert.Equal("20", last.Params[4]);
		Assert.NotNull(server.WaitForRequest(r => r.Cmd == "onSt" && r.Params[0] == "2"));
		Assert.False(StaticSwitches.LinkedToRobot);
		Assert.Null(player.transform.parent);
		// The player's own mover and sender are only back one frame after the unparenting.
		Host.Step();
		Assert.True(player.GetComponent<MAv_UniversalMove_01>().enabled && player.GetComponent<NetworkTransformSender>().enabled);
		Assert.False(robotMover.enabled);
		Assert.Equal("flyidle", avatar.GetComponent<Animation>().Playing);
	}

	[Fact]
	public void W12_OtherUsersOnStMoveOnlyTheirOwnRobot()
	{
		LogIn();
		World();
		GameObject prefab = RobotPrefab();
		// With the receiver disabled on the prefab, every clone starts with it off, and only an
		// OnSt may turn one on.
		prefab.GetComponent<NetworkTransformReceiver>().enabled = false; // nobody in it yet
		GameObject alice = Remote(7, new Vector3(50, 0, 0)), carol = Remote(8, new Vector3(-50, 0, 0));
		Host.Step();
		NetworkTransformReceiver hers = Spawn(prefab, new Vector3(30, 0, 0), 7, "alice").GetComponent<NetworkTransformReceiver>(); // found first
		GameObject carolsRobot = Spawn(prefab, new Vector3(-30, 0, 0), 8, "carol");
		NetworkTransformReceiver carols = carolsRobot.GetComponent<NetworkTransformReceiver>();
		Host.Step();

		// Seating alice may enable only the receiver of the robot whose ownerCode is 7, and not
		// carol's.
		server.Send("OnSt%-1%1%152%7%alice");
		Pump(() => alice.transform.parent != null);
		Assert.True(hers.enabled);
		Assert.False(carols.enabled);
		server.Send("OnSt%-1%1%152%8%carol");
		Pump(() => carol.transform.parent != null);
		// For the robot, a third field of 0 takes the user off. This must disable alice's receiver
		// and leave carol's on and her seat as carol's parent.
		server.Send("OnSt%-1%0%152%7%alice");
		Pump(() => alice.transform.parent == null);
		Assert.False(hers.enabled);
		Assert.True(carols.enabled);
		Assert.Equal(carolsRobot.transform.Find(RobotSeatPath), carol.transform.parent);
	}

	[Fact]
	public void W12_ADestroyedRobotNoLongerListens()
	{
		LogIn();
		World();
		GameObject robot = Spawn(RobotPrefab(), new Vector3(30, 0, 0), 7, "alice");
		Host.Step();
		DB_SeatOnMyOwnRobot seat = robot.GetComponentInChildren<DB_SeatOnMyOwnRobot>();
		// Unity destroys objects at the end of the frame, so the check waits one Step.
		UnityEngine.Object.Destroy(robot);
		Host.Step();
		// The seat script must no longer be among the onExtensionResponse handlers. The empty
		// array covers the case where no handler is left at all.
		Assert.DoesNotContain(seat, (SFSEvent.onExtensionResponse?.GetInvocationList() ?? new Delegate[0]).Select(d => d.Target));
	}

	[Fact]
	public void OnlyTheOwnerMayTakeTheirShuttleOrRobot()
	{
		LogIn();
		World();
		GameObject shuttlePrefab = ShuttlePrefab(), robotPrefab = RobotPrefab();
		Host.Step();
		// Both vehicles belong to an id one higher than mine.
		GameObject shuttle = Spawn(shuttlePrefab, new Vector3(0, 0, 20), client.myUserId + 1, "alice");
		GameObject robot = Spawn(robotPrefab, new Vector3(20, 0, 20), client.myUserId + 1, "alice");
		Host.Step();

		Host.Click(shuttle.transform.Find("PilotSeat").gameObject);
		Host.Click(robot.transform.Find(RobotSeatPath).gameObject);
		Host.Step();
		Assert.False(shuttle.GetComponentInChildren<DB_SeatOnMyOwnShuttle>().seatBusy);
		Assert.False(robot.GetComponentInChildren<DB_SeatOnMyOwnRobot>().seatBusy);
		Assert.Null(shuttle.transform.parent);
		Assert.Null(player.transform.parent);
		Assert.False(StaticSwitches.LinkedToRobot);
		// The 300 given as the wait keeps the check for no onSt short.
		Assert.Null(server.WaitForRequest("PIQ", "onSt", 300));
	}

	[Fact]
	public void AnotherUsersOnStSeatsTheirAvatarOnTheirShuttleOrRobotAndTakesItOff()
	{
		LogIn();
		World();
		GameObject shuttlePrefab = ShuttlePrefab(), robotPrefab = RobotPrefab();
		GameObject alice = Remote(7, new Vector3(50, 0, 0));
		Host.Step();
		GameObject shuttle = Spawn(shuttlePrefab, new Vector3(30, 0, 0), 7, "alice");
		GameObject robot = Spawn(robotPrefab, new Vector3(-30, 0, 0), 7, "alice");
		Host.Step();
		Assert.Equal("alice's Shuttle", shuttle.GetComponentInChildren<TextMesh>().text);

		server.Send("OnSt%-1%1%151%7%alice");
		Pump(() => shuttle.transform.parent == alice.transform);
		Assert.Equal(shuttle.transform.Find("PilotSeat").position, alice.transform.position);
		server.Send("OnSt%-1%2%151%7%alice");
		Pump(() => shuttle.transform.parent == null);

		Transform robotSeat = robot.transform.Find(RobotSeatPath);
		server.Send("OnSt%-1%1%152%7%alice");
		Pump(() => alice.transform.parent == robotSeat);
		Assert.Equal(robotSeat.position, alice.transform.position);
		// While she is seated on the robot, her avatar's receiver is off and the robot's is on.
		// Taking her off swaps them back.
		Assert.False(alice.GetComponent<NetworkTransformReceiver>().enabled);
		Assert.True(robot.GetComponent<NetworkTransformReceiver>().enabled);
		server.Send("OnSt%-1%0%152%7%alice");
		Pump(() => alice.transform.parent == null);
		Assert.True(alice.GetComponent<NetworkTransformReceiver>().enabled);
		Assert.False(robot.GetComponent<NetworkTransformReceiver>().enabled);
	}

	[Fact]
	public void W13_AnotherUsersShuttleAppearsOnTheirAvatarThenGoes()
	{
		LogIn();
		World();
		GameObject remoteShuttle = Make("RemoteShuttle", typeof(MA_ShuttleOwner));
		remoteShuttle.tag = "RemoteShuttle";
		DB_RemoteShuttle remotes = player.AddComponent<DB_RemoteShuttle>();
		Child(remoteShuttle, "Label", typeof(TextMesh), typeof(DynamicOwnerLabel)).GetComponent<DynamicOwnerLabel>().parentObject = remoteShuttle.transform;
		remotes.remoteShuttle = Host.Prefab(remoteShuttle);
		// This equals the Run(30) below, which is what brings the hidden local shuttle back.
		remotes.hideShuttleTime = 30;  // longer than any wait for the server: the shuttles stay hidden until Run
		GameObject local03 = LocalShuttle("03", new Vector3(60, 0, 0));
		GameObject alice = Remote(7, new Vector3(40, 2, 0));
		Host.Step();

		// Sh for shuttle 03 and user 7 must put a copy of the RemoteShuttle prefab onto alice's
		// avatar, with her id and name as owner, and hide the local shuttle 03.
		server.Send("Sh%-1%03%7%alice");
		Pump(() => GameObject.FindWithTag("RemoteShuttle") != null);
		GameObject shown = GameObject.FindWithTag("RemoteShuttle");
		Assert.Equal(alice.transform, shown.transform.parent);
		Assert.Equal(alice.transform.position, shown.transform.position);
		Assert.Equal((7, "alice"), (shown.GetComponent<MA_ShuttleOwner>().ownerCode, shown.GetComponent<MA_ShuttleOwner>().ownerName));
		// Alice's receiver is expected to report an empty queue once the copy is shown.
		Assert.True(alice.GetComponent<NetworkTransformReceiver>().emptyQueue);
		Host.Step();
		Assert.Equal("alice's Shuttle", shown.GetComponentInChildren<TextMesh>().text);
		// The local shuttle with the same number is hidden while the copy is shown.
		Assert.False(local03.activeSelf);
		Host.Run(30);
		Assert.True(local03.activeSelf);

		// DSh with the same shuttle and user removes the copy.
		server.Send("DSh%-1%03%7%alice");
		Pump(() => GameObject.FindWithTag("RemoteShuttle") == null);
	}

	[Fact]
	public void W13_LocalShuttlesHiddenOneAfterAnotherAllAppearAgain()
	{
		LogIn();
		World();
		GameObject remoteShuttle = Make("RemoteShuttle", typeof(MA_ShuttleOwner));
		remoteShuttle.tag = "RemoteShuttle";
		DB_RemoteShuttle remotes = player.AddComponent<DB_RemoteShuttle>();
		remotes.remoteShuttle = Host.Prefab(remoteShuttle);
		remotes.hideShuttleTime = 30;  // longer than any wait for the server: the shuttles stay hidden until Run
		GameObject local03 = LocalShuttle("03", new Vector3(60, 0, 0)), local04 = LocalShuttle("04", new Vector3(70, 0, 0));
		Remote(7, new Vector3(40, 0, 0));
		Remote(8, new Vector3(45, 0, 0));
		Host.Step();

		server.Send("Sh%-1%03%7%alice");
		server.Send("DSh%-1%03%7%alice");
		// The messages run Sh, DSh, then Sh again for 03, then Sh for 04, and every local shuttle
		// hidden along the way must be visible again after the hide time.
		server.Send("Sh%-1%03%7%alice");  // alice boards 03 again while it is hidden
		server.Send("Sh%-1%04%8%carol");   // then carol boards 04
		// Two copies remain: alice's second one, because the DSh removed her first, and carol's.
		Pump(() => GameObject.FindGameObjectsWithTag("RemoteShuttle").Length == 2);
		Assert.False(local03.activeSelf || local04.activeSelf);
		Host.Run(30);
		Assert.True(local03.activeSelf && local04.activeSelf);
	}

	[Fact]
	public void W13_ADestroyedRemoteShuttleScriptShowsNoShuttle()
	{
		LogIn();
		World();
		GameObject remoteShuttle = Make("RemoteShuttle", typeof(MA_ShuttleOwner));
		remoteShuttle.tag = "RemoteShuttle";
		GameObject prefab = Host.Prefab(remoteShuttle);
		GameObject previousPlayer = Make("previous LocalPlayer", typeof(DB_RemoteShuttle));
		previousPlayer.GetComponent<DB_RemoteShuttle>().remoteShuttle = prefab;
		player.AddComponent<DB_RemoteShuttle>().remoteShuttle = prefab;
		Remote(7, new Vector3(40, 0, 0));
		Host.Step();
		// The DB_RemoteShuttle on the destroyed object must not react to Sh any more; only the one
		// on the player makes a copy.
		UnityEngine.Object.Destroy(previousPlayer);
		Host.Step();

		server.Send("Sh%-1%04%7%alice");
		Pump(() => GameObject.FindWithTag("RemoteShuttle") != null);
		Assert.Single(GameObject.FindGameObjectsWithTag("RemoteShuttle"));
	}

	[Fact]
	public void DShRemovesTheShuttleWhoseOwnerMatchesByIdOrName()
	{
		LogIn();
		World();
		GameObject remoteShuttle = Make("RemoteShuttle", typeof(MA_ShuttleOwner));
		remoteShuttle.tag = "RemoteShuttle";
		player.AddComponent<DB_RemoteShuttle>().remoteShuttle = Host.Prefab(remoteShuttle);
		GameObject alice = Remote(7, new Vector3(40, 0, 0)), carol = Remote(8, new Vector3(45, 0, 0)), dave = Remote(9, new Vector3(50, 0, 0));
		Host.Step();
		server.Send("Sh%-1%04%7%alice");
		// ShLi is expected to show a copy too, like Sh.
		server.Send("ShLi%-1%05%8%carol");
		server.Send("Sh%-1%06%9%dave");
		// An Sh carrying my own id makes no copy, so the wait is for three copies, not four.
		server.Send("Sh%-1%06%" + client.myUserId + "%bob"); // my own: no copy of it
		Pump(() => GameObject.FindGameObjectsWithTag("RemoteShuttle").Length == 3);

		// DSh removes a copy when either the id or the name matches. Here 04 is matched by id 7
		// despite a wrong name, and 05 by the name carol despite the unknown id 99.
		server.Send("DSh%-1%04%7%someone");   // alice's, by id
		server.Send("DSh%-1%05%99%carol");    // carol's, by name
		Pump(() => GameObject.FindGameObjectsWithTag("RemoteShuttle").Length == 1);
		Assert.Equal(dave.transform, GameObject.FindWithTag("RemoteShuttle").transform.parent);
		// Neither alice nor carol has any copy left under her avatar.
		Assert.Empty(alice.GetComponentsInChildren<MA_ShuttleOwner>().Concat(carol.GetComponentsInChildren<MA_ShuttleOwner>()));
	}
}
