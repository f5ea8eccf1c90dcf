// The host's scene: builds what the game's scene and panel prefabs would hold, field by field as the
// inspector would set them, then activates it as a scene load does.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds every object of the game's scene in code and sets their fields before any of them wakes.
/// Each top-level root is made inactive, filled, and switched on only at the end of Build, so each
/// component's Awake sees its fields already set. Panel prefabs are collected in panels and stay
/// inactive.
/// </summary>
public static class GardenScene
{
	/// <summary>
	/// Panel prefabs indexed by (int)GameState. Prefab fills one slot per state, and Build hands
	/// the whole array to GameNavigationController.
	/// </summary>
	static GameObject[] panels;

	/// <summary>Builds the scene and wakes it; its Start runs on the first frame.</summary>
	public static void Build()
	{
		GameObject managers = Root("GameManager");
		managers.tag = "GameManager";
		managers.AddComponent<GameManager>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		// The music source is set here, while the object is still inactive, so it is in place
		// before SoundManager wakes.
		sound.inGameLoopAudioSource = managers.AddComponent<AudioSource>();
		// GetFields() with no binding flags lists the public fields. Each one of type AudioClip
		// gets an empty clip named after the field, and fields of other types are left alone.
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip { name = f.Name });
		}
		managers.AddComponent<AdvertisementManager>();

		GameObject shine = Root("ShineParticles");
		shine.AddComponent<EmitShineParticles>();
		GameObject digging = Root("DiggingParticles");
		digging.AddComponent<EmitDiggingParticle>();
		GameObject celebration = Root("CelebrationParticles");
		celebration.AddComponent<EmitCelebrationParticle>();
		GameObject share = Root("NativeShare");
		share.AddComponent<NativeShare>();

		GameObject ui = Root("UI Root");
		GameObject camera = Make("Camera", ui.transform, 0f, 0f);
		// The MainMenu tag is what lets Camera.main find this camera, and Hand.PointAt converts
		// world points through Camera.main.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 1f;
		UIViewport viewport = Make("Viewport Camera", ui.transform, 0f, 0f).AddComponent<UIViewport>();
		// The two viewport corners are (-1, 0.5) and (1, -0.5), relative to the UI root.
		viewport.topLeft = Make("TopLeft", ui.transform, -1f, 0.5f).transform;
		viewport.bottomRight = Make("BottomRight", ui.transform, 1f, -0.5f).transform;
		// Eleven slots, one for each GameState member. The eleven Prefab calls below (direct or
		// inside the screen builders) each fill a different slot, so their order does not matter.
		panels = new GameObject[11];
		MainMenu();
		Prefab(GameNavigationController.GameState.PrivacyPolicy).AddComponent<PrivacyPolicyPanel>();
		RateUs();
		Cleaning();
		Digging(digging);
		Seeding();
		Growing();
		MakeOver();
		Final();
		Prefab(GameNavigationController.GameState.WatchVideoPopup).AddComponent<WatchVideoPopup>();
		Prefab(GameNavigationController.GameState.TryLaterVideoPopup).AddComponent<TryLaterVideoPopup>();
		// The controller is added last and gets the filled array before the UI root wakes. Its
		// Start then pushes MainMenu on the first frame.
		ui.AddComponent<GameNavigationController>().panels = panels;

		// Activation runs Awake on every component under these roots. The prefabs were made by
		// Root but are not in this list, so they stay asleep. Only the copies the controller
		// instantiates ever run.
		foreach (GameObject root in new[] { managers, shine, digging, celebration, share, ui }) root.SetActive(true);
	}

	static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		// Deactivating at creation keeps every component added later from waking until the object
		// is switched on.
		root.SetActive(false);
		return root;
	}

	/// <summary>A panel prefab: kept inactive outside the UI, copied by GameNavigationController.</summary>
	static GameObject Prefab(GameNavigationController.GameState state)
	{
		// The assignment both stores the new root in its state's slot and returns it.
		return panels[(int)state] = Root(state.ToString());
	}

	/// <summary>
	/// The position is local to the parent. Passing active false hides the object until the game
	/// shows it. A child of an inactive parent stays inactive in the hierarchy either way.
	/// </summary>
	public static GameObject Make(string name, Transform parent, float x, float y, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.SetActive(active);
		return go;
	}

	static GameObject Button(string name, Transform parent, float x, float y, bool active = true)
	{
		GameObject button = Make(name, parent, x, y, active);
		// Hand.Press accepts only objects with an enabled BoxCollider. Hand.Touch needs a collider
		// on both sides. So anything the player presses or touches is built through this method.
		button.AddComponent<BoxCollider>();
		return button;
	}

	static UITexture Texture(string name, Transform parent, float x, float y, float alpha = 1f, string tag = null)
	{
		// A tagged texture is built as a Button, which gives it a collider. That makes it a
		// trigger target, and Hand.FindWithTag can reach it. An untagged texture has no collider.
		UITexture texture = (tag == null ? Make(name, parent, x, y) : Button(name, parent, x, y)).AddComponent<UITexture>();
		texture.alpha = alpha;
		if (tag != null) texture.gameObject.tag = tag;
		return texture;
	}

	static T Tween<T>(GameObject go) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		// Tweens start disabled so none plays until the game enables it.
		tween.enabled = false;
		return tween;
	}

	static void MainMenu()
	{
		GameObject panel = Prefab(GameNavigationController.GameState.MainMenu);
		MainMenuPanel menu = panel.AddComponent<MainMenuPanel>();
		menu.musicOn = Button("MusicOn", panel.transform, 1.1f, 0.8f);
		// Both music buttons sit at the same spot; the off button starts hidden.
		menu.musicOff = Button("MusicOff", panel.transform, 1.1f, 0.8f, false);
	}

	static void RateUs()
	{
		GameObject panel = Prefab(GameNavigationController.GameState.RateUsPanel);
		RateScript rate = panel.AddComponent<RateScript>();
		rate.emptyStar = new Texture { name = "emptyStar" };
		rate.fullStar = new Texture { name = "fullStar" };
		rate.starsRoot = Make("Stars", panel.transform, 0f, 0f);
		// The stars are named "1" to "5", and x is 0.25*i - 0.75. For example, i=1 gives -0.5 and
		// i=5 gives 0.5. Every star starts with the empty texture.
		for (int i = 1; i <= 5; i++) Button(i.ToString(), rate.starsRoot.transform, 0.25f * i - 0.75f, 0f).AddComponent<UITexture>().mainTexture = rate.emptyStar;
	}

	static void Cleaning()
	{
		GameObject panel = Prefab(GameNavigationController.GameState.CleaningScene);
		panel.AddComponent<CleaningPanel>().nextBtn = Button("Next", panel.transform, 1.1f, -0.8f, false);
		Transform trash = Make("Trash", panel.transform, 0f, 0f).transform;
		// Fourteen trash buttons named Trash1 to Trash14, in two rows of seven. x is 0.35*(i%7) -
		// 1, which runs from -1 to 1.1. The first row is at y 0.3 and the second at -0.3.
		for (int i = 0; i < 14; i++) Button("Trash" + (i + 1), trash, 0.35f * (i % 7) - 1f, i < 7 ? 0.3f : -0.3f);
	}

	static void Digging(GameObject particles)
	{
		GameObject panel = Prefab(GameNavigationController.GameState.DigingScene);
		panel.AddComponent<DiggingPanel>();
		GameObject finger = Button("Finger", panel.transform, 0f, -0.9f);
		FingerContainer container = finger.AddComponent<FingerContainer>();
		container.DiggingParticle = particles;
		container.gestures = new GameObject[3];
		// Three hints at x -0.5, 0 and 0.5; only Hint1 starts shown.
		for (int i = 0; i < 3; i++) container.gestures[i] = Make("Hint" + (i + 1), panel.transform, 0.5f * i - 0.5f, 0.8f, i == 0);
		container.nextButton = Button("Next", panel.transform, 1.1f, -0.8f, false);
		container.nextButton.tag = "nextButton";
		Transform holes = Make("Holes", panel.transform, 0f, 0f).transform;
		for (int i = 0; i < 16; i++)
		{
			// The holes form a 4×4 grid 0.4 apart. x is 0.4*(i%4) - 0.6 and y is 0.4*(i/4) - 0.6,
			// with integer division. For example, i=8 (Hole9) sits at (-0.6, 0.2). With 0.4
			// spacing, the 0.1 overlap check in Hand.Touch can match only one hole at a time.
			GameObject hole = Button("Hole" + (i + 1), holes, 0.4f * (i % 4) - 0.6f, 0.4f * (i / 4) - 0.6f);
			hole.tag = "DiggedHole";
			// Each hole has a hidden Mud child. Its disabled scale tween starts from zero.
			TweenScale grow = Tween<TweenScale>(Make("Mud", hole.transform, 0f, 0f, false));
			grow.from = new Vector3(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// Builds three cells named item1 to item3 at x -0.4, 0 and 0.4 in the chosen view. Each cell
	/// gets a Lock child. The optional bin sits at x 0.8 and is not in the returned array.
	/// </summary>
	static GameObject[] Grid(GameObject[] views, int index, string item, bool bin)
	{
		GameObject[] cells = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			cells[i] = Button(item + (i + 1), views[index].transform, 0.4f * i - 0.4f, 0f);
			Make("Lock", cells[i].transform, 0f, 0f);
		}
		if (bin) Button("bin", views[index].transform, 0.8f, 0f);
		return cells;
	}

	static GameObject[] ScrollViews(Transform parent)
	{
		GameObject[] views = new GameObject[3];
		// The three views are named SubScrollView0 to SubScrollView2. All are hidden and share one
		// position.
		for (int i = 0; i < 3; i++) views[i] = Make("SubScrollView" + i, parent, 0f, -0.7f, false);
		return views;
	}

	static GameObject ProgressBar(Transform panel)
	{
		// The frame starts hidden, and the bar is its child. The bar stays unseen until the frame
		// is shown, even though the bar itself is active.
		GameObject frame = Make("ProgressFrame", panel, 0f, 0.9f, false);
		GameObject bar = Make("ProgressBar", frame.transform, 0f, 0f);
		bar.AddComponent<UIProgressBar>();
		return bar;
	}

	static void Seeding()
	{
		GameObject panel = Prefab(GameNavigationController.GameState.SeedingScene);
		SeegdingPanel seeding = panel.AddComponent<SeegdingPanel>();
		Transform garden = Make("Garden", panel.transform, 0f, 0f).transform;
		seeding.grassTexture = Texture("Grass", garden, 0f, 0f);
		Tween<TweenAlpha>(seeding.grassTexture.gameObject).from = 0f;
		seeding.diggedTexture = Make("Digged", garden, 0f, 0f);
		Tween<TweenAlpha>(seeding.diggedTexture).to = 0f;
		seeding.bush1Texture = Make("Bush1", garden, -0.9f, 0.2f, false);
		seeding.bush2Texture = Make("Bush2", garden, -0.3f, 0.2f, false);
		seeding.bush3Texture = Make("Bush3", garden, 0.3f, 0.2f, false);
		seeding.pot1 = Texture("Pot1", garden, -0.9f, -0.4f).gameObject;
		seeding.pot2 = Texture("Pot2", garden, -0.3f, -0.4f).gameObject;
		seeding.pot3 = Texture("Pot3", garden, 0.3f, -0.4f).gameObject;
		// Texture always makes active objects, so the pots are hidden afterwards.
		foreach (GameObject pot in new[] { seeding.pot1, seeding.pot2, seeding.pot3 }) pot.SetActive(false);

		GameObject bar = ProgressBar(panel.transform);
		// Each grass sack shares its x with the matching flower sack. One bar serves all six
		// sacks.
		seeding.sack1 = Sack(panel.transform, "sack1", -0.9f, bar);
		seeding.sack2 = Sack(panel.transform, "sack2", -0.3f, bar);
		seeding.sack3 = Sack(panel.transform, "sack3", 0.3f, bar);
		seeding.flowerSack1 = Sack(panel.transform, "flowerSack1", -0.9f, bar);
		seeding.flowerSack2 = Sack(panel.transform, "flowerSack2", -0.3f, bar);
		seeding.flowerSack3 = Sack(panel.transform, "flowerSack3", 0.3f, bar);

		// These buttons are named "0", "1" and "2", which are the names Round.Seed looks up.
		seeding.grassMainbutton = Button("0", panel.transform, -1.2f, 0.6f);
		seeding.bushesMainbutton = Button("1", panel.transform, -1.2f, 0.2f);
		seeding.flowerMainbutton = Button("2", panel.transform, -1.2f, -0.2f);
		foreach (GameObject button in new[] { seeding.grassMainbutton, seeding.bushesMainbutton, seeding.flowerMainbutton }) Tween<TweenScale>(button);
		// With its collider off, the bushes button is refused by Hand.Press until the game enables
		// the collider.
		seeding.bushesMainbutton.GetComponent<BoxCollider>().enabled = false;

		seeding.subScrollViewPanel = Make("SubScrollViewPanel", panel.transform, 0f, 0f, false);
		Tween<TweenAlpha>(seeding.subScrollViewPanel).from = 0f;
		seeding.subscrollViewbg = Make("SubScrollViewBg", seeding.subScrollViewPanel.transform, 0f, -0.7f, false);
		seeding.subScrollViews = ScrollViews(seeding.subScrollViewPanel.transform);
		// Only the grass grid gets a bin. The bush and flower grids are views 1 and 2, so they are
		// the same objects as bushesGrid and flowerGrid.
		seeding.grassInGrid = Grid(seeding.subScrollViews, 0, "grass", true);
		seeding.bushesInGrid = Grid(seeding.subScrollViews, 1, "bushes", false);
		seeding.flowerInGrid = Grid(seeding.subScrollViews, 2, "flower", false);
		seeding.bushesGrid = seeding.subScrollViews[1];
		seeding.flowerGrid = seeding.subScrollViews[2];
		seeding.nextButton = Button("Next", panel.transform, 1.1f, -0.8f, false);
	}

	/// <summary>A seed sack and its place, which carry the same tag.</summary>
	static GameObject Sack(Transform panel, string tag, float x, GameObject progressBar)
	{
		// The sack is hidden at y -0.8. Its name and tag both come from the tag parameter.
		GameObject sack = Button(tag, panel, x, -0.8f, false);
		sack.tag = tag;
		// Dragging and press forwarding both start disabled.
		sack.AddComponent<UIDragObject>().enabled = false;
		sack.AddComponent<ToolController>().enabled = false;
		// These are two separate rotation tweens on the sack, to 10° and to -60°, and both start
		// disabled.
		Tween<TweenRotation>(sack).to = new Vector3(0f, 0f, 10f);
		Tween<TweenRotation>(sack).to = new Vector3(0f, 0f, -60f);
		SpreadSeedSack1 seeds = sack.AddComponent<SpreadSeedSack1>();
		seeds.gesture = Make("Hint", sack.transform, 0f, 0.2f, false);
		seeds.particle = Make("Seeds", sack.transform, 0f, 0f).AddComponent<ParticleEmitter>();
		// The place sits above the sack at (x, 0.5) and carries the same tag.
		seeds.sackPlacement = Button(tag + "Place", panel, x, 0.5f);
		seeds.sackPlacement.tag = tag;
		seeds.progressBar = progressBar;
		return sack;
	}

	/// <summary>The garden that the growing, makeover and final screens show, set on the screen's script.</summary>
	public class Garden
	{
		/// <summary>
		/// Each array has one slot per bed. Beds are at x -0.9, -0.3 and 0.3.
		/// </summary>
		public GameObject[] bushes = new GameObject[3];
		public UITexture[] bushTextures = new UITexture[3], pots = new UITexture[3], flowers = new UITexture[3];

		/// <summary>
		/// bloom is the starting alpha of the bushes and flowers. With bloom 0 each flower is
		/// tagged flower1 to flower3 and gets a collider. With bloom 1 the flowers have neither.
		/// </summary>
		public Garden(Component screen, float bloom)
		{
			Transform root = Make("Garden", screen.transform, 0f, 0f).transform;
			UITexture grass = Texture("Grass", root, 0f, 0f);
			for (int i = 0; i < 3; i++)
			{
				bushes[i] = Make("Bush" + (i + 1), root, 0.6f * i - 0.9f, 0.2f, false);
				bushTextures[i] = bushes[i].AddComponent<UITexture>();
				bushTextures[i].alpha = bloom;
				pots[i] = Texture("Pot" + (i + 1), root, 0.6f * i - 0.9f, -0.4f);
				// Flowers are children of the pots, so hiding a pot hides its flower too.
				pots[i].gameObject.SetActive(false);
				flowers[i] = Texture("Flower" + (i + 1), pots[i].transform, 0f, 0.2f, bloom, bloom == 0f ? "flower" + (i + 1) : null);
			}
			string[] names = { "Fence", "Pathway", "Table" };
			UITexture[] items = new UITexture[3];
			// Fence, Pathway and Table sit at x -0.6, 0 and 0.6, with y 0.7.
			for (int i = 0; i < 3; i++) items[i] = Texture(names[i], root, 0.6f * i - 0.6f, 0.7f);
			// Set fills only the fields the screen's script declares. Any name the script lacks is
			// skipped.
			Set(screen, "grassTexture", grass);
			for (int i = 0; i < 3; i++) Set(screen, "bush" + (i + 1), bushes[i]);
			Set(screen, "bushesTexture", bushTextures);
			Set(screen, "pots", pots);
			Set(screen, "flowers", flowers);
			Set(screen, "gardenItems", items);
		}
	}

	static void Growing()
	{
		GameObject panel = Prefab(GameNavigationController.GameState.GrowingScene);
		GrowingScene growing = panel.AddComponent<GrowingScene>();
		Garden garden = new Garden(growing, 0f);
		growing.flowerBuds = new UITexture[3];
		UITexture[] seeds = new UITexture[3];
		for (int i = 0; i < 3; i++)
		{
			// Buds sit inside the pots, start fully transparent and are tagged Flowerbud1 to
			// Flowerbud3.
			growing.flowerBuds[i] = Texture("Bud" + (i + 1), garden.pots[i].transform, 0f, 0.1f, 0f, "Flowerbud" + (i + 1));
			// The hole and the seed share one spot under the garden root. The hole is opaque with
			// tag DiggedHolen; the seed is transparent with tag seedn.
			Texture("Hole" + (i + 1), garden.bushes[i].transform.parent, 0.6f * i - 0.9f, 0.1f, 1f, "DiggedHole" + (i + 1));
			seeds[i] = Texture("Seed" + (i + 1), garden.bushes[i].transform.parent, 0.6f * i - 0.9f, 0.1f, 0f, "seed" + (i + 1));
		}
		growing.nextButton = Button("Next", panel.transform, 1.1f, -0.8f, false);

		GameObject bar = ProgressBar(panel.transform);
		GameObject cloudPlace = Make("CloudPlace", panel.transform, -1.2f, 0.8f);
		GameObject sunPlace = Make("SunPlace", panel.transform, 1.2f, 0.8f);
		Transform tools = Make("Tools", panel.transform, 0f, 0f).transform;
		tools.gameObject.AddComponent<UIPanel>().depth = 15;
		growing.tableItems = new GameObject[12];
		growing.gesture = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			// Even i gives a cloud and odd i a sun, with number i/2 + 1. So i=0 is Cloud1, i=1 is
			// Sun1, and i=11 is Sun6.
			string name = (i % 2 == 0 ? "Cloud" : "Sun") + (i / 2 + 1);
			GameObject tool = Button(name, tools, i % 2 == 0 ? -1.1f : 1.1f, -0.6f, false);
			tool.AddComponent<UIDragObject>();
			Tween<TweenScale>(tool);
			TweenPosition entrance = Tween<TweenPosition>(tool);
			// From and to are both the tool's own start point.
			entrance.from = entrance.to = tool.transform.localPosition;
			tool.AddComponent<ToolController>();
			growing.tableItems[i] = tool;
			growing.gesture[i] = Make(name + "Hint", panel.transform, 0f, 0.5f, false);
		}
		for (int i = 0; i < 12; i++)
		{
			int n = i / 2 + 1;
			// Apply is the first child of the tool. Round.UseTool takes GetChild(0) as the part
			// held over the target.
			GameObject apply = Button("Apply", growing.tableItems[i].transform, 0f, 0f);
			// The type is looked up by its name in the assembly called Game, for example ApplySun3
			// for i=5.
			Component tool = apply.AddComponent(System.Type.GetType((i % 2 == 0 ? "ApplyCloud" : "ApplySun") + n + ", Game"));
			Set(tool, "gesture", growing.gesture[i]);
			Set(tool, "progressBar", bar);
			// The cast to object lets the conditional give either an emitter or an object. Clouds
			// get an active Rain emitter; suns get a hidden Rays object.
			Set(tool, "particle", i % 2 == 0 ? (object)Make("Rain", apply.transform, 0f, -0.2f).AddComponent<ParticleEmitter>() : Make("Rays", apply.transform, 0f, -0.2f, false));
			Set(tool, "cloudPlacementPosition", cloudPlace);
			Set(tool, "sunPlacementPosition", sunPlace);
			// Tools 1 to 3 work on the seeds (clouds) or the bush textures (suns). Tools 4 to 6
			// index from n-4. For example, i=7 gives Sun4, whose seed is flowerBuds[0].
			if (n <= 3) Set(tool, "seed", i % 2 == 0 ? seeds[n - 1] : garden.bushTextures[n - 1]);
			else Set(tool, i % 2 == 0 ? "flower" : "seed", i % 2 == 0 ? garden.flowers[n - 4] : growing.flowerBuds[n - 4]);
			Set(tool, "nextButton", growing.nextButton);
			// Every tool gets all twelve tools as cloud1 to cloud6 and sun1 to sun6. For example,
			// k=2 gives tableItems[2] and tableItems[3].
			for (int k = 1; k <= 6; k++)
			{
				Set(tool, "cloud" + k, growing.tableItems[2 * k - 2]);
				Set(tool, "sun" + k, growing.tableItems[2 * k - 1]);
			}
		}
	}

	/// <summary>Sets the field of that name, when the script has one.</summary>
	static void Set(Component script, string field, object value)
	{
		// GetField with only a name matches public fields. When nothing matches it returns null,
		// and the value is dropped.
		FieldInfo f = script.GetType().GetField(field);
		if (f != null) f.SetValue(script, value);
	}

	static void MakeOver()
	{
		GameObject panel = Prefab(GameNavigationController.GameState.MakeOverScene);
		MakeOverPanel makeOver = panel.AddComponent<MakeOverPanel>();
		Garden garden = new Garden(makeOver, 1f);
		foreach (GameObject bush in garden.bushes)
		{
			// The makeover bushes get a collider and dragging, so Hand.Press accepts them and they
			// can be moved.
			bush.AddComponent<BoxCollider>();
			bush.AddComponent<UIDragObject>();
		}
		// Unlike the seeding screen, the background and views here sit directly on the panel, and
		// all three grids get a bin.
		makeOver.subscrollViewbg = Make("SubScrollViewBg", panel.transform, 0f, -0.7f, false);
		makeOver.subScrollViews = ScrollViews(panel.transform);
		makeOver.fenceInGrid = Grid(makeOver.subScrollViews, 0, "fence", true);
		makeOver.pathwayInGrid = Grid(makeOver.subScrollViews, 1, "pathway", true);
		makeOver.tableInGrid = Grid(makeOver.subScrollViews, 2, "table", true);
	}

	static void Final()
	{
		GameObject panel = Prefab(GameNavigationController.GameState.FinalScene);
		// The final screen holds only the bloomed garden, wired through Garden's fields.
		new Garden(panel.AddComponent<FinalPanelScript>(), 1f);
	}
}
