// W14–W17: personal spells (DB_PersonalSpells_02/03), items (DB_MA_FugaceItems_02) and removable elements
// (DB_Removables) through the stand-in engine, the game's client (alice) and another user (bob) on the server stand-in.
using System;
using System.Collections;
using System.Linq;
using SmartFoxClientAPI;
using SmartFoxServer;
using UnityEngine;
using Xunit;

public class SpellTests : GameTest
{
	/// <summary>
	/// me is the client that SmartFox.Connection points to, so it is the one the scripts use. bob
	/// is a second client joined to the same room, giving the server another user id to own spells
	/// and items.
	/// </summary>
	SmartFoxClient me, bob;
	int myId, bobId;
	/// <summary>
	/// The spell scripts are added to player. remote plays the second user's avatar and sits at x =
	/// 10, which is the distance the ray test measures.
	/// </summary>
	GameObject player, remote;

	/// <summary>
	/// World sets the static StaticSwitches.levelCode, which decides the rights; it is cleared here
	/// so one test's rights do not carry over into the next.
	/// </summary>
	public override void Dispose()
	{
		StaticSwitches.levelCode = string.Empty;
		base.Dispose();
	}

	// The world scene: the game's client logged in and in "Earth", bob there too, the objects a scene holds.
	void World(string levelCode)
	{
		StartServer();
		me = Join("alice");
		bob = Join("bob");
		myId = me.myUserId; bobId = bob.myUserId;
		// These events are drained here so they are not dispatched to the scripts made below.
		me.ProcessEventQueue(); // sign-in events, before any script listens
		SmartFox.Connection = me;
		StaticSwitches.levelCode = levelCode; // as gvId sets it
		Make("NetworkController", typeof(DB_GlobalGUI_00));
		Make("Main Camera", typeof(Camera), typeof(WowCamera_003)).tag = "MainCamera";
		player = Make("LocalPlayer", typeof(DB_DefineLocalPlayer_02), typeof(CharacterController));
		player.tag = "Player";
		// The object's name carries bob's id, and the tests look for bob's auras under its
		// transform.
		remote = Make("remote_" + bobId, typeof(NetworkTransformReceiver), typeof(NetworkTransformSender));
		remote.tag = "Humanoid";
		remote.transform.position = new Vector3(10, 0, 0);
	}

	/// <summary>
	/// Waiting for an active room makes sure both clients are in "Earth" before World goes on
	/// making the scene.
	/// </summary>
	SmartFoxClient Join(string name)
	{
		SmartFoxClient c = SignIn(name);
		c.JoinRoom("Earth");
		Until(() => c.GetActiveRoom() != null);
		return c;
	}

	// Frames until the condition holds, the game's client dispatching its events as NetworkController does.
	void Pump(Func<bool> condition) { Until(() => { me.ProcessEventQueue(); return condition(); }); }

	/// <summary>
	/// values is a prefix of the request's parameters, so Seen("IIQ", "gtIt") with no values
	/// matches any parameters. Only requests from myId count. A null result fails the test with a
	/// message naming the request.
	/// </summary>
	ExtensionRequest Seen(string ext, string cmd, params string[] values)
	{
		ExtensionRequest r = server.WaitForRequest(q => q.Ext == ext && q.Cmd == cmd && q.UserId == myId
			&& q.Params.Take(values.Length).SequenceEqual(values));
		Assert.True(r != null, ext + " " + cmd + " " + string.Join(",", values) + " not received");
		return r;
	}

	/// <summary>
	/// Unlike Seen, this does not wait: it checks only requests already recorded, from any user,
	/// and compares just the first parameter.
	/// </summary>
	bool Sent(string ext, string cmd, string first) { return server.Requests.Any(q => q.Ext == ext && q.Cmd == cmd && q.Params[0] == first); }

	/// <summary>
	/// The tag is set on the scene object before it is handed to Host.Prefab.
	/// </summary>
	static GameObject Prefab(string name, string tag, params Type[] components)
	{
		GameObject go = Make(name, components);
		go.tag = tag;
		return Host.Prefab(go);
	}

	/// <summary>
	/// Both helpers step one frame after the input, so the script has reacted before the next
	/// assertion runs.
	/// </summary>
	static void Click(string label) { Host.ClickButton(label); Host.Step(); }
	static void Press(string key) { Host.Press(key); Host.Step(); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Tests compare this owner code with user ids to check which user an object was credited to.
	/// </summary>
	static int Owner(GameObject go) { return go.GetComponent<MA_SpellOwner>().ownerCode; }

	/// <summary>
	/// This fills all four spell slots with prefabs. With the player at the origin and
	/// spell03X_Offset = 5, W15 expects the shuttle at (0, 0, 5) and a "5" in the SpSt parameters.
	/// </summary>
	DB_PersonalSpells_03 Spells03()
	{
		DB_PersonalSpells_03 s = player.AddComponent<DB_PersonalSpells_03>();
		s.spell01 = Prefab("141", "AvSpell", typeof(MA_SpellOwner));
		s.spell02 = Prefab("150", "AvSpell", typeof(MA_SpellOwner));
		// The shuttle is built by hand rather than through Prefab, because its PilotSeat child
		// must be parented and the myShuttle tag set before Host.Prefab takes it.
		GameObject shuttle = Make("151_1", typeof(MA_SpellOwner));
		GameObject seat = Make("PilotSeat", typeof(BoxCollider), typeof(DB_SeatOnMyOwnShuttle));
		seat.transform.parent = shuttle.transform;
		shuttle.tag = "myShuttle";
		s.spell03_1 = Host.Prefab(shuttle);
		s.spell03 = Prefab("151", "myShuttle", typeof(MA_SpellOwner));
		s.shuttleParticles = Prefab("ShuttleParticles", "Untagged");
		s.spell04_1 = Prefab("152_1", "myRobot", typeof(MA_SpellOwner), typeof(NetworkTransformReceiver), typeof(Animation), typeof(SimpleMove06_Anims));
		s.spell04 = Prefab("152", "myRobot", typeof(MA_SpellOwner), typeof(NetworkTransformReceiver), typeof(Animation), typeof(SimpleMove06_Anims));
		s.botParticles = Prefab("BotParticles", "Untagged");
		s.spell03X_Offset = 5;
		return s;
	}

	/// <summary>
	/// Only emitters 01 and 103 are set here; StoppingAnItemLeavesTheOwnersOtherItems adds
	/// emitter10 itself.
	/// </summary>
	DB_MA_FugaceItems_02 Items()
	{
		DB_MA_FugaceItems_02 items = player.AddComponent<DB_MA_FugaceItems_02>();
		items.emitter01 = Prefab("01", "Spell", typeof(MA_SpellOwner));
		items.emitter103 = Prefab("103", "Spell", typeof(MA_SpellOwner));
		return items;
	}

	/// <summary>
	/// The elements are named Element1 to Elementcount. Keypad key [n] reaches elements[n - 1]: in
	/// W17, [4] sends "04" and hides elements[3].
	/// </summary>
	GameObject[] Removables(int count = 10)
	{
		DB_Removables r = Make("Removables").AddComponent<DB_Removables>();
		r.removables = Enumerable.Range(1, count).Select(i => Make("Element" + i)).ToArray();
		Host.Run(1.1f); // the level code is read after 1 s
		return r.removables;
	}

	// Frames until the game's client has dispatched every answer sent before.
	void Delivered()
	{
		bool done = false;
		// Using |= keeps done true once Mark has been seen, even if other responses follow in the
		// same frame.
		Action<object, string> mark = (data, type) => done |= (string)data == "Mark";
		// onExtensionResponse is a static event, so the handler is removed after the wait;
		// otherwise it would outlive this test.
		SFSEvent.onExtensionResponse += mark;
		server.Send("Mark");
		Pump(() => done);
		SFSEvent.onExtensionResponse -= mark;
	}

	// The item codes that the item keys sent, in order.
	string[] ItemCodesSent()
	{
		// Only AdIt and DlIt requests count, so gtIt and ClDB are left out. The first parameter is
		// the item code, and the order is the order of arrival.
		return server.Requests.Where(q => q.Ext == "IIQ" && (q.Cmd == "AdIt" || q.Cmd == "DlIt")).Select(q => q.Params[0]).ToArray();
	}

	static void PressWith(string modifiers, string key)
	{
		// Modifiers are joined with '+': for example, "right shift+left alt" holds both keys
		// during the press and then releases both.
		foreach (string m in modifiers.Split('+')) Host.KeyDown(m);
		Press(key);
		foreach (string m in modifiers.Split('+')) Host.KeyUp(m);
	}

	[Fact]
	public void W14_AuraAndRayOnMeAndOthers_PIJ()
	{
		World("111111");
		DB_PersonalSpells_02 spells = player.AddComponent<DB_PersonalSpells_02>();
		spells.spell01 = Prefab("141", "AvSpell", typeof(MA_SpellOwner));
		spells.spell02 = Prefab("150", "AvSpell", typeof(MA_SpellOwner));
		Host.Step();

		// The aura request's second parameter is empty, while the ray's below carries bobId.
		Click("Aura");
		Seen("PIJ", "AdTSp", "141", "");
		server.Send("Sp%1%141%" + myId + "%alice%z");
		server.Send("SpLi%1%141%" + bobId + "%bob%z"); // bob's aura, listed
		Pump(() => player.transform.Find("141(Clone)") && remote.transform.Find("141(Clone)"));
		// The listed aura is attached to remote and is owned by bob's id, not by the local user's.
		Assert.Equal(bobId, Owner(remote.transform.Find("141(Clone)").gameObject));

		Click("Ray\nOff"); // armed
		Host.Click(remote); // fired at bob
		Seen("PIJ", "AdTSp", "150", bobId.ToString());
		server.Send("Sp%1%150%" + myId + "%alice%" + bobId);
		Pump(() => player.transform.Find("150(Clone)") && spells.spellToOther);
		// One more frame after spellToOther is set lets the ray face its target. From the origin
		// to remote at x = 10, this gives a length of 10 along z and a forward of Vector3.right.
		Host.Step();
		Transform ray = player.transform.Find("150(Clone)");
		Assert.Equal(10f, ray.localScale.z, 3); // stretched to bob
		Assert.Equal(Vector3.right, ray.forward);

		server.Send("DSp%1%150%" + myId + "%alice");
		Pump(() => !player.transform.Find("150(Clone)"));
		// Removing the ray leaves the aura on the player.
		Assert.True(player.transform.Find("141(Clone)"));
	}

	[Fact]
	public void ScriptsOfADestroyedPlayerNoLongerAnswer()
	{
		World("111111");
		player.AddComponent<DB_PersonalSpells_02>().spell01 = Prefab("141", "AvSpell", typeof(MA_SpellOwner));
		Spells03();
		Items();
		Host.Step();
		UnityEngine.Object.Destroy(player); // a scene change
		Host.Step();

		server.Send("Sp%1%141%" + bobId + "%bob%0%z%111111");
		server.Send("It%1%Create%01%0%0%0%0%0%0%1%" + bobId + "%bob");
		// Delivered makes sure both answers have been dispatched. Without it, the Null checks
		// could pass only because nothing had been handled yet.
		Delivered();
		Assert.Null(remote.transform.Find("141(Clone)"));
		Assert.Null(Find("01(Clone)"));
	}

	[Fact]
	public void W15_ShuttleAfterItsParticlesAndOthersRobot_PIQ()
	{
		World("111111");
		Spells03();
		Host.Step();

		Click("Shuttle\nOn");
		Seen("PIQ", "AdTSp", "151", "");
		server.Send("Sp%1%151%" + myId + "%alice%0%z%111111");
		// The shuttle's particles come first, and the shuttle itself is not there yet.
		Pump(() => Find("ShuttleParticles(Clone)"));
		Assert.Null(Find("151_1(Clone)"));
		Assert.Equal(new[] { "", "151", "0", "0", "5", "0", "0", "0", "1", "2" }, Seen("PIQ", "SpSt", "", "151").Params);
		// Two seconds later the shuttle is at the spell03X_Offset distance along z and belongs to
		// the local user.
		Host.Run(2);
		GameObject shuttle = Find("151_1(Clone)");
		Assert.Equal(new Vector3(0, 0, 5), shuttle.transform.position);
		Assert.Equal(myId, Owner(shuttle));

		// bob's robot as he left it: its last pose and clip
		server.Send("SpLi%1%152%" + bobId + "%bob%z%2%111111%fly%10%0%3%0%0%0%1");
		Pump(() => Find("152_1(Clone)"));
		GameObject robot = Find("152_1(Clone)");
		// The robot takes the position 10, 0, 3 and the clip "fly" carried in the listing message.
		Assert.Equal(new Vector3(10, 0, 3), robot.transform.position);
		Assert.Equal("fly", robot.GetComponent<Animation>().Playing);
		Assert.Equal(bobId, Owner(robot));

		server.Send("DSp%1%152%" + bobId + "%bob");
		Pump(() => !Find("152_1(Clone)"));
		// Removing bob's robot leaves its particles and the local user's own shuttle.
		Assert.True(Find("BotParticles(Clone)"));
		Assert.True(Find("151_1(Clone)"));
	}

	[Fact]
	public void W16_ItemKeyAndAnswers_IIQ()
	{
		World("111111");
		Items();
		// The player's position 1, 2, 3 is expected in the AdIt parameters. The answer below then
		// places the item at 4, 5, 6, the position the answer gives.
		player.transform.position = new Vector3(1, 2, 3);
		Host.Step();
		// The items script sends gtIt when it starts, before any key is pressed.
		Seen("IIQ", "gtIt");

		Press("c");
		Seen("IIQ", "AdIt", "01", "true", "1", "2", "3", "0", "0", "0", "1");
		server.Send("It%1%Create%01%4%5%6%0%0%0%1%" + myId + "%alice");
		Pump(() => Find("01(Clone)"));
		Assert.Equal(new Vector3(4, 5, 6), Find("01(Clone)").transform.position);
		Assert.Equal(myId, Owner(Find("01(Clone)")));

		// The second press on the same key sends DlIt, because the item now exists.
		Press("c");
		Seen("IIQ", "DlIt", "01");
		server.Send("DIt%1%Delete%01%" + myId + "%alice");
		Pump(() => !Find("01(Clone)"));

		// A listing from the server creates bob's item, which is credited to bob's id.
		server.Send("ItLi%1%01%7%8%9%0%0%0%1%" + bobId + "%bob");
		Pump(() => Find("01(Clone)"));
		Assert.Equal(bobId, Owner(Find("01(Clone)")));

		Press("m");
		Seen("IIQ", "ClDB", "false");
	}

	[Fact]
	public void EachItemKeyReachesOnlyItsOwnItem()
	{
		World("111111");
		Items();
		Host.Step();

		// There are seven presses but five codes are expected: left alt with b and left alt with v
		// send no item request at level "111111". Waiting for the ClDB sent last lets the earlier
		// requests arrive before the list is read.
		Press("c");
		PressWith("left alt", "b"); // no region in this level code
		PressWith("left alt", "9");
		PressWith("right alt", "9");
		PressWith("left alt", "2");
		PressWith("right shift+left alt", "2");
		PressWith("left alt", "v");
		Press("m");
		Seen("IIQ", "ClDB");
		Assert.Equal(new[] { "01", "39", "49", "32", "82" }, ItemCodesSent());
	}

	[Fact]
	public void StoppingAnItemLeavesTheOwnersOtherItems()
	{
		World("111111");
		Items().emitter10 = Prefab("10", "Spell", typeof(MA_SpellOwner));
		Host.Step();
		// Items 10 and 103 belong to the same owner, so the delete below must remove only the item
		// it names.
		server.Send("It%1%Create%10%0%0%0%0%0%0%1%" + myId + "%alice");
		server.Send("It%1%Create%103%1%0%0%0%0%0%1%" + myId + "%alice");
		Pump(() => Find("10(Clone)") && Find("103(Clone)"));

		server.Send("DIt%1%Delete%10%" + myId + "%alice");
		Pump(() => !Find("10(Clone)"));
		Assert.True(Find("103(Clone)"));
	}

	[Fact]
	public void W17_KeypadHidesAndShowsElements_RIQ()
	{
		World("111111");
		GameObject[] elements = Removables();

		// Key [4] sends "04" with "0" to hide; pressing it again sends Ins with "1". The element
		// changes only once the server's answer is dispatched.
		Press("[4]");
		Seen("RIQ", "Sup", "04", "0");
		server.Send("Supp%1%04%0%alice");
		Pump(() => !elements[3].activeSelf);

		Press("[4]");
		Seen("RIQ", "Ins", "04", "1");
		server.Send("ReIn%1%04%1%alice");
		Pump(() => elements[3].activeSelf);

		// Listings from another user hide elements[1] and elements[8]. Key [0] then sends Ins
		// "00", and the answer All1 shows every element again.
		server.Send("ElLi%1%02%0%bob");
		server.Send("ElLi%1%09%0%bob");
		Pump(() => !elements[1].activeSelf && !elements[8].activeSelf);
		Press("[0]");
		Seen("RIQ", "Ins", "00", "1");
		server.Send("All1%1");
		Pump(() => elements.All(e => e.activeSelf));
	}

	[Fact]
	public void KeypadNineWithNineElements()
	{
		World("111111");
		Removables(9);

		// With exactly nine elements, the last one is still reached by [9].
		Press("[9]");
		Seen("RIQ", "Sup", "09", "0");
	}

	[Theory]
	[InlineData("111111", true, true, false, true)]  // GM: ray and robot, items, removables
	[InlineData("01Reg03", false, false, true, false)] // RC: his region's items only
	[InlineData("123456", false, false, false, false)] // Lambda
	[InlineData("", false, false, false, false)] // none
	public void RightsByLevelCode(string levelCode, bool rayAndRobot, bool item, bool regionItem, bool removable)
	{
		World(levelCode);
		Spells03();
		Items();
		Removables();

		// Only the "111111" row expects both the ray and robot buttons.
		Assert.Equal(rayAndRobot, Host.Gui.Any(e => e.text == "Ray\nOn") && Host.Gui.Any(e => e.text == "Robot\nOff"));
		// Key c is the 01 item, left alt with b is the region item 103, and [1] is the removable
		// 01. Each inline row says which of these the level code allows.
		Press("c");
		Host.KeyDown("left alt");
		Press("b");
		Host.KeyUp("left alt");
		Press("[1]");
		// The aura and shuttle requests are expected at every level, including the empty level
		// code.
		Click("Aura\nOn"); // every level: aura and shuttle
		Seen("PIQ", "AdTSp", "141");
		Click("Shuttle\nOn");
		Seen("PIQ", "AdTSp", "151");
		Assert.Equal(item, Sent("IIQ", "AdIt", "01"));
		Assert.Equal(regionItem, Sent("IIQ", "AdIt", "103"));
		Assert.Equal(removable, Sent("RIQ", "Sup", "01"));
	}

	[Fact]
	public void SecondPressRemovesWhatTheFirstCreated()
	{
		// At level "123456", each second press sends DlSp with no server answer in between, for
		// both script versions.
		World("123456");
		DB_PersonalSpells_02 spells02 = player.AddComponent<DB_PersonalSpells_02>();
		spells02.spell01 = Prefab("141", "AvSpell", typeof(MA_SpellOwner));
		Spells03();
		Host.Step();

		Click("Aura");
		Seen("PIJ", "AdTSp", "141");
		Click("Aura");
		Seen("PIJ", "DlSp", "141");
		Click("Aura\nOn");
		Seen("PIQ", "AdTSp", "141");
		Click("Aura\nOff");
		Seen("PIQ", "DlSp", "141");
		Click("Shuttle\nOn");
		Click("Shuttle\nOff");
		Seen("PIQ", "DlSp", "151");
	}

	[Fact]
	public void OutAndClnRemoveOnlyThatOwnersItems()
	{
		World("111111");
		Items();
		Host.Step();
		server.Send("It%1%Create%01%0%0%0%0%0%0%1%" + myId + "%alice");
		server.Send("It%1%Create%01%1%0%0%0%0%0%1%" + bobId + "%bob");
		// Both items have code 01 but different owners, so they can be told apart only by owner.
		Pump(() => GameObject.FindGameObjectsWithTag("Spell").Length == 2);

		server.Send("Out%1%" + bobId + "%bob");
		Pump(() => GameObject.FindGameObjectsWithTag("Spell").Length == 1);
		// Out removes bob's items only, and Cln then removes the local user's.
		Assert.Equal(myId, Owner(Find("01(Clone)")));
		server.Send("Cln%1%" + myId + "%alice");
		Pump(() => !Find("01(Clone)"));
	}

	[Fact]
	public void DSpFreesThePlayerSeatedInTheShuttle()
	{
		World("111111");
		Spells03();
		Host.Step();
		server.Send("Sp%1%151%" + myId + "%alice%0%z%111111");
		Pump(() => Find("151_1(Clone)"));
		DB_SeatOnMyOwnShuttle seat = Find("151_1(Clone)").GetComponentInChildren<DB_SeatOnMyOwnShuttle>();
		Host.Step();
		Host.Click(seat.gameObject);
		// Clicking the seat marks it busy and makes the player the shuttle's parent.
		Assert.True(seat.seatBusy);
		Assert.Equal(player.transform, Find("151_1(Clone)").transform.parent);

		server.Send("DSp%1%151%" + myId + "%alice");
		Pump(() => !Find("151_1(Clone)"));
		// Removing the seated shuttle frees the seat, sets the controller center to 0, 0.75, 0,
		// and sends onSt with "2" and "151".
		Assert.False(seat.seatBusy);
		Assert.Equal(new Vector3(0, 0.75f, 0), player.GetComponent<CharacterController>().center);
		Seen("PIQ", "onSt", "2", "151");
	}

	[Fact]
	public void LeavingUsersSpellsAreRemoved()
	{
		World("111111");
		Spells03();
		Host.Step();
		server.Send("Sp%1%141%" + myId + "%alice%0%z%111111");
		server.Send("Sp%1%141%" + bobId + "%bob%0%z%111111");
		server.Send("Sp%1%151%" + bobId + "%bob%0%z%111111");
		Pump(() => remote.transform.Find("141(Clone)") && Find("151_1(Clone)"));

		// When bob logs out, his aura and shuttle go, and the local user's aura stays.
		bob.Logout();
		Pump(() => !remote.transform.Find("141(Clone)") && !Find("151_1(Clone)"));
		Assert.True(player.transform.Find("141(Clone)"));
	}
}
