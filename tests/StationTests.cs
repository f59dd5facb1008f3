// Jobs S1–S7 and S9 (003_Telep, the station): portals, launchers, text zones, teleports, hostesses and guides,
// doors, hover highlight and slides, run through the game's own scripts on the Unity stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Scene objects are built by hand and given the game's scripts, which are found by name
	/// through reflection. Host then steps frames and moves the player in and out of trigger zones.
	/// </summary>
	public class StationTests : GameTest
	{
		/// <summary>
		/// Tests filter these types by name prefix and assert their counts (52 portals, 7
		/// launchers, 16 hostesses), so adding or removing such a type changes those tests.
		/// </summary>
		static readonly Type[] Scripts = typeof(TriggerText).Assembly.GetTypes();

		/// <summary>
		/// Static fields outlive a test, so every public static bool on the TriggerText and GUIText
		/// types is set again here: Dispo to true and every other one to false.
		/// </summary>
		public StationTests()
		{
			// the zones' statics start as in a new scene: every text free (Dispo), nothing entered or done
			foreach (Type t in Scripts.Where(t => t.Name.StartsWith("TriggerText") || t.Name.StartsWith("GUIText")))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(bool)))
					f.SetValue(null, f.Name == "Dispo");
		}

		/// <summary>
		/// Reflection reaches a public field on any script type by name. A misspelled field makes
		/// GetField return null, so SetValue throws.
		/// </summary>
		static void Set(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }

		// steps frames until the condition holds, within the simulated time
		static void Frames(Func<bool> condition, float seconds)
		{
			// Time is counted at 0.02 s per step, so 0.2 s allows ten steps and 3 s allows 150.
			// The condition is checked before each step, so if it already holds, no frame is
			// stepped.
			for (float t = 0; !condition(); t += 0.02f)
			{
				Assert.True(t < seconds, "condition not met in " + seconds + " s");
				Host.Step();
			}
		}

		static GameObject Zone(string name, Type script, Vector3 at)
		{
			GameObject zone = Make(name, script, typeof(BoxCollider));
			// A trigger collider lets the zone script sense the player's box overlapping it; tests
			// enter and leave zones by moving the player between steps.
			zone.GetComponent<BoxCollider>().isTrigger = true;
			zone.transform.position = at;
			return zone;
		}

		static GameObject Player(Vector3 at)
		{
			GameObject player = Make("Player", typeof(BoxCollider));
			player.tag = "Player";
			player.transform.position = at;
			return player;
		}

		static GameObject MainCamera()
		{
			GameObject cam = Make("Main Camera", typeof(Camera), typeof(Animation));
			cam.tag = "MainCamera";
			// Tests check that a clip named "teleport" is playing on this animation.
			cam.GetComponent<Animation>().clip = new AnimationClip { name = "teleport" };
			return cam;
		}

		static GUITexture Text(string name, Type script)
		{
			GUITexture tex = Make(name, typeof(GUITexture), script).GetComponent<GUITexture>();
			// Texts start disabled with alpha 0, so a fade-in is detected as enabled with alpha
			// above 0.5.
			tex.color = new Color(0.5f, 0.5f, 0.5f, 0);
			tex.enabled = false;
			return tex;
		}

		[Fact]
		public void S1_EachPortalOpensItsOwnPage()
		{
			// Only Portal types with an OnMouseDown method are clicked. Counting distinct URLs
			// against the 52 portals checks that no two portals share a page.
			Type[] portals = Scripts.Where(t => t.Name.StartsWith("Portal") && t.GetMethod("OnMouseDown") != null).ToArray();
			Assert.Equal(52, portals.Length);
			foreach (Type portal in portals) Host.Click(Make(portal.Name, portal, typeof(BoxCollider)));
			Assert.Equal(52, Application.OpenedURLs.Distinct().Count());
			Assert.All(Application.OpenedURLs, url => Assert.StartsWith("http://www.portals.example/portails/", url));
		}

		[Fact]
		public void S2_EachLauncherOpensItsProgram()
		{
			Type[] launchers = Scripts.Where(t => t.Name.StartsWith("Launch")).ToArray();
			Assert.Equal(7, launchers.Length);
			foreach (Type launcher in launchers)
			{
				Host.Click(Make(launcher.Name, launcher, typeof(BoxCollider)));
				// The expected path is the type name without its first six characters: for
				// example, a type named LaunchX is expected to open the path ending in "/X".
				Assert.Equal("file://C:\\CENTRALECONTROLE/" + launcher.Name.Substring(6), Application.OpenedURLs.Last());
			}
		}

		[Fact]
		public void S3_EnteringEachZoneFadesItsEnterTextInThenOut()
		{
			foreach (string n in new[] { "", "1", "601", "602", "603", "604" })
			{
				// Reset clears the previous zone's objects, so each suffix is tested on its own.
				Host.Reset();
				Zone("TriggerText" + n, Scripts.Single(t => t.Name == "TriggerText" + n), Vector3.zero);
				GUITexture text = Text("GUITextEnter" + n, Scripts.Single(t => t.Name == "GUITextEnter" + n));
				// The player starts outside the zone at x = 10 for one frame and is then moved in,
				// so the zone sees an entry.
				GameObject player = Player(new Vector3(10, 0, 0));
				Host.Step();
				player.transform.position = Vector3.zero;
				Frames(() => text.enabled && text.color.a > 0.5f, 3);
				// Three seconds after the fade-in the text is still shown. Within five more
				// seconds it is hidden again with alpha back at 0.
				Host.Run(3);
				Assert.True(text.enabled, "the text stays for its TimeLine: zone " + n);
				Frames(() => !text.enabled, 5);
				Assert.Equal(0f, text.color.a);
			}
		}

		[Fact]
		public void S3_LeavingTheZoneFadesTheExitTextAndOnePassageSwitchesTheZoneOff()
		{
			GameObject zone = Zone("TriggerText", typeof(TriggerText), Vector3.zero);
			TriggerText trigger = zone.GetComponent<TriggerText>();
			trigger.DesactiverApresUnPassage = true;
			trigger.EnterTexture = Text("GUITextEnter", typeof(GUITextEnter));
			trigger.ExitTexture = Text("GUITextExit", typeof(GUITextExit));
			GameObject player = Player(new Vector3(10, 0, 0));
			Host.Step();
			player.transform.position = Vector3.zero;
			Host.Step();
			player.transform.position = new Vector3(-10, 0, 0);
			Frames(() => trigger.ExitTexture.enabled && trigger.ExitTexture.color.a > 0.5f, 3);
			// After one passage, the zone hides both texts and disables itself, so entering again
			// one second later shows nothing.
			Frames(() => !trigger.ExitTexture.enabled && !trigger.EnterTexture.enabled, 8);
			Host.Step();
			Assert.False(trigger.enabled);
			player.transform.position = Vector3.zero;
			Host.Run(1);
			Assert.False(trigger.EnterTexture.enabled);

			// zone 604, after a passage through it, switches off its own scripts
			GameObject zone604 = Zone("TriggerText604", typeof(TriggerText604), new Vector3(0, 0, 50));
			TriggerText604 trigger604 = zone604.GetComponent<TriggerText604>();
			trigger604.DesactiverApresUnPassage = true;
			trigger604.GUITex1 = Text("GUITextEnter604", typeof(GUITextEnter604));
			trigger604.GUITex2 = Text("GUITextExit604", typeof(GUITextExit));
			player.transform.position = new Vector3(0, 0, 50);
			Host.Step();
			player.transform.position = new Vector3(10, 0, 50);
			Frames(() => !trigger604.enabled, 8);
			Assert.False(trigger604.GUITex1.GetComponent<GUITextEnter604>().enabled);
		}

		[Fact]
		public void S3_LeavingEachZoneFadesItsOwnExitText()
		{
			foreach (string n in new[] { "", "1", "601", "602", "603", "604" })
			{
				Host.Reset();
				// This exit text is given to no zone, so it must stay hidden while the zone's own
				// exit text fades.
				GUITexture other = Text("GUITextExit of another zone", typeof(GUITextExit));
				Type type = Scripts.Single(t => t.Name == "TriggerText" + n);
				GUITexture exit = Text("GUITextExit" + n, typeof(GUITextExit));
				// Zone 604 names its exit field GUITex2; the other zones name it ExitTexture.
				Set(Zone("TriggerText" + n, type, Vector3.zero).GetComponent(type), n == "604" ? "GUITex2" : "ExitTexture", exit);
				GameObject player = Player(new Vector3(10, 0, 0));
				Host.Step();
				player.transform.position = Vector3.zero;
				Host.Step();
				player.transform.position = new Vector3(-10, 0, 0);
				Frames(() => exit.enabled && exit.color.a > 0.5f, 3);
				Assert.False(other.enabled, "zone " + n);
				Frames(() => !exit.enabled, 8);
			}
		}

		[Fact]
		public void S4_TheLocalPadTeleportsThePlayerOneSecondAfterTheCameraAnimation()
		{
			GameObject cam = MainCamera();
			GameObject player = Player(new Vector3(10, 0, 0));
			Transform destination = new GameObject("destination").transform;
			destination.position = new Vector3(0, 5, 100);
			Set(Zone("TeleportLocal1", typeof(TeleportLocal1), Vector3.zero).GetComponent<TeleportLocal1>(), "destination", destination);
			Host.Step();
			player.transform.position = Vector3.zero;
			Host.Step();
			Assert.True(cam.GetComponent<Animation>().IsPlaying("teleport"));
			// The player has not moved at 0.9 s and must reach the destination within the next 0.2
			// s, so the teleport happens about one second after the camera animation starts.
			Host.Run(0.9f);
			Assert.Equal(Vector3.zero, player.transform.position);
			Frames(() => player.transform.position == destination.position, 0.2f);
		}

		[Fact]
		public void S4_F10AndF11TeleportThePlayerThenWaitFourSeconds()
		{
			GameObject player = Player(Vector3.zero);
			GameObject cam = MainCamera();
			foreach (var pad in new[] { new { script = typeof(TeleportSOS), key = "f10" }, new { script = typeof(TeleportNavette), key = "f11" } })
			{
				MonoBehaviour tp = (MonoBehaviour)Make(pad.script.Name, pad.script).GetComponent(pad.script);
				Set(tp, "joueur", player.transform);
				Set(tp, "destination", new GameObject("destination").transform);
				player.transform.position = Vector3.one;
				// Stopping the animation first makes IsPlaying below show this key's teleport and
				// not the previous pad's.
				cam.GetComponent<Animation>().Stop();
				Host.KeyDown(pad.key);
				Host.Step();
				Assert.True(cam.GetComponent<Animation>().IsPlaying("teleport"), pad.key);
				Host.Run(0.9f);
				Assert.Equal(Vector3.one, player.transform.position);
				Frames(() => player.transform.position == Vector3.zero, 0.2f);
				// With the key still held, a player moved back is left alone for 3.8 s and
				// teleported again within 1.3 s after that.
				player.transform.position = Vector3.one;
				Host.Run(3.8f);
				Assert.Equal(Vector3.one, player.transform.position);
				Frames(() => player.transform.position == Vector3.zero, 1.3f);
				Host.KeyUp(pad.key);
			}
		}

		[Fact]
		public void S5_EachHostessGreetsExplainsTeleportsAndSaysGoodbye()
		{
			// Hostesses are found by their bonjourVoyageur field. Three of the 16 show no teleport
			// button and are counted as info guides.
			Type[] hostesses = Scripts.Where(t => t.GetField("bonjourVoyageur") != null).ToArray();
			Assert.Equal(16, hostesses.Length);
			int infoGuides = 0;
			foreach (Type type in hostesses)
			{
				Host.Reset();
				GameObject cam = MainCamera();
				GameObject joueur = Player(Vector3.zero);
				GameObject interro = new GameObject("interro");
				MonoBehaviour hostess = (MonoBehaviour)Make(type.Name, type, typeof(AudioSource), typeof(BoxCollider)).GetComponent(type);
				foreach (string f in new[] { "bonjourVoyageur", "cEstTresSimple" }) Set(hostess, f, new AudioClip { name = f });
				foreach (int i in new[] { 1, 2, 3, 4 }) Set(hostess, "image" + i, new Texture2D { name = "slide" + i });
				Set(hostess, "joueur", joueur.transform);
				Set(hostess, "destination1", new GameObject("destination1").transform);
				((Transform)type.GetField("destination1").GetValue(hostess)).position = new Vector3(7, 0, 7);
				Set(hostess, "interro", interro);
				List<AudioClip> played = hostess.GetComponent<AudioSource>().Played;
				Host.Step();

				Host.Click(hostess.gameObject);
				Host.Step();
				Assert.Equal("bonjourVoyageur", played.Last().name);
				Assert.Contains(Host.Gui, e => e.kind == "Box" && e.text == "Hotesse d'accueil");
				Assert.Contains(Host.Gui, e => e.kind == "Label" && e.text.Length > 40);
				// The interro object stays hidden while a dialog is open and is shown again once
				// the dialog closes.
				Assert.False(interro.activeSelf);
				if (!Host.Gui.Any(e => e.text == "Je voudrais me teleporter"))
				{
					// an info guide: its text, then goodbye
					Host.ClickButton("Au revoir");
					Host.Step(); Host.Step();
					Assert.Empty(Host.Gui);
					Assert.True(interro.activeSelf);
					infoGuides++;
					continue;
				}

				Host.ClickButton("Comment deplacer mon avatar ?");
				Host.Step();
				Assert.Equal("cEstTresSimple", played.Last().name);
				foreach (string slide in new[] { "slide1", "slide2", "slide3", "slide4" })
				{
					Assert.Equal(slide, Host.Gui.Last(e => e.kind == "Box").text);
					Host.ClickButton(slide == "slide4" ? "Merci !" : "Suivant >>");
					Host.Step();
				}
				Host.Step();
				Assert.Empty(Host.Gui);
				Assert.True(interro.activeSelf);

				Host.Click(hostess.gameObject);
				Host.Step();
				Host.ClickButton("Je voudrais me teleporter");
				Host.Step();
				Assert.Contains(Host.Gui, e => e.text == "Tres bien, ou voulez-vous que je vous teleporte ?");
				// Of the buttons offered, the destination is the one at rect.y 70.
				Host.ClickButton(Host.Gui.Single(e => e.kind == "Button" && e.rect.y == 70).text);
				Host.Step();
				Assert.True(cam.GetComponent<Animation>().IsPlaying("teleport"), type.Name);
				Assert.Equal(Vector3.zero, joueur.transform.position);
				// The player must reach destination1 at 7, 0, 7 within 1.1 s of the camera
				// animation starting.
				Frames(() => joueur.transform.position == new Vector3(7, 0, 7), 1.1f);

				Host.Click(hostess.gameObject);
				Host.Step();
				Host.ClickButton("Au revoir");
				Host.Step(); Host.Step();
				Assert.Empty(Host.Gui);
				Assert.True(interro.activeSelf);
			}
			Assert.Equal(3, infoGuides);
		}

		[Fact]
		public void S6_EachDoorZoneOpensAndClosesItsDoor()
		{
			foreach (Type type in Scripts.Where(t => t.Name.StartsWith("Ouverture_Porte")))
			{
				Host.Reset();
				GameObject door = Make("porte", typeof(Animation), typeof(AudioSource));
				Set(Zone(type.Name, type, Vector3.zero).GetComponent(type), "porte", door);
				GameObject player = Player(new Vector3(10, 0, 0));
				Host.Step();
				player.transform.position = Vector3.zero;
				Host.Step();
				// The suffix after Ouverture_Porte names both clips: ouverture plus the suffix on
				// entry and fermeture plus the suffix on exit. Each one plays one sound.
				string suffix = type.Name.Substring("Ouverture_Porte".Length);
				Assert.True(door.GetComponent<Animation>().IsPlaying("ouverture" + suffix), type.Name);
				Assert.Single(door.GetComponent<AudioSource>().Played);
				player.transform.position = new Vector3(10, 0, 0);
				Host.Step();
				Assert.True(door.GetComponent<Animation>().IsPlaying("fermeture" + suffix), type.Name);
				Assert.Equal(2, door.GetComponent<AudioSource>().Played.Count);
			}
		}

		[Fact]
		public void S7_HoverHighlightsTheHostessAndShowsTheMouse()
		{
			GameObject hostess = Make("hostess", typeof(HoverHighlight), typeof(Renderer), typeof(AudioSource), typeof(BoxCollider));
			hostess.GetComponent<Renderer>().material.color = Color.red;
			HoverHighlight hover = hostess.GetComponent<HoverHighlight>();
			hover.interro = Make("interro", typeof(Animation));
			hover.interro.GetComponent<Animation>().clip = new AnimationClip { name = "interro" };
			hover.mouse = new GameObject("mouse");
			hover.mouse.SetActive(false);
			hover.clickme = new AudioClip { name = "clickme" };
			Host.Step();

			Host.Hover(hostess);
			// While hovered, the renderer turns from red to white and the clickme clip plays once.
			// Leaving turns it red again, hides the mouse, and stops the interro animation within
			// 0.1 s.
			Assert.Equal(Color.white, hostess.GetComponent<Renderer>().material.color);
			Assert.True(hover.interro.GetComponent<Animation>().IsPlaying("interro"));
			Assert.Equal(hover.clickme, hostess.GetComponent<AudioSource>().Played.Single());
			Assert.True(hover.mouse.activeSelf);

			Host.Hover(null);
			Assert.Equal(Color.red, hostess.GetComponent<Renderer>().material.color);
			Assert.False(hover.mouse.activeSelf);
			Host.Run(0.1f);
			Assert.False(hover.interro.GetComponent<Animation>().isPlaying);
		}

		[Fact]
		public void S9_ASlideButtonShowsTheNextSlideAndHidesItself()
		{
			GameObject slide2 = new GameObject("diapo2");
			slide2.SetActive(false);
			GameObject slide1 = Make("diapo1", typeof(SlideAdvanceButton), typeof(BoxCollider));
			slide1.GetComponent<SlideAdvanceButton>().diapoNext = slide2;
			Host.Step();
			// A click shows diapoNext and deactivates the button's own object.
			Host.Click(slide1);
			Assert.True(slide2.activeSelf);
			Assert.False(slide1.activeSelf);
		}
	}
}
