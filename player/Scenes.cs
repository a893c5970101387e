// The scene table: the engine's part, and no more. For each scene number the objects that scene
// holds, with their tags and components, and the prefab templates that the scripts instantiate.
// Every public Texture2D, AudioClip and Font left empty gets a blank placeholder named after its field.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the objects of each scene. Obj makes a live object in the scene, Prefab asks Host for a
/// template that scripts copy with Instantiate, and Place is Obj with a position. Every component
/// made by either passes through Fill. Scripts then find these objects by the tags given here, so a
/// tag changed here must also change in the scripts that search for it.
/// </summary>
public static class Scenes
{
	/// <summary>The test and image-effect scripts, in a scene of their own.</summary>
	public const int TestSceneNumber = 12;

	/// <summary>
	/// Pairs each scene number with the builder run when that scene loads. Program calls this
	/// before Host.LoadScene. The numbers registered are 0 to 9, 11 and 12; 10 has no builder.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(HashIDs.TitleScreenNumber, Title);
		Host.RegisterScene(HashIDs.StartScreenSceneNumber, StartScreen);
		Host.RegisterScene(HashIDs.SettingsScreenSceneNumber, () => Obj("Settings", null, typeof(SettingsScreenScript)));
		Host.RegisterScene(HashIDs.ControlsScreenNumber, () => Obj("Controls", null, typeof(ControlsObjectScript)));
		Host.RegisterScene(HashIDs.HonorsScreenNumber, () => Obj("Honours", "TopScoreHero", typeof(TopScoreControlScript), typeof(AwardsMasterScript)));
		Host.RegisterScene(HashIDs.CreditsScreenSceneNumber, () => Obj("Credits", null, typeof(CreditsScreenScript)));
		Host.RegisterScene(HashIDs.MapLevelSceneNumber, Map);
		Host.RegisterScene(HashIDs.ShoppingSceneNumber, () => Obj("Shop", "ShoppingMaster", typeof(ShoppingScript)));
		Host.RegisterScene(HashIDs.ChiefSceneNumber, () => Obj("Chief", null, typeof(ChiefControlScript)));
		Host.RegisterScene(HashIDs.LoadingSceneNumber, () => Obj("Loading", null, typeof(LoadingScreenScript)));
		Host.RegisterScene(HashIDs.FirstLevelSceneNumber, Level);
		Host.RegisterScene(TestSceneNumber, Test);
	}

	static void Title()
	{
		Obj("Title", null, typeof(AnimTitleScript));
		Obj("FirstSet", null, typeof(FirstSetControlScript));
		Obj("Addy", null, typeof(AddyMasterScript));
	}

	static void StartScreen()
	{
		Obj("StartScreen", "StartScreen", typeof(StartScreenScript));
		// The music master keeps a menu-music prefab in musicObject rather than a live object;
		// Music builds it with the no-GC control script.
		Obj("MusicMaster", null, typeof(MusicMasterScript)).GetComponent<MusicMasterScript>().musicObject = Music("menuMusic", typeof(MusicControlNoGCScript));
	}

	static void Map()
	{
		// The selector is made first so that its object can be handed to the map controller's
		// selectorBox1 on the next line.
		GameObject selector = Obj("BunkerSelector", null, typeof(BunkerSelectorScript));
		Obj("GameController", "GameController", typeof(GameController4Map)).GetComponent<GameController4Map>().selectorBox1 = selector;
		Obj("AreaMaster", "AreaMaster", typeof(AreaObjectScript));
		Obj("AdMaster", null, typeof(AddyMasterMapControlScript));
		Obj("MainCamera", "MainCamera", typeof(Camera)).transform.position = new Vector3(0, 100, 0);
	}

	static void Level()
	{
		// The four blood effects are made first because the enemy and bomb prefabs below take them
		// as their splash or explosion. bloody1 goes to the bat, the glue and the bomb godown;
		// bloody2 to the big bat and the rivet. miniBlood goes to the three bomb prefabs, the
		// placed spike bomb and the godown, and majorBlood to the blood pool and the godown.
		GameObject miniBlood = Prefab("MiniBlood", null, typeof(MiniBloodScript));
		GameObject majorBlood = Prefab("MajorBlood", null, typeof(MajorBloodScript));
		GameObject bloody1 = Prefab("Bloody1", null, typeof(Bloody1Script));
		GameObject bloody2 = Prefab("Bloody2", null, typeof(Bloody2Script));

		// Tagged "GameController" because the civilian, parrot master, player, timer and zombie
		// scripts look it up by that tag and read GameControllerMaster from it. The same object
		// also carries the HashIDs, Tags and PlayerMovementMaster components.
		Obj("GameController", "GameController", typeof(GameControllerMaster), typeof(HashIDs), typeof(Tags), typeof(PlayerMovementMaster));
		GameObject bullet = Prefab("Bullet", null, typeof(BulletMovement));
		bullet.GetComponent<BulletMovement>().headShotty = Prefab("HeadShot", null, typeof(HeadyShotDisplay));
		// The player keeps the bullet prefab, with its head-shot display already wired, and
		// instantiates a copy at the camera for each shot.
		Obj("Player", "Player", typeof(PlayerControllerNew)).GetComponent<PlayerControllerNew>().oneBullet = bullet;
		// Tagged "MainCamera" because the player looks it up by that tag and aims from its
		// CameraControlScriptNew's cameraLookOut.
		Obj("MainCamera", "MainCamera", typeof(Camera), typeof(CameraControlScriptNew));
		// The level boss gets the level file as a text asset named "level1", holding the whole of
		// the embedded level1.xml that LevelFile reads.
		Obj("XmlBoss", "XMLBossy", typeof(XmlBossScript)).GetComponent<XmlBossScript>().XMLObject1 = Host.Text("level1", LevelFile());
		Obj("BonusBoss", "BonusBoss", typeof(BonusControlObject));
		Obj("TimerHero", "TimerHero", typeof(TimerObjectScript));
		Obj("ScoreDetective", "ScoreDetective", typeof(HighScoreDetectScript));

		GameObject parrot = Prefab("Parrot", "AnimParrot", typeof(AnimParrotControlScript), typeof(Animation));
		// The parrot master copies this prefab at its own position, one a frame, once the
		// controller's first info is loaded.
		Obj("ParrotMaster", "ParrotMaster", typeof(ParrotMasterScript)).GetComponent<ParrotMasterScript>().oneParrot = parrot;

		EnvironmentControlScript env = Obj("EnvBoss", "EnvBoss", typeof(EnvironmentControlScript)).GetComponent<EnvironmentControlScript>();
		env.environ1 = Prefab("Environment", null);
		env.secPost1 = env.secPost2 = env.secPost3 = Prefab("SecPost", "SecPost");

		GameObject bat = Prefab("Bat", "AnimBat", typeof(EvilBatOneScript), typeof(Animation));
		bat.GetComponent<EvilBatOneScript>().oneSplEffect = bloody1;
		Obj("BatMaster", null, typeof(EvilBatMasterScript)).GetComponent<EvilBatMasterScript>().oneEvilBat = bat;
		GameObject bigBat = Prefab("BigBat", "AnimBigBat", typeof(EvilBigBatOneScript), typeof(Animation));
		bigBat.GetComponent<EvilBigBatOneScript>().oneSplEffect = bloody2;
		Obj("BigBatMaster", null, typeof(EvilBigBatMasterScript)).GetComponent<EvilBigBatMasterScript>().oneBigEvilBat = bigBat;
		Obj("CivilMaster", null, typeof(CivilMasterScript)).GetComponent<CivilMasterScript>().animCivilian = Prefab("Civilian", "AnimCivilian", typeof(CivilianScript));

		GameObject glue = Prefab("Glue", "Glue", typeof(GlueControlScript), typeof(Animation));
		glue.GetComponent<GlueControlScript>().splEffectOne = bloody1;
		GameObject glueBomb = Prefab("GlueBomb", "GlueBomb", typeof(GlueBombControlScript));
		glueBomb.GetComponent<GlueBombControlScript>().oneGlue = glue;
		glueBomb.GetComponent<GlueBombControlScript>().splEffect = miniBlood;
		// The glue chain runs master to bomb to glue. The master holds the bomb prefab, which
		// holds the glue prefab and its own small splash. The rivet and spike chains below follow
		// the same pattern.
		Obj("GlueMaster", null, typeof(GlueMasterScript)).GetComponent<GlueMasterScript>().oneGlueBomb = glueBomb;

		GameObject rivet = Prefab("Rivet", "Rivet", typeof(RivetControlScript));
		rivet.GetComponent<RivetControlScript>().splEffectOne = bloody2;
		GameObject rivetBomb = Prefab("RivetBomb", "RivetBomb", typeof(RivetBombScript));
		rivetBomb.GetComponent<RivetBombScript>().oneRivet = rivet;
		rivetBomb.GetComponent<RivetBombScript>().splEffect = miniBlood;
		Obj("RiverMaster", null, typeof(RiverMasterScript)).GetComponent<RiverMasterScript>().oneRivetBomb = rivetBomb;

		GameObject spike = Prefab("Spike", "Spike", typeof(SpikeControlScript));
		GameObject spikeBomb = Prefab("SpikeBomb", "SpikeBomb", typeof(SpikeBombControlScript));
		spikeBomb.GetComponent<SpikeBombControlScript>().oneSpike = spike;
		spikeBomb.GetComponent<SpikeBombControlScript>().splEffect = miniBlood;
		Obj("SpikeBombMaster", null, typeof(SpikeBombMasterScript)).GetComponent<SpikeBombMasterScript>().oneSpikeBomb = spikeBomb;

		Obj("ExtBombMaster", null, typeof(ExtBomb1Master)).GetComponent<ExtBomb1Master>().extBomb1Sample = Prefab("ExtBomb1", "ExtBomb1", typeof(ExtBomb1Script));
		GameObject pool = Prefab("BloodPool", null, typeof(BloodPoolScript));
		pool.GetComponent<BloodPoolScript>().explosionAtBase = majorBlood;
		GameObject balloon = Prefab("BloodBaloon", "BloodBaloon", typeof(BloodBaloonScript));
		balloon.GetComponent<BloodBaloonScript>().minBloodPool = pool;
		// Balloon to pool to big explosion: the balloon holds the pool prefab, and the pool holds
		// majorBlood as its explosion at the base.
		Obj("BloodBaloonMaster", null, typeof(BloodBaloonMaster)).GetComponent<BloodBaloonMaster>().bloodBaloon1Sample = balloon;

		MusicMasterLOneScript music = Obj("MusicMaster", null, typeof(MusicMasterLOneScript)).GetComponent<MusicMasterLOneScript>();
		music.musicObject1 = Music("levelMusic1", typeof(MusicControlScript));
		music.musicObject2 = Music("levelMusic2", typeof(MusicControlScript));
		music.musicObject3 = Music("levelMusic3", typeof(MusicControlScript));
		Obj("HonorBoss", "HonorBoss", typeof(HonorUnlockScript)).GetComponent<HonorUnlockScript>().HonorUnlockPopUpObject = Prefab("HonorPopup", null, typeof(HonorPopupScript));
		Obj("CallAddy", null, typeof(CallAddyScript)).GetComponent<CallAddyScript>().AddyObject = Prefab("Interstitial", null, typeof(AddyMasterMapControlScript));
		Obj("CivilianLost", null, typeof(CivilianLostScript));
		Obj("FuelOver", null, typeof(FuelOverControlScript));

		// The level's parts that no master spawns are placed in it.
		SpikeBombControlScript placedSpikeBomb = Place("SpikeBomb", "SpikeBomb", -20, 45, 0, typeof(SpikeBombControlScript)).GetComponent<SpikeBombControlScript>();
		// Place builds a new object rather than a copy of the spike-bomb prefab, so its spike and
		// splash are wired again by hand, to the same prefabs the prefab version uses.
		placedSpikeBomb.oneSpike = spike;
		placedSpikeBomb.splEffect = miniBlood;
		GameObject blackBomb = Place("BlackBomb", null, 0, 30, -20, typeof(BlackBombControlScript));
		blackBomb.GetComponent<BlackBombControlScript>().bussFire = Prefab("BlackBombFire", null, typeof(BlackBombFireControlEffect));
		blackBomb.GetComponent<BlackBombControlScript>().targetPosition = new Vector3(0, 0, 20);
		Place("SplBomb", null, 20, 0, 20, typeof(SplBombControlScript)).GetComponent<SplBombControlScript>().finalBlast = Prefab("SplBombFire", null, typeof(SplBombFireControlScript));
		HeliControlScript heli = Place("Heli", "HeliMain", -60, 30, 30, typeof(HeliControlScript)).GetComponent<HeliControlScript>();
		heli.heliMainProp = Prefab("MainPropeller", null, typeof(MainPropellerScript));
		heli.heliMiniProp = Prefab("MiniPropeller", null, typeof(MiniPropellerScript));
		// The helicopter starts where it is placed, (-60, 30, 30). Its target keeps y and z, so
		// the two differ only along x, by 60 units.
		heli.originPosition = new Vector3(-60, 30, 30);
		heli.targetPosition = new Vector3(0, 30, 30);
		// Placed in world coordinates, 3 below the helicopter and 13 further along z, then given
		// the helicopter as parent.
		Place("TailPropeller", null, -60, 27, 43, typeof(MiniPropellerScript)).transform.parent = heli.transform;
		Place("BusSchool", null, 30, 0, 25, typeof(BusSchoolScript)).GetComponent<BusSchoolScript>().bussFire = Prefab("BusFire", null, typeof(BlackBombFireControlEffect));
		Place("BusShield", null, 30, 0, 25, typeof(BusShieldingScript));
		Place("Shield", null, 0, 0, 0, typeof(ShieldControlScript));
		Place("Cage", null, 0, 0, 30, typeof(CageControlScript)).GetComponent<CageControlScript>().KeyWarningObject = Prefab("KeyWarning", null, typeof(GunShineScript));
		Place("Diamond", null, 15, 0, 10, typeof(DiamondObjectScript));
		Place("Zombie", "AnimMaleZombie", 0, 0, 20, typeof(VilControllerScript));
		BombGodownScript godown = Place("BombGodown", null, -30, 0, 30, typeof(BombGodownScript)).GetComponent<BombGodownScript>();
		godown.smallExplosion = miniBlood;
		godown.mediumExplosion = bloody1;
		godown.highExplosion = majorBlood;
		Place("Net", null, 0, 40, 0, typeof(AnimNetControlScript));
		Place("DarkOrb", null, 0, 0, 0, typeof(DarkOrbScript), typeof(StopByBoundary));
		Place("ChaseCamera", null, 0, 48, -10, typeof(CameraControlLevel2));
	}

	static void Test()
	{
		Obj("TestBall", null, typeof(TestBallControlScript));
		Obj("Touchy", null, typeof(TouchyScript)).GetComponent<TouchyScript>().touchyObject = Obj("TouchMarker", null);
		Obj("TestIntro", null, typeof(TestControlScript), typeof(FPSController));
		Obj("MainCamera", "MainCamera", typeof(Camera), typeof(SepiaToneEffect), typeof(TwirlEffect), typeof(VortexEffect), typeof(CameraControl));
		Obj("OldMap", null, typeof(MapObjectControl));
	}

	/// <summary>
	/// Music prefabs are named after their clip and carry an AudioSource plus the given control
	/// script. The clip is made by Host.Clip with 10f, where Placeholder's clips use 1f. It is set
	/// after Prefab returns; Prefab's Fill skips the AudioSource, as it is not a MonoBehaviour.
	/// </summary>
	static GameObject Music(string clip, Type control)
	{
		GameObject music = Prefab(clip, null, typeof(AudioSource), control);
		music.GetComponent<AudioSource>().clip = Host.Clip(clip, 10f);
		return music;
	}

	/// <summary>
	/// Reads the embedded resource "level1.xml" from this assembly to its end as one string. If no
	/// resource has that name, the stream is null and the StreamReader constructor throws
	/// ArgumentNullException.
	/// </summary>
	static string LevelFile()
	{
		using (Stream s = typeof(Scenes).Assembly.GetManifestResourceStream("level1.xml"))
		using (StreamReader r = new StreamReader(s)) return r.ReadToEnd();
	}

	/// <summary>
	/// Returns the object so the caller can wire its fields; the position is set after the
	/// components are added and filled.
	/// </summary>
	static GameObject Place(string name, string tag, float x, float y, float z, params Type[] components)
	{
		GameObject g = Obj(name, tag, components);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Components are added in the order given, and each is filled at once. Fields the caller
	/// assigns afterwards therefore replace the placeholders. A null tag becomes "Untagged".
	/// </summary>
	static GameObject Obj(string name, string tag, params Type[] components)
	{
		GameObject g = new GameObject(name) { tag = tag ?? "Untagged" };
		foreach (Type t in components) Fill(g.AddComponent(t));
		return g;
	}

	static GameObject Prefab(string name, string tag, params Type[] components)
	{
		GameObject g = Host.Prefab(name, tag, components);
		foreach (Component c in Host.ComponentsOf(g)) Fill(c);
		return g;
	}

	/// <summary>
	/// Only MonoBehaviours are filled, and only their public instance fields. A null field gets
	/// Placeholder's value, which stays null for any type but Texture2D, AudioClip or Font. In a
	/// Texture2D array, each null slot gets a texture named after the field and index: a field
	/// icons of length 3 with slot 1 empty gets Host.Texture("icons[1]"). A null array itself stays
	/// null.
	/// </summary>
	static void Fill(Component c)
	{
		if (!(c is MonoBehaviour)) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) == null) f.SetValue(c, Placeholder(f.FieldType, f.Name));
			Texture2D[] textures = f.GetValue(c) as Texture2D[];
			if (textures != null)
				for (int i = 0; i < textures.Length; i++) if (textures[i] == null) textures[i] = Host.Texture(f.Name + "[" + i + "]");
		}
	}

	/// <summary>
	/// The type must match exactly; a subclass or any other type yields null, which Fill writes
	/// back without change.
	/// </summary>
	static object Placeholder(Type type, string name)
	{
		if (type == typeof(Texture2D)) return Host.Texture(name);
		if (type == typeof(AudioClip)) return Host.Clip(name, 1f);
		if (type == typeof(Font)) return Host.Font(name);
		return null;
	}
}
