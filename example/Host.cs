// The host's part, which Unity plays in the shipped game: builds each scene from the game's classes on
// the engine stand-in, wires their public fields as the scenes would, runs frames and takes typed
// input. No images: objects print as their names.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>The camera that the scene's clicking script casts its rays from.</summary>
	static Camera clickCamera;

	static Host()
	{
		// Engine.Load calls this delegate for every scene, so it must be set before the first
		// load; the static constructor sets it on the first use of Host, whether through Main or a
		// test's Run.
		Engine.buildScene = Build;
	}

	public static void Main()
	{
		// Saved values are read from this file when it exists and written back to it by Save once
		// the loop ends.
		PlayerPrefs.Load("PlayerPrefs.txt");
		// On Android the menu's back key opens its exit dialog, as the scene tests expect, so the
		// host plays as that platform.
		Application.platform = RuntimePlatform.Android;
		// The first pass builds the main menu before any input is read; the loop ends on
		// Application.Quit, at the end of input or on a typed quit, which never reaches Run.
		string line = "load 0";
		do
			Run(line);
		while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit");
		PlayerPrefs.Save();
	}

	/// <summary>One typed command, then its frames, so that the screen shows what it did.</summary>
	public static void Run(string line)
	{
		// Words are split on single spaces, so a command needs exactly one space between its
		// words.
		string[] words = line.Trim().Split(' ');
		// GameObject.Find sees only active objects, so a hidden object can be neither clicked nor
		// moved.
		GameObject named = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// Two frames by default: the first takes the input and ends with any load that it
		// requested, and the second runs Awake and Start in that new scene before Print.
		int frames = 2;
		if (words[0] == "click" && named && clickCamera) {
			Transform eye = clickCamera.transform;
			// The offset is projected on the camera's right and up axes, and the stub's
			// ScreenPointToRay maps that back to a ray along the camera's forward, through the
			// object's centre. For example, with hcamera unturned at (100, 0, -10) and the
			// joystick at (100, -3, 0), d is (0, -3, 10), the mouse is at (0, -3) and the ray
			// starts at (100, -3, -10).
			Vector3 d = named.transform.position - eye.position;
			Input.mousePosition = new Vector3(Dot(d, eye.TransformDirection(Vector3.right)), Dot(d, eye.TransformDirection(Vector3.up)), 0);
			// Input.Clear drops the click at the end of the first frame, so the scripts see it
			// only once.
			Input.mouseButtonDown = true;
		}
		else if (words[0] == "key" && words.Length > 1)
			Input.key = words[1];
		else if (words[0] == "wait" && words.Length > 1)
			frames = (int)Math.Round(Number(words[1]) * 60);
		else if (words[0] == "load" && words.Length > 1)
			Engine.Load(int.Parse(words[1]));
		else if (words[0] == "move" && named && words.Length > 4)
			named.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
		else {
			// Ends here with no frames and no print: an unknown command, a missing or inactive
			// object, or a click when there is no camera.
			Console.WriteLine("no such active object or command; commands: click NAME, key NAME, wait SECONDS, load N, move NAME X Y Z, quit");
			return;
		}
		// Frames are counted, not game time: "wait 2.5" runs 150 frames, which advance Time.now by
		// 2.5 s only at timeScale 1, and not at all at timeScale 0.
		for (; frames > 0; frames--)
			Engine.Frame();
		Print();
	}

	/// <summary>The screen as text: each active object with its place, text and tint.</summary>
	static void Print()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale);
		// Build makes no objects for scene 2, so this note is all that shows there.
		if (Application.loadedLevel == 2)
			Console.WriteLine("  the level list: its script is not among these sources; 'load 3' plays a level");
		foreach (GameObject o in Engine.objects) {
			// The children of a hidden dialog are hidden too, through activeInHierarchy.
			if (!o.activeInHierarchy)
				continue;
			TextMesh text = o.GetComponent<TextMesh>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			Console.WriteLine("  " + o.name + " " + o.transform.position + (text ? " \"" + text.text + "\"" : "")
				+ (o.camera ? " facing " + o.transform.TransformDirection(Vector3.forward) : "")
				+ (sprite && sprite.sprite ? " " + sprite.sprite.name : "")
				+ (sprite && !sprite.color.Equals(Color.white) ? " " + sprite.color : ""));
		}
	}

	static void Build(int level)
	{
		// Engine.Load has already cleared the previous scene's objects, so the old click camera
		// must not be kept.
		clickCamera = null;
		if (level == 0) {
			mainmenu menu = MainCamera(0, 0, -10).AddComponent<mainmenu>();
			menu.play = Button("play", 0, 2, null);
			menu.fb = Button("feedback", 0, 0, null);
			menu.moreapps = Button("moreapps", 0, -2, null);
			// The exit dialog starts hidden; yes and no are its children, so they show and hide
			// with it.
			menu.dialogexit = Make("dialogexit", 0, 0, 1, false);
			menu.yes = Button("yes", -2, -4, menu.dialogexit);
			menu.no = Button("no", 2, -4, menu.dialogexit);
			livemenuscript orbit = Make("menucamera", 0, 3, 10, true).AddComponent<livemenuscript>();
			orbit.gameObject.AddComponent<Camera>();
			orbit.target = Make("excavatormodel", 0, 0, 20, true);
			orbit.y = 1;
			orbit.translateX = 0.05f;
		}
		else if (level == 1) {
			excavatorselectionscript choice = MainCamera(0, 0, -10).AddComponent<excavatorselectionscript>();
			choice.yellow = Make("yellow", 0, 0, 5, true);
			choice.red = Make("red", 0, 0, 5, true);
			choice.yelowbusbar = Make("yelowbusbar", 0, -3, 5, true);
			choice.whitebusbar = Make("whitebusbar", 0, -3, 5, true);
			choice.price = Make("price", 0, 3, 0, true).AddComponent<TextMesh>();
			choice.cash = Make("cash", 6, 4, 0, true).AddComponent<TextMesh>();
			// left, right and select are kept in no field; in the scene they are only names and
			// colliders.
			Button("left", -6, 0, null);
			Button("right", 6, 0, null);
			Button("select", 0, -5, null);
			choice.buy = Button("buy", 5, -5, null);
			choice.cashdialog = Make("cashdialog", 0, 0, -1, false);
			choice.Okbutton = Button("okbutton", 0, -1, choice.cashdialog);
		}
		else if (level > 2) {
			// The dump truck waits for the digging, then drives to the finish ahead; a rock lies off the road.
			GameObject truck = Make("dumptruck", 0, 0, 0, true);
			// The finish and the rock have box colliders for Physics.Raycast. The rock spans x 5
			// to 7 and z 11 to 13, beside the truck's line along x = 0 to the finish at z = 30.
			GameObject finish = Make("finish", 0, 0, 30, true);
			finish.tag = "Finish";
			finish.AddComponent<Collider>().size = new Vector3(6, 4, 2);
			Make("rock", 6, 0, 12, true).AddComponent<Collider>().size = new Vector3(2, 2, 2);
			newMovement drive = truck.AddComponent<newMovement>();
			drive.Target = finish.transform;
			// The truck stays still until VehicleController.ChangeCar enables it as the second
			// entry of vehicles.
			drive.enabled = false;
			truck.AddComponent<AudioSource>().clip = new AudioClip { name = "engine" };
			finalpoint checks = truck.AddComponent<finalpoint>();
			checks.levelfailSound = new AudioClip { name = "levelfail" };
			checks.levelCompleteSound = new AudioClip { name = "levelcomplete" };
			checks.p1 = Make("p1", -4, 0, 34, false);
			checks.p2 = Make("p2", 4, 0, 34, false);
			checks.p3 = Make("p3", -4, 0, 26, false);
			checks.p4 = Make("p4", 4, 0, 26, false);
			// The HUD, seen through hcamera and the uiCamera, away from the road.
			checks.gamecontrols = Make("gamecontrols", 100, -6, 0, true);
			checks.success = Make("success", 200, 0, 0, false);
			checks.dialogFail = Make("dialogFail", 200, 0, 0, false);
			Make("uiCamera", 200, 0, -10, true).AddComponent<MissionComplete>().enabled = false;
			GameObject excavator = Make("excavator", -10, 0, 5, true);
			// The stub's Animation knows only the clips that the scene registers, here by name and
			// with a length of 2 s.
			excavator.AddComponent<Animation>()["Take 001"] = new AnimationState { length = 2 };
			excavatormovement dig = excavator.AddComponent<excavatormovement>();
			dig.excavatorbody = Make("excavatorbody", -10, 1, 5, true);
			dig.excavatorinsand = Make("excavatorinsand", -10, 0, 9, false);
			dig.sandindumper = Make("sandindumper", 0, 1, 0, false);
			dig.sandpar = Make("sandpar", -10, 0, 9, true);
			dig.dumperArrow = Make("dumperArrow", 0, 4, 0, false);
			dig.fillAgainTextMesh = Make("fillagain", 100, 3, 0, false);
			dig.fillAgainTextMesh.AddComponent<TextMesh>().text = "fill again";
			dig.joyForward = new Sprite { name = "joyForward" };
			dig.joyReverse = new Sprite { name = "joyReverse" };
			dig.joystick = Button("joystick", 100, -3, null);
			dig.joystick.GetComponent<SpriteRenderer>().sprite = dig.joyForward;
			dig.hcamera = Make("hcamera", 100, 0, -10, true).AddComponent<Camera>();
			GameObject main = MainCamera(-10, 8, -12);
			// The excavator's script comes first, so control passes from the digging to the truck.
			main.AddComponent<VehicleController>().vehicles = new MonoBehaviour[] { dig, drive };
			main.AddComponent<GameDialogs>().dialogFail = checks.dialogFail;
			// In the level, clicks go through hcamera, which faces the HUD at x = 100, instead of
			// through the main camera.
			clickCamera = dig.hcamera;
		}
		// Scenes 0 and 1 click through the camera tagged MainCamera; scene 2 has no camera, so its
		// clicks give the help text.
		if (!clickCamera)
			clickCamera = Camera.main;
	}

	static GameObject MainCamera(float x, float y, float z)
	{
		GameObject o = Make("MainCamera", x, y, z, true);
		o.tag = "MainCamera";
		o.AddComponent<Camera>();
		return o;
	}

	static GameObject Make(string name, float x, float y, float z, bool active)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>A sprite that takes clicks, shown and hidden with its dialog when it has one.</summary>
	static GameObject Button(string name, float x, float y, GameObject dialog)
	{
		GameObject o = Make(name, x, y, 0, true);
		// A 3 by 1 by 1 box: a click hits it within 1.5 units to either side of its centre and 0.5
		// units above or below.
		o.AddComponent<Collider>().size = new Vector3(3, 1, 1);
		o.AddComponent<SpriteRenderer>();
		// Parenting ties only the button's activity to the dialog; its position stays as given.
		if (dialog)
			o.transform.parent = dialog.transform;
		return o;
	}

	static float Number(string word)
	{
		// The invariant culture reads "2.5" the same way on any machine; a word that is not a
		// number throws FormatException.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static float Dot(Vector3 a, Vector3 b)
	{
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}
}
