// The avatar in the world (W4–W8, W18–W21, S8): the game's scripts on the stand-in engine, and for the
// network jobs the client replacement talking to the server stand-in.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;
using UnityEngine;
using Xunit;

public class AvatarTests : GameTest
{
	/// <summary>
	/// The names come in male/female pairs per faction, so a name's position divided by 2 picks its
	/// faction letter from "ABCDE", and its last letter is the gender. For example, "tribeF" sits
	/// at index 7, and 7 / 2 = 3 gives "D". World uses each name as a public field name on the
	/// spawn controller.
	/// </summary>
	static readonly string[] prefabNames = { "unitaryM", "unitaryF", "allianceM", "allianceF", "guildeM", "guildeF", "tribeM", "tribeF", "hordM", "hordF" };

	/// <summary>
	/// These are filled in by World. Tests that never call World leave them null.
	/// </summary>
	GameObject player, avatar, cam, controller, vessel, chair;
	DB_PlayerSpawnController_02 spawner;

	public AvatarTests()
	{
		// xUnit creates a new instance for every test, so this runs before each one.
		ResetSwitches();
	}

	public override void Dispose()
	{
		base.Dispose();
		ResetSwitches();
	}

	static void ResetSwitches()
	{
		// Buttons are shown, and every other flag starts off or empty.
		StaticSwitches.display = true;
		StaticSwitches.LinkedToRobot = StaticSwitches.walking = StaticSwitches.swimming = false;
		StaticSwitches.switchGUI = StaticSwitches.alert = StaticSwitches.hitWebScreen = false;
		StaticSwitches.chatOnOff = StaticSwitches.webOnOff = false;
		StaticSwitches.avatarType = StaticSwitches.levelCode = string.Empty;
	}

	// An avatar as its prefab holds it: receiver, animation synchronizer, clips; a child names the prefab.
	static GameObject Avatar(string name)
	{
		GameObject a = Make(name, typeof(Animation), typeof(SimpleMove06_Anims), typeof(AnimationSynchronizer_02), typeof(NetworkTransformReceiver));
		// This child carries the prefab's name, so tests can tell which prefab a spawned remote
		// avatar came from with transform.Find.
		new GameObject(name).transform.parent = a.transform;
		return a;
	}

	static Transform Point(string name, float x, float z)
	{
		GameObject p = new GameObject(name);
		// The height is always 1; spawn and teleport checks compare only x.
		p.transform.position = new Vector3(x, 1, z);
		return p.transform;
	}

	// The world scene: camera, ground, the local player with its scripts and avatar, the NetworkController
	// object with the spawn controller and the avatar prefabs, the vessel and its seat (unless left out).
	void World(bool withVessel = true)
	{
		cam = Make("Main Camera", typeof(Camera), typeof(Animation));
		cam.tag = "MainCamera";
		// The ground box is 1 high and centred at y -0.5, so its top is at y 0 and the player
		// starts 1 above it.
		GameObject ground = Make("ground", typeof(BoxCollider));
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.GetComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);

		player = Make("LocalPlayer", typeof(CharacterController), typeof(MAv_UniversalMove_01), typeof(NetworkTransformSender),
			typeof(AnimsGUI), typeof(PierreDeFoyer), typeof(DB_DefineLocalPlayer_02));
		player.tag = "Player";
		player.transform.position = new Vector3(0, 1, 0);
		avatar = Make("avatar", typeof(Animation), typeof(SimpleMove06_Anims), typeof(AnimationSynchronizer_02));
		avatar.tag = "localAvatar";
		// The avatar is the player's first and only child here; a later test adds a second child
		// after it.
		avatar.transform.parent = player.transform;
		PierreDeFoyer home = player.GetComponent<PierreDeFoyer>();
		home.homePoint = Point("home", 50, 50).gameObject;
		home.GM_HomePoint = Point("gmHome", -50, -50).gameObject;

		if (withVessel)
		{
			vessel = new GameObject("flyship_01") { tag = "Vessel" };
			// The vessel stands 300 along x, which the vessel-leaving test adds to the remote
			// avatar's offset.
			vessel.transform.position = new Vector3(300, 0, 0);
			chair = Make("chair00", typeof(DB_VesselSeatsManagement_02));
			chair.tag = "chair00";
			chair.transform.parent = vessel.transform;
		}

		controller = Make("NetworkController", typeof(NetworkController), typeof(DB_PlayerSpawnController_02));
		spawner = controller.GetComponent<DB_PlayerSpawnController_02>();
		spawner.debug = false;
		spawner.localPlayerObject = player.transform;
		spawner.spawnPoint1 = Point("spawnA", 10, 0);
		spawner.spawnPoints2 = new[] { Point("spawnB", 20, 0) };
		// Faction C has two points, 30 and 31, so the spawn check for C accepts any x from 30 to
		// 31.
		spawner.spawnPoints3 = new[] { Point("spawnC0", 30, 0), Point("spawnC1", 31, 0) };
		spawner.spawnPoints4 = new[] { Point("spawnD", 40, 0) };
		spawner.spawnPoints5 = new[] { Point("spawnE", 50, 0) };
		foreach (string n in prefabNames)
			typeof(DB_PlayerSpawnController_02).GetField(n).SetValue(spawner, Host.Prefab(Avatar(n)).transform);
	}

	// The objects a bare client received, its other events left out of the game's handlers.
	static List<SFSObject> Objects(SmartFoxClient c)
	{
		// Every static handler on SFSEvent is saved and cleared, so processing the bare client's
		// queue calls only the object handler below. The game's handlers are then put back. Each
		// call also drains the queue, so a call whose result is ignored discards what arrived
		// before it.
		var saved = typeof(SFSEvent).GetFields().ToDictionary(f => f, f => f.GetValue(null));
		foreach (var f in saved.Keys) f.SetValue(null, null);
		List<SFSObject> got = new List<SFSObject>();
		SFSEvent.onObjectReceived = (o, u) => got.Add(o);
		c.ProcessEventQueue();
		foreach (var kv in saved) kv.Key.SetValue(null, kv.Value);
		return got;
	}

	static SFSObject TransformObj(float x, float y, float z)
	{
		SFSObject t = new SFSObject();
		t.Put("_cmd", "t");
		t.Put("x", x); t.Put("y", y); t.Put("z", z);
		// (0, 0.7071068, 0, 0.7071068) is a 90 degree turn about y, which the W8 test reads back
		// as eulerAngles.y of 90.
		t.Put("rx", 0); t.Put("ry", 0.7071068f); t.Put("rz", 0); t.Put("w", 0.7071068f);
		return t;
	}

	// the game in the world, signed in as "empty", the spawn done
	SmartFoxClient EnterWorld(int port, string avType, bool withVessel = true)
	{
		// The connection and avatar type are set before World builds the scene that reads them.
		SmartFoxClient game = SignIn("empty");
		SmartFox.Connection = game;
		StaticSwitches.avatarType = avType;
		World(withVessel);
		Until(() => server.Requests.Any(r => r.Cmd == "RmPl"));
		return game;
	}

	[Fact]
	public void W4_ArrowsSpaceXAndMouseMoveTheAvatarWithItsClips()
	{
		World();
		Animation clips = avatar.GetComponent<Animation>();
		Host.Run(0.2f);
		Assert.Equal("idle", clips.Playing);

		Host.KeyDown("up");
		Host.Run(0.2f);
		Assert.True(player.transform.position.z > 1);
		Assert.Equal("walk", clips.Playing);
		Host.KeyUp("up");

		Host.KeyDown("right");
		Host.Step();
		Host.KeyUp("right");
		// A single step with the right arrow held must already turn the player.
		Assert.True(player.transform.eulerAngles.y > 1);

		float z = player.transform.position.z;
		// Holding both mouse buttons moves the player forward like the up arrow.
		Host.MouseButton(0, true); Host.MouseButton(1, true);
		Host.Run(0.2f);
		Host.MouseButton(0, false); Host.MouseButton(1, false);
		Assert.True(player.transform.position.z > z + 1);

		Host.KeyDown("space");
		// A second of space lifts the player from 1 to above 2, and the flying clips take over.
		Host.Run(1f);
		Host.KeyUp("space");
		float y = player.transform.position.y;
		Assert.True(y > 2);
		Assert.Equal("flyidle", clips.Playing);
		Host.KeyDown("up");
		Host.Step();
		Assert.Equal("fly", clips.Playing);
		Host.KeyUp("up");

		// X brings it down onto a landing pad 0.2 high: it lands, gravity comes back, the ground clips follow
		GameObject pad = Make("pad", typeof(BoxCollider));
		pad.transform.position = new Vector3(player.transform.position.x, -0.3f, player.transform.position.z);
		pad.GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
		Host.KeyDown("x");
		Host.Run(0.2f);
		Assert.True(player.transform.position.y < y);
		Host.Run(2f);
		Host.KeyUp("x");
		Host.Run(0.2f);
		Assert.Equal(1.2f, player.transform.position.y, 3);
		Assert.True(player.GetComponent<MAv_UniversalMove_01>().grounded);
		Assert.Equal(10f, player.GetComponent<MAv_UniversalMove_01>().gravity);
		Assert.Equal("idle", clips.Playing);
	}

	[Fact]
	public void W4_ClipsFollowWithAnotherChildAfterTheAvatar()
	{
		World();
		// The label becomes the player's second child, after the avatar; the clips must still
		// reach the avatar.
		new GameObject("name label").transform.parent = player.transform;
		Host.Run(0.2f);
		Assert.Equal("idle", avatar.GetComponent<Animation>().Playing);
	}

	// linked to a robot when the world starts, the player drives it; once it is gone, flying idle plays on the avatar
	[Fact]
	public void W4_FlyingIdleFallsBackToTheAvatarWhenTheDrivenRobotIsGone()
	{
		World();
		GameObject robot = Make("robot", typeof(CharacterController), typeof(Animation), typeof(SimpleMove06_Anims));
		robot.tag = "myRobot";
		robot.transform.position = new Vector3(0, 10, 0);
		StaticSwitches.LinkedToRobot = true;
		Host.Run(0.2f);
		Assert.Equal("flyidle", robot.GetComponent<Animation>().Playing);
		Object.Destroy(robot);
		Host.Run(0.2f);
		Assert.Equal("flyidle", avatar.GetComponent<Animation>().Playing);
	}

	[Fact]
	public void W5_AnAnimationButtonPlaysTheClipAndSendsItToTheOthers()
	{
		int port = StartServer();
		SmartFoxClient other = SignIn("bob", "C", "F", "001");
		other.JoinRoom("Earth");
		Until(() => other.GetActiveRoom() != null);
		EnterWorld(port, "A");
		// Drains what the second user has received so far, so only objects sent after the button
		// click are searched.
		Objects(other);

		Host.ClickButton("Player\nAnims");
		Host.Step();
		Host.ClickButton("Dance 1");
		Host.Run(0.2f);
		Assert.Equal("dance1", avatar.GetComponent<Animation>().Playing);
		Assert.Equal("dance1", avatar.GetComponent<AnimationSynchronizer_02>().lastState);
		List<SFSObject> got = new List<SFSObject>();
		// Objects empties the queue on each call, so every poll's results are kept in got.
		Until(() => { got.AddRange(Objects(other)); return got.Any(o => o.GetString("_cmd") == "a" && o.GetString("mes") == "dance1"); });

		// a clip bob sends is played by his avatar here
		int id = other.myUserId;
		// The user id appears twice in this message, and the remote avatar is named remote_
		// followed by that id.
		server.Send("RmPl%-1%bobAv%C%F%idle%" + id + "%" + id + "%bob%2");
		Until(() => GameObject.Find("remote_" + id) != null);
		SFSObject clip = new SFSObject();
		clip.Put("_cmd", "a");
		clip.Put("mes", "wave");
		other.SendObject(clip);
		Until(() => GameObject.Find("remote_" + id).GetComponent<Animation>().Playing == "wave");

		Host.ClickButton("Player\nAnims");
		Host.Step();
		Host.ClickButton("Close");
		Host.Step();
		Assert.Equal("idle", avatar.GetComponent<Animation>().Playing);

		// robot mode: the robot's clip
		GameObject robot = Make("robot", typeof(Animation), typeof(SimpleMove06_Anims), typeof(AnimationSynchronizer_02), typeof(MAv_UniversalMove_01));
		robot.tag = "myRobot";
		// With the movement script disabled, the robot only holds the clips for the robot
		// animation buttons.
		robot.GetComponent<MAv_UniversalMove_01>().enabled = false;
		StaticSwitches.LinkedToRobot = true;
		Host.Step();
		Host.ClickButton("Robot\nAnims");
		Host.Step();
		Host.ClickButton("Wave");
		Host.Step();
		Assert.Equal("wave", robot.GetComponent<Animation>().Playing);
		Assert.Equal("wave", robot.GetComponent<AnimationSynchronizer_02>().lastState);
	}

	[Fact]
	public void W6_TeleportsAndUrlsByTriggerOrClick()
	{
		World();
		Host.Step();
		Transform dest = Point("temple", 500, 0);
		GameObject temple = Make("TeleportAllianceTemple", typeof(BoxCollider), typeof(TeleportAllianceTemple));
		temple.GetComponent<BoxCollider>().isTrigger = true;
		temple.GetComponent<TeleportAllianceTemple>().destination = dest;
		temple.transform.position = player.transform.position;
		// One step inside the trigger starts the camera's "default" clip; the move to the
		// destination comes after about a second.
		Host.Step();
		Assert.Equal("default", cam.GetComponent<Animation>().Playing);
		Host.Run(1.1f);
		Assert.Equal(500, player.transform.position.x, 3);

		GameObject door = Make("door", typeof(OnMouseTeleport));
		door.GetComponent<OnMouseTeleport>().destination = Point("door dest", 600, 0);
		door.GetComponent<OnMouseTeleport>().EnterWithMouse = true;
		Host.Step();
		Host.Click(door);
		Host.Run(1.1f);
		Assert.Equal(600, player.transform.position.x, 3);

		GameObject portal = Make("portal", typeof(OpenURL_ByMouseOrTrigger));
		OpenURL_ByMouseOrTrigger open = portal.GetComponent<OpenURL_ByMouseOrTrigger>();
		open.EnterWithMouse = true;
		open.URL_ToOpen = "http://example.org/portal";
		open.destination = Point("portal dest", 700, 0);
		Host.Step();
		Host.Click(portal);
		Host.Run(1.1f);
		Assert.Equal(700, player.transform.position.x, 3);
		Assert.Contains("http://example.org/portal", Application.OpenedURLs);

		GameObject link = Make("link", typeof(BoxCollider), typeof(OnMouseURL));
		link.GetComponent<BoxCollider>().isTrigger = true;
		link.GetComponent<OnMouseURL>().URL_ToOpen = "http://example.org/link";
		link.transform.position = player.transform.position;
		Host.Step();
		Assert.Contains("http://example.org/link", Application.OpenedURLs);
	}

	[Fact]
	public void W7_HomeTakesThePlayerHomeOneSecondLater_GMsHomeFor111111()
	{
		World();
		Host.Step();
		Host.ClickButton("Home");
		// At 0.5 seconds the player has not moved yet; by 1.1 seconds it is at the home point's x
		// of 50.
		Host.Run(0.5f);
		Assert.NotEqual(50, player.transform.position.x, 3);
		Host.Run(0.6f);
		Assert.Equal(50, player.transform.position.x, 3);

		// This level code sends the player to the second home point, at x -50.
		StaticSwitches.levelCode = "111111";
		Host.ClickButton("Home");
		Host.Run(1.1f);
		Assert.Equal(-50, player.transform.position.x, 3);
	}

	[Fact]
	public void W8_TheOtherUsersAvatarAppearsFollowsAndGoes()
	{
		int port = StartServer();
		SmartFoxClient other = SignIn("bob", "C", "F", "001");
		other.JoinRoom("Earth");
		Until(() => other.GetActiveRoom() != null);
		SmartFoxClient game = EnterWorld(port, "B");
		// Avatar type B spawns at the single B point, x 20, and that position is what the first
		// transform sent carries.
		Assert.Equal(20, player.transform.position.x, 3);
		List<SFSObject> got = new List<SFSObject>();
		Until(() => { got.AddRange(Objects(other)); return got.Any(o => o.GetString("_cmd") == "t"); });
		Assert.Equal(20, got.First(o => o.GetString("_cmd") == "t").GetNumber("x"), 3);

		int id = other.myUserId;
		server.Send("RmPl%-1%bobAv%C%F%dance1%" + id + "%" + id + "%bob%2");
		Until(() => GameObject.Find("remote_" + id) != null);
		GameObject remote = GameObject.Find("remote_" + id);
		// "C" and "F" in the message pick guildeF: faction C is index 2, which maps to names 4 and
		// 5, and F picks the female one at 5.
		Assert.NotNull(remote.transform.Find("guildeF"));
		Assert.Equal("dance1", remote.GetComponent<Animation>().Playing);
		foreach (string cmd in new[] { "GtSp", "GtSh", "LaPo", "GtSt", "GtEl", "ObUp" })
			Assert.NotNull(server.WaitForRequest(r => r.Cmd == cmd));

		// the newcomer asked bob for his transform; bob sends it, then asks for ours
		other.SendObject(TransformObj(7, 1, 3));
		Until(() => remote.transform.position.x == 7);
		Assert.Equal(3, remote.transform.position.z, 3);
		Assert.Equal(90, remote.transform.eulerAngles.y, 1);
		got.Clear();
		// Drains earlier objects so that only transforms sent after the "f" request count.
		Objects(other);
		SFSObject force = new SFSObject();
		force.Put("_cmd", "f");
		// An "f" object addressed to the game's user id makes the game send its transform again.
		force.Put("to_uid", game.myUserId);
		other.SendObject(force);
		Until(() => { got.AddRange(Objects(other)); return got.Any(o => o.GetString("_cmd") == "t"); });

		other.Logout();
		Until(() => GameObject.Find("remote_" + id) == null);
	}

	[Fact]
	public void W8_AfterTheWorldReloadsEachUserHasOneAvatar()
	{
		int port = StartServer();
		EnterWorld(port, "A");
		// Loading the level rebuilds the scene, and the spawn request goes out a second time.
		Host.LevelLoader = level => World();
		Application.LoadLevel("Interstellar_QL");
		Until(() => server.Requests.Count(r => r.Cmd == "RmPl") == 2);
		server.Send("RmPl%-1%bobAv%C%F%idle%7%7%bob%2");
		Until(() => GameObject.Find("remote_7") != null);
		Host.Step();
		// Exactly one receiver may carry the name remote_7 after the reload.
		Assert.Single(Object.FindObjectsOfType<NetworkTransformReceiver>(), r => r.name == "remote_7");
	}

	[Fact]
	public void W8_InAWorldWithoutTheVesselTheArrivalRequestsAllGoOut()
	{
		int port = StartServer();
		EnterWorld(port, "A", false);
		server.Send("RmPl%-1%bobAv%C%F%idle%7%7%bob%2");
		Until(() => GameObject.Find("remote_7") != null);
		foreach (string cmd in new[] { "GtSp", "GtSh", "LaPo", "GtSt", "GtEl", "ObUp" })
			Assert.NotNull(server.WaitForRequest(r => r.Cmd == cmd));
	}

	// the answer for an entering user carries its unit id too: the avatar still goes when that user leaves
	[Fact]
	public void W8_AnEnteringUserWithItsOwnUnitIdGoesWhenItLeaves()
	{
		int port = StartServer();
		EnterWorld(port, "A");
		SmartFoxClient other = SignIn("bob", "C", "F", "001");
		other.JoinRoom("Earth");
		Until(() => server.Requests.Any(r => r.Cmd == "RmDa"));
		int id = other.myUserId;
		// The unit id (id + 100) differs from the user id, yet the avatar is named after the user
		// id and still goes when that user logs out.
		server.Send("RmDa%-1%C%F%" + id + "%bob%" + (id + 100) + "%bobAv");
		Until(() => GameObject.Find("remote_" + id) != null);
		other.Logout();
		Until(() => GameObject.Find("remote_" + id) == null);
	}

	[Fact]
	public void S8_F1ToF4CrossFadeTheSpeedClips_NotWhileLinkedToARobot()
	{
		// No World here: the avatar has only an Animation, and the speed script is pointed at it
		// directly.
		avatar = Make("avatar", typeof(Animation));
		Vitesse speed = Make("speed", typeof(Vitesse)).GetComponent<Vitesse>();
		speed.joueur = avatar;
		Host.Step();
		Host.KeyDown("f3");
		Host.Step();
		Host.KeyUp("f3");
		Assert.Equal("Vitesse3", avatar.GetComponent<Animation>().Playing);
		// F3 plays Vitesse3 and leaves walking off, while F1 turns it on.
		Assert.False(StaticSwitches.walking);
		Host.KeyDown("f1");
		Host.Step();
		Host.KeyUp("f1");
		Assert.Equal("Vitesse1", avatar.GetComponent<Animation>().Playing);
		Assert.True(StaticSwitches.walking);

		// While linked to a robot, F4 changes neither the clip nor walking.
		StaticSwitches.LinkedToRobot = true;
		Host.KeyDown("f4");
		Host.Step();
		Assert.Equal("Vitesse1", avatar.GetComponent<Animation>().Playing);
		Assert.True(StaticSwitches.walking);
	}

	[Fact]
	public void W18_ThePlayerRidesTheBase_TheElementRidesTheVesselWhileLocked()
	{
		GameObject p = Make("LocalPlayer", typeof(CharacterController));
		p.tag = "Player";
		GameObject disk = Make("base", typeof(BoxCollider), typeof(AttachPlayersOnBase));
		disk.GetComponent<BoxCollider>().isTrigger = true;
		// The player at the origin lies inside this 4-unit trigger, so one step parents it to the
		// base.
		disk.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		Host.Step();
		Assert.Equal(disk.transform, p.transform.parent);
		disk.transform.position = new Vector3(1, 0, 0);
		// With the base at the origin while parenting, the player's local x is 0, so moving the
		// base to x 1 carries the player to 1.
		Assert.Equal(1, p.transform.position.x, 3);
		// x 10 is outside the base's trigger, so the next step unparents the player.
		p.transform.position = new Vector3(10, 0, 0);
		Host.Step();
		Assert.Null(p.transform.parent);

		GameObject ship = new GameObject("flyship_01") { tag = "Vessel" };
		ship.transform.parent = p.transform;
		GameObject element = new GameObject("element");
		GameObject zone = Make("attach", typeof(BoxCollider), typeof(AttachTrigger));
		zone.GetComponent<BoxCollider>().isTrigger = true;
		zone.GetComponent<AttachTrigger>().elementToAttach = element.transform;
		// The zone sits on the player, who carries the vessel, so the element may be attached.
		zone.transform.position = p.transform.position;
		Host.Step();
		Assert.True(zone.GetComponent<AttachTrigger>().okForAttach);
		Host.ClickButton("LOCK");
		Host.Run(0.1f);
		Assert.Equal(ship.transform, element.transform.parent);
		Host.ClickButton("UN\nLOCK");
		Host.Run(0.1f);
		Assert.Null(element.transform.parent);
	}

	[Fact]
	public void W19_LeftCtrlLeftAltHidesAndShowsTheButtons_ChatAndWebToggle()
	{
		Make("gui", typeof(GUIOnOff), typeof(GUI_Buttons));
		Host.Step();
		Host.ClickButton("Chat\nOn");
		Host.Step();
		Host.ClickButton("Web\nOn");
		Host.Step();
		Assert.True(StaticSwitches.chatOnOff && StaticSwitches.webOnOff);
		Host.ClickButton("Chat\nOff");
		Host.Step();
		Assert.False(StaticSwitches.chatOnOff);

		Host.KeyDown("left ctrl");
		// Left alt pressed while left ctrl is held toggles display, and each press flips it back.
		Host.Press("left alt");
		Host.Step();
		Assert.False(StaticSwitches.display);
		Assert.DoesNotContain(Host.Gui, e => e.text == "Chat\nOn");
		Host.Press("left alt");
		Host.Step();
		Assert.True(StaticSwitches.display);
		Assert.Contains(Host.Gui, e => e.text == "Chat\nOn");
	}

	[Fact]
	public void W20_AGroundPlaneEnteringTheTriggerPlaysTheFootstep()
	{
		GameObject foot = Make("foot", typeof(BoxCollider), typeof(AudioSource), typeof(InstantSoundTrigger));
		foot.GetComponent<BoxCollider>().isTrigger = true;
		AudioClip step = new AudioClip { name = "footstep" };
		foot.GetComponent<AudioSource>().clip = step;
		GameObject ground = Make("ground", typeof(BoxCollider));
		// At y 5 the untagged ground is out of the trigger, so nothing plays.
		ground.transform.position = new Vector3(0, 5, 0);
		Host.Step();
		Assert.Empty(foot.GetComponent<AudioSource>().Played);
		ground.tag = "groundPlane";
		ground.transform.position = Vector3.zero;
		Host.Step();
		// Once tagged groundPlane and moved into the trigger, the ground plays the clip exactly
		// once.
		Assert.Equal(new[] { step }, foot.GetComponent<AudioSource>().Played);
	}

	[Fact]
	public void W21_DraggingOnTheWebScreenSetsHitWebScreenUntilTheEnd()
	{
		GameObject screen = Make("web screen", typeof(LockIfHovering));
		Host.Step();
		// The flag is set on drag start and cleared on drag end.
		Host.BeginDrag(screen);
		Assert.True(StaticSwitches.hitWebScreen);
		Host.EndDrag(screen);
		Assert.False(StaticSwitches.hitWebScreen);
	}

	[Fact]
	public void LocalPlayerSpawnsAtItsFactionsPoint()
	{
		// The client is never connected to a server here; only the local spawn is checked.
		SmartFox.Connection = new SmartFoxClient(false);
		World();
		foreach (var c in new[] { ("A", 10f), ("C", 30f), ("E", 50f) })
		{
			StaticSwitches.avatarType = c.Item1;
			// Start is sent again for each faction so the new avatar type is read before spawning.
			spawner.SendMessage("Start");
			spawner.SendMessage("SpawnLocalPlayer");
			Assert.InRange(player.transform.position.x, c.Item2, c.Item2 + 1);
		}
	}

	[Fact]
	public void AnEnteringUserIsAskedForAndSpawnedFromItsGenderAndFactionPrefab()
	{
		int port = StartServer();
		EnterWorld(port, "A");
		SmartFoxClient other = SignIn("bob", "C", "F", "001");
		other.JoinRoom("Earth");
		SmartFoxServer.ExtensionRequest asked = null;
		Until(() => (asked = server.Requests.FirstOrDefault(r => r.Cmd == "RmDa")) != null);
		// The game asks for the entering user's data with its name and user id.
		Assert.Equal(new[] { "bob", other.myUserId.ToString() }, asked.Params);

		int id = 100;
		foreach (string n in prefabNames)
		{
			string faction = "ABCDE".Substring(System.Array.IndexOf(prefabNames, n) / 2, 1);
			// The faction letter comes from the name's position (for example, "allianceF" at index
			// 3 gives 3 / 2 = 1, "B"), and the gender is the name's last letter.
			server.Send("RmDa%-1%" + faction + "%" + n.Substring(n.Length - 1) + "%" + id + "%u" + id + "%" + id + "%av" + id);
			// id is incremented before Until runs, so the lambda reads this copy; a lambda reading
			// id would look for the next user.
			int expect = id++;
			Until(() => GameObject.Find("remote_" + expect) != null);
			Assert.NotNull(GameObject.Find("remote_" + expect).transform.Find(n));
		}
	}

	[Fact]
	public void EmptyQueueDropsTheQueuedTransforms()
	{
		GameObject remote = Avatar("remote_3");
		NetworkTransformReceiver receiver = remote.GetComponent<NetworkTransformReceiver>();
		Host.Step();
		// Before StartReceiving, a received transform leaves the avatar at x 0.
		receiver.ReceiveTransform(TransformObj(5, 0, 0));
		Host.Step();
		Assert.Equal(0, remote.transform.position.x, 3);
		receiver.StartReceiving();
		receiver.ReceiveTransform(TransformObj(6, 0, 0));
		// The queued transform to x 6 is dropped on the next step, and the flag is cleared.
		receiver.emptyQueue = true;
		Host.Step();
		Assert.Equal(0, remote.transform.position.x, 3);
		Assert.False(receiver.emptyQueue);
		// With the queue working again, the next transform moves the avatar to x 7.
		receiver.ReceiveTransform(TransformObj(7, 0, 0));
		Host.Step();
		Assert.Equal(7, remote.transform.position.x, 3);
	}

	[Fact]
	public void AUserLeavingWithTheVesselLeavesItWhereItIsAndTellsTheServer()
	{
		int port = StartServer();
		EnterWorld(port, "A");
		GameObject remote = Avatar("remote_9");
		// The remote avatar is still at the origin here, so the vessel keeps local x 300, and
		// moving the avatar to x 70 puts the vessel at 370.
		vessel.transform.parent = remote.transform;
		remote.transform.position = new Vector3(70, 2, 0);
		chair.GetComponent<DB_VesselSeatsManagement_02>().occupiedSeat = true;
		Host.Step();

		// User id 9 matches the name remote_9, so this leave event targets that avatar.
		SFSEvent.onUserLeaveRoom(1, 9, "bob");
		Host.Step();
		Assert.Null(vessel.transform.parent);
		Assert.Equal(370, vessel.transform.position.x, 3);
		Assert.False(chair.GetComponent<DB_VesselSeatsManagement_02>().occupiedSeat);
		Assert.Null(GameObject.Find("remote_9"));
		SmartFoxServer.ExtensionRequest told = server.WaitForRequest("SIQ", "LvPo");
		// The vessel's x, 370, is the first parameter sent with the LvPo request.
		Assert.Equal("370", told.Params[0]);
	}
}
