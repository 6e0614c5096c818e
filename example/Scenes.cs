// The three scenes that the scripts load by name, built from game objects with the real components of src/
// and the field values an editor would set. Textures, clips, sprites and materials are named blanks.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The keys are the names that scripts pass to Application.LoadLevel. Engine.Load runs the
	/// matching builder and wakes the built objects only after it returns.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["Story"] = Story;
		Engine.scenes["LevelSelection"] = LevelSelection;
		Engine.scenes["Map_1"] = Map_1;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. The active
	/// flag comes last, after the object is placed.
	/// </summary>
	static GameObject Obj( string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true )
	{
		var o = new GameObject( name );
		if ( parent != null ) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3( x, y, z );
		o.SetActive( active );
		return o;
	}

	/// <summary>
	/// Each call makes a fresh blank whose name is its only content; Host.Format prints that name.
	/// </summary>
	static T Asset<T>( string name ) where T : Object, new() { return new T { name = name }; }

	static GUITexture Picture( GameObject o, string texture, bool enabled = true )
	{
		var g = o.AddComponent<GUITexture>();
		g.texture = Asset<Texture2D>( texture );
		g.enabled = enabled;
		return g;
	}

	static GUIText Words( GameObject o, string text )
	{
		var g = o.AddComponent<GUIText>();
		g.text = text;
		return g;
	}

	static AudioSource Sound( GameObject o, string clip )
	{
		var a = o.AddComponent<AudioSource>();
		a.clip = Asset<AudioClip>( clip );
		return a;
	}

	/// <summary>
	/// Only the size is set, so the box stays centred on the object's position. Stub raycasts hit
	/// these boxes.
	/// </summary>
	static Collider Box( GameObject o, float x, float y, float z )
	{
		var c = o.AddComponent<Collider>();
		c.size = new Vector3( x, y, z );
		return c;
	}

	/// <summary>
	/// Fields are filled by name through Set. For example, Button&lt;GameStarter&gt;("Play", …)
	/// gets btn_type "Play", the textures "btn_Play" and "btn_Play_pressed", and its own GUITexture
	/// as BtnGuiTexture.
	/// </summary>
	static T Button<T>( string name, GameObject parent, string type ) where T : MonoBehaviour
	{
		var o = Obj( name, parent );
		var texture = Picture( o, "btn_" + name );
		var b = o.AddComponent<T>();
		Set( b, "btn_type", type );
		Set( b, "BtnGuiTexture", texture );
		Set( b, "normalBtnImage", Asset<Texture2D>( "btn_" + name ) );
		Set( b, "SelecterBtnImage", Asset<Texture2D>( "btn_" + name + "_pressed" ) );
		return b;
	}

	/// <summary>
	/// A field the component lacks is skipped silently, so one helper serves components with
	/// different field sets. A name that matches no field changes nothing.
	/// </summary>
	static void Set( object target, string field, object value )
	{
		var f = target.GetType().GetField( field );
		if ( f != null ) f.SetValue( target, value );
	}

	static void Toggle( Component c, string name )
	{
		// The four state textures are named after the toggle, for example Music_onNorml and
		// Music_offClick.
		foreach ( var state in new[] { "onNorml", "onClick", "offNorml", "offClick" } ) Set( c, state, Asset<Texture2D>( name + "_" + state ) );
	}

	/// <summary>
	/// The camera arrays are index-aligned with envoirnments. Each environment sits 20 units
	/// further along x, and only the first starts active.
	/// </summary>
	static void Story()
	{
		var camera = Obj( "MainCamera" );
		var change = camera.AddComponent<ChangeCameraPositions>();
		camera.AddComponent<FaderCamera>().fadeTexture = Asset<Texture2D>( "fade" );
		change.envoirnments = new GameObject[3];
		change.cameraPositions = new[] { new Vector3( 0, 2, -10 ), new Vector3( 20, 3, -10 ), new Vector3( 40, 2, -5 ) };
		change.cameraRotations = new[] { new Vector3( 0, 0, 0 ), new Vector3( 10, 30, 0 ), new Vector3( 5, -20, 0 ) };
		for ( var i = 0; i < 3; i++ )
		{
			var environment = change.envoirnments[i] = Obj( "Environment_" + ( i + 1 ), null, 20 * i, 0, 0, i == 0 );
			var picture = Obj( "story_" + ( i + 1 ), environment );
			Picture( picture, "story_" + ( i + 1 ) );
			picture.AddComponent<Fader>();
			var text = Obj( "Text_" + ( i + 1 ), environment );
			Words( text, "Story part " + ( i + 1 ) + "." );
			Sound( text, "typing" );
			text.AddComponent<AutoTypeText>().sound = Asset<AudioClip>( "typing" );
		}
		var music = Obj( "Music_Player" );
		Sound( music, "menu_music" );
		var cash = Words( Obj( "Cash" ), "" );
		var sounds = Obj( "Sounds" );
		// Controls starts inactive, so its buttons and toggles stay hidden and off until something
		// activates it.
		change.Controls = Obj( "Controls", null, 0, 0, 0, false );
		var starters = new[] { "Play", "More", "Rate", "Buy" }.Select( n => Button<GameStarter>( n, change.Controls, n ) ).ToList();
		// Skip sits at the root, not under Controls, so it is active while Controls is hidden. It
		// is added to the list so it also receives Music_Player and Cash.
		var skip = Button<GameStarter>( "Skip", null, "Skip" );
		change.skipBtn = skip.gameObject;
		starters.Add( skip );
		foreach ( var s in starters )
		{
			s.Music_Player = music;
			s.Cash = cash;
		}
		// The Music and Sound toggles start showing their onNorml picture and share the Sounds
		// object.
		foreach ( var n in new[] { "Music", "Sound" } )
		{
			var o = Obj( n, change.Controls );
			Picture( o, n + "_onNorml" );
			var toggle = o.AddComponent<GameStarterSoundController>();
			toggle.btn_type = n;
			toggle.sound = sounds;
			Toggle( toggle, n );
		}
	}

	static void LevelSelection()
	{
		Obj( "AdsController" ).AddComponent<AdsController>();
		var loading = Obj( "Loading" );
		Picture( loading, "loading" );
		var cash = Words( Obj( "Cash" ), "" );
		var music = Obj( "Music_Player" );
		Sound( music, "menu_music" );
		var details = Obj( "InstructionDetails" );
		Picture( details, "instructions" );
		// Play and back share one loading picture, one Cash text and the play object.
		var play = Button<LevelSelectionController>( "btnPlay", null, "play" );
		var back = Button<LevelSelectionController>( "back", null, "back" );
		foreach ( var b in new[] { play, back } )
		{
			b.loading = loading;
			b.play = play.gameObject;
			b.Cash = cash;
		}
		// The nine maps stand 100 units apart on x. Index i - 1 in maps and locks belongs to
		// Map_i.
		var maps = Enumerable.Range( 1, 9 ).Select( i => Obj( "Map_" + i, null, 100 * i ) ).ToList();
		// Map_1 gets null because it has no lock. Every other map gets a child named Map_i_Lock
		// with the lock picture.
		var locks = Enumerable.Range( 1, 9 ).Select( i => i == 1 ? null : Picture( Obj( "Map_" + i + "_Lock", maps[i - 1] ), "lock" ).gameObject ).ToList();
		foreach ( var map in maps )
		{
			Picture( map, map.name.ToLower() );
			var selection = map.AddComponent<MapSelection>();
			selection.btn_type = map.name;
			selection.instructionDetails = details;
			selection.btnPlay = play.gameObject;
			selection.sound = music;
			selection.loading = loading;
			selection.Coming_Soon = Asset<Texture>( "coming_soon" );
			selection.Map_Instructions = maps.Select( m => Asset<Texture>( m.name.ToLower() + "_instructions" ) ).ToArray();
			// Every MapSelection receives references to all nine maps, their textures and their
			// locks. For i = 3 the fields are Map_3, Map_3_img, Map_3_img_click, Map_3_Details and
			// Map_3_Lock.
			for ( var i = 1; i <= 9; i++ )
			{
				var n = "Map_" + i;
				Set( selection, n, maps[i - 1] );
				Set( selection, n + "_img", Asset<Texture>( n.ToLower() ) );
				Set( selection, n + "_img_click", Asset<Texture>( n.ToLower() + "_selected" ) );
				Set( selection, n + "_Details", Asset<Texture>( n.ToLower() + "_details" ) );
				Set( selection, n + "_Lock", locks[i - 1] );
			}
		}
	}

	static void Map_1()
	{
		Obj( "AdsController" ).AddComponent<AdsController>();
		Obj( "GameSoundManager" ).AddComponent<GameSoundManager>();
		Obj( "Pointer" );
		// The ground box is 1 high and centred at y = -0.5, so its top surface is at y = 0.
		Box( Obj( "Ground", null, 0, -0.5f, 0 ), 400, 1, 400 );
		var skin = Asset<GUISkin>( "skin" );
		var ui = Obj( "GameUI" );
		ui.AddComponent<GameUI>().skin = skin;
		ui.GetComponent<GameUI>().menuSound = Asset<AudioClip>( "menu_click" );
		ui.AddComponent<LabelText>().skin = skin;

		// The player box is 2 high around y = 1, so it spans y = 0 to 2. The camera is a separate
		// root object, not a child.
		var player = Obj( "Player", null, 0, 1, 0 );
		player.tag = "Player";
		Box( player, 1, 2, 1 );
		var playerCamera = Obj( "PlayerCamera", null, 0, 2, 0 );
		player.AddComponent<Player>().playerCamera = playerCamera.AddComponent<Camera>();
		var waveEndCamera = Obj( "WaveEndCamera", null, 0, 0, 0, false );
		waveEndCamera.AddComponent<Camera>();

		var hud = Obj( "Hud" );
		// Line creates a Text under Hud; the wave manager's counters and messages below are made
		// with it.
		Text Line( string name ) { return Obj( name, hud ).AddComponent<Text>(); }
		var bar = Obj( "ProgressBar", hud ).AddComponent<Image>();
		bar.fillAmount = 0;
		var wellDone = Obj( "WellDone", hud, 0, 0, 0, false );
		Picture( wellDone, "well_done" );
		// These three objects sit at the scene root with their pictures disabled, and each has a
		// HeadshotText that waits 1.5 seconds.
		foreach ( var n in new[] { "HeadshotText", "BodyShotScore", "NextWave" } )
		{
			var o = Obj( n );
			Picture( o, n.ToLower(), false );
			Sound( o, n.ToLower() );
			o.AddComponent<HeadshotText>().waitTime = 1.5f;
		}

		// The prefabs are inactive root objects used by index below: 0 Bullet, 1 LeftOvers, 2
		// Explosion, 3 TankExplosion.
		var prefabs = new[] { "Bullet", "LeftOvers", "Explosion", "TankExplosion" }.Select( n => Obj( n, null, 0, 0, 0, false ) ).ToArray();
		var manager = Obj( "WaveManager" ).AddComponent<WaveManager>();
		// The wave arrays are index-aligned. Wave 1 has 4 enemies and 60 seconds, wave 2 has 2 and
		// 45, and wave 3 has 1 and 30. Only Waves[0] is filled with content below.
		manager.Waves = Enumerable.Range( 1, 3 ).Select( i => Obj( "Wave_" + i, null, 0, 0, 0, false ) ).ToArray();
		manager.WaveEndMessages = new[] { "Clear the checkpoint and the enemies", "Hold the bridge", "Reach the base" };
		manager.NumEenemyWave = new[] { 4, 2, 1 };
		manager.WaveTimes = new[] { 60, 45, 30 };
		manager.WaveObjectives = manager.Waves.Select( w => Asset<Texture>( w.name.ToLower() + "_objective" ) ).ToArray();
		manager.WaveCheckPosts = new[] { 1, 1, 1 };
		manager.PlayerPosition = new[] { new Vector3( 0, 1, 0 ), new Vector3( 0, 1, 5 ), new Vector3( 0, 1, 10 ) };
		manager.PlayerRotation = new Vector3[3];
		manager.player = player;
		manager.playerCamera = playerCamera;
		manager.WaveEndCamera = waveEndCamera;
		manager.Hud = hud;
		manager.CurrentEnemies = Line( "CurrentEnemies" );
		manager.TotalEnemies = Line( "TotalEnemies" );
		manager.TimeObj = Line( "Time" );
		manager.CashObj = Line( "CashText" );
		manager.WaveObjectiveText = Line( "Objective" );
		manager.WavePostsCounter = Line( "Posts" );
		manager.ObjectiveObj = Obj( "ObjectiveImage", hud ).AddComponent<RawImage>();
		var refill = manager.gameObject.AddComponent<HealthRefill>();
		refill.player = player;
		// The refill is flagged only for the second wave, at index 1.
		refill.WavesToRefill = new[] { false, true, false };

		var controls = manager.controls = Obj( "Controls" );
		var pauseMenu = Obj( "PauseMenu", null, 0, 0, 0, false );
		foreach ( var n in new[] { "Pause", "Reload" } )
		{
			// Pause and Reload live under Controls, and both know the inactive PauseMenu and the
			// Hud.
			var c = Button<Controller>( n, controls, n );
			c.pauseMenu = pauseMenu;
			c.Hud = hud;
		}
		var zoom = Obj( "Zoom", controls );
		// This is the only picture given a pixel inset, so host touches on Zoom land at (740, 60).
		Picture( zoom, "zoom" ).pixelInset = new Rect( 700, 20, 80, 80 );
		var zoomController = zoom.AddComponent<GamePlayZoomController>();
		zoomController.btn_type = "Zoom";
		zoomController.player = player;
		Toggle( zoomController, "zoom" );
		foreach ( var n in new[] { "Resume", "PauseRestart", "PauseHome" } )
		{
			// Removing "Pause" gives the types btn_Resume, btn_Restart and btn_Home.
			var p = Button<PauseMenuController>( n, pauseMenu, "btn_" + n.Replace( "Pause", "" ) );
			p.pauseMenu = pauseMenu;
			p.player = player;
			p.playerCam = playerCamera;
			p.WaveEndCamera = waveEndCamera;
			p.controls = controls;
			p.Hud = hud;
		}

		var endMenu = manager.WaveEndMenu = Obj( "WaveEndMenu", null, 0, 0, 0, false );
		var background = Obj( "Background", endMenu );
		Picture( background, "wave_end" );
		var message = Obj( "WaveMessage", endMenu, 0, 0, 0, false );
		Picture( message, "wave_message" );
		var messageText = Obj( "WaveMessageTxt", endMenu );
		Words( messageText, "" );
		var waveNumber = Obj( "WaveNumber", endMenu );
		Words( waveNumber, "" );
		var ends = new[] { "Next", "Restart", "Quit", "Home" }.Select( n => Button<WaveEndController>( n, endMenu, "btn_" + n ) ).ToList();
		// The background's controller is added after the four buttons, so ends[0..3] stay Next,
		// Restart, Quit and Home for the btn_ fields. Only this background controller has callOnce
		// set.
		ends.Add( background.AddComponent<WaveEndController>() );
		ends.Last().callOnce = true;
		foreach ( var e in ends )
		{
			e.bg = background;
			e.MissionBegin = Asset<Texture2D>( "mission_begin" );
			e.lvl_complete = Asset<Texture2D>( "level_complete" );
			e.lvl_failed = Asset<Texture2D>( "level_failed" );
			e.btn_next = ends[0].gameObject;
			e.btn_restart = ends[1].gameObject;
			e.btn_quit = ends[2].gameObject;
			e.btn_home = ends[3].gameObject;
			e.WaveMessage = message;
			e.WaveMessageTxt = messageText;
			e.WaveNumber = waveNumber;
			e.WaveManagerObj = manager.gameObject;
			// The cash amounts are per wave, aligned with manager.Waves.
			e.CashToAdd = new[] { 100, 200, 300 };
		}

		var wave = manager.Waves[0];
		// The pickup starts inactive, 2 units in front of the enemy, and becomes that enemy's
		// LeftOverProgress.
		var pickup = Obj( "Pickup", wave, 0, 0, 18, false );
		var enemy = Soldier( "Enemy", wave, 0, 1, 20, player, prefabs, bar );
		enemy.LeftOverProgress = pickup;
		// The moving soldier gets no progress bar, so only the first soldier can fill it.
		var moving = Soldier( "MovingEnemy", wave, 10, 1, 25, player, prefabs, null );
		var animation = moving.GetComponent<EnemyAnimationController>();
		animation.isMoving = true;
		animation.intialPosition = new Vector3( 10, 1, 25 );
		// The soldier's animation moves it from (10, 1, 25) to (6, 1, 20) using the run and
		// run_back clips.
		animation.targetPosition = new Vector3( 6, 1, 20 );
		animation.moveTo = "run";
		animation.moveBack = "run_back";
		var mover = moving.gameObject.AddComponent<MoveTowards>();
		mover.target = Obj( "Cover", wave, 10, 1, 15 ).transform;
		// At speed 1 and frameLength 0.02, MoveTowards covers 0.02 units a frame, so reaching the
		// cover 10 units away takes 500 frames if nothing else moves it.
		mover.speed = 1;
		// The moving soldier's raycaster starts disabled.
		moving.transform.FindChild( "Raycaster" ).GetComponent<EnemyRaycaster>().enabled = false;
		wave.AddComponent<KeepEnemiesIdleOnStart>().enemies = new[] { moving.gameObject };

		var civilian = Obj( "Civilian", wave, -8, 1, 18 );
		civilian.tag = "Civilian";
		Box( civilian, 1, 2, 1 );
		Sound( civilian, "civilian" );
		var bystander = civilian.AddComponent<Enemy>();
		// The civilian carries an Enemy with doNothing set and a 1-second dieInTime.
		bystander.doNothing = true;
		bystander.dieInTime = 1;

		var tank = Obj( "Tank", wave, -15, 1, 30 );
		tank.tag = "Enemy";
		Box( tank, 3, 2, 5 );
		Sound( tank, "tank" );
		// The tank needs a MeshRenderer with the material "tank" so TankDestroyed has a material
		// to replace with "tank_burnt".
		tank.AddComponent<MeshRenderer>().material = Asset<Material>( "tank" );
		var tankEnemy = tank.AddComponent<Enemy>();
		tankEnemy.enemeyHealth = 300;
		tankEnemy.tankExplsoion = prefabs[3];
		tankEnemy.BulletHitSound = Asset<AudioClip>( "tank_hit" );
		tank.AddComponent<TankDestroyed>().destroyedMaterial = Asset<Material>( "tank_burnt" );
		// The turret is a child at 1 unit up that turns toward the player at speed 2.
		var turret = Obj( "Turret", tank, 0, 1, 0 ).AddComponent<LookTowards>();
		turret.Target = player;
		turret.RotationSpeed = 2;

		var barrel = Obj( "Barrel", wave, 8, 0.5f, 22 );
		Sound( barrel, "explosion" );
		var explode = barrel.AddComponent<ExplodeBarrel>();
		explode.explosion = prefabs[2];
		// Only the moving soldier is listed as within the barrel's reach.
		explode.enemies = new[] { moving.gameObject };

		// CheckpointProgress starts inactive at the checkpoint's position and size. The
		// Checkpoint's EnableAddProgress holds it; one pass adds 0.5 to the bar and 50 cash.
		var progress = Obj( "CheckpointProgress", wave, 5, 1, 10, false );
		Box( progress, 2, 2, 2 );
		Sound( progress, "checkpoint" );
		var add = progress.AddComponent<AddProgress>();
		add.progressAmount = 0.5f;
		add.cashToAdd = 50;
		add.progressBar = bar;
		add.WellDoneBanner = wellDone;
		var checkpoint = Obj( "Checkpoint", wave, 5, 1, 10 );
		Box( checkpoint, 2, 2, 2 );
		checkpoint.AddComponent<EnableAddProgress>().AddProgress = progress;

		var intro = Obj( "Intro", wave );
		intro.AddComponent<WaveIntro>();
		var introEnemy = Obj( "IntroEnemy", intro, 3, 1, 35 );
		introEnemy.tag = "Enemy";
		Sound( introEnemy, "enemy" );
		Words( Obj( "IntroText", intro ), "Enemies ahead. Proceed when ready." );
		Obj( "Proceed", intro ).AddComponent<btnProceedToWave>().btn_type = "btn_proceed";

		var car = Obj( "Car", null, 20, 1, 0 );
		car.AddComponent<Rigidbody>();
		Box( car, 2, 1, 4 );
		var handling = car.AddComponent<CarHandling>();
		handling.centerOfMass = new Vector3( 0, -0.5f, 0 );
		foreach ( var n in new[] { "Front", "Back" } )
		{
			var z = n == "Front" ? 1.5f : -1.5f;
			// Each wheel sits 0.4 below the car's y of 1, at world y 0.6, with radius 0.5 and
			// suspension 0.3. The downward ray of length 0.8 skips the car box it starts in and
			// hits the ground top 0.6 below.
			var wheel = Obj( "Wheel" + n, car, 0, -0.4f, z ).AddComponent<WheelCollider>();
			wheel.suspensionDistance = 0.3f;
			var visual = Obj( n + "Wheel", car, 0, -0.4f, z );
			visual.AddComponent<CarWheel>().CorrespondingCollider = wheel;
			// The handling fields are frontWheelCollider, frontWheelTransform, backWheelCollider
			// and backWheelTransform.
			Set( handling, n.ToLower() + "WheelCollider", wheel );
			Set( handling, n.ToLower() + "WheelTransform", visual.transform );
		}
		var follow = Obj( "CarCamera", null, 20, 5, -8 ).AddComponent<Follow>();
		follow.target = car;
		follow.followTarget = true;
		// Skidmarks is the object WheelSkidmarks finds to add marks to.
		Obj( "Skidmarks" ).AddComponent<Skidmarks>();
	}

	/// <summary>An enemy soldier: hit sounds, health bar, muzzle, blood, a ray point and a raycaster aimed at the player.</summary>
	static Enemy Soldier( string name, GameObject wave, float x, float y, float z, GameObject player, GameObject[] prefabs, Image bar )
	{
		var o = Obj( name, wave, x, y, z );
		o.tag = "Enemy";
		Box( o, 1, 2, 1 );
		Sound( o, "enemy" );
		o.AddComponent<Animation>();
		// The LookTowards starts disabled, so the soldier does not turn toward the player until it
		// is enabled.
		var look = o.AddComponent<LookTowards>();
		look.Target = player;
		look.RotationSpeed = 3;
		look.enabled = false;
		var e = o.AddComponent<Enemy>();
		var animation = o.AddComponent<EnemyAnimationController>();
		animation.before = "stand_up";
		animation.idle = "idle";
		animation.firing = "fire";
		animation.dying = "die";
		// The eleven sprites health_0 to health_10 are indexed by health level, and the bar starts
		// at the full one, index 10.
		e.healthBarTex = Enumerable.Range( 0, 11 ).Select( i => Asset<Sprite>( "health_" + i ) ).ToArray();
		e.healthBarObj = Obj( "HealthBar", o, 0, 2.5f, 0 );
		e.healthBarObj.AddComponent<SpriteRenderer>().sprite = e.healthBarTex[10];
		e.bullet = prefabs[0];
		e.LeftOvers = prefabs[1];
		e.fireSound = Asset<AudioClip>( "fire" );
		e.BulletHitSound = Asset<AudioClip>( "bullet_hit" );
		e.BatHitSound = Asset<AudioClip>( "bat_hit" );
		e.headShot = Asset<AudioClip>( "headshot" );
		e.Muzzle = Obj( "Muzzle", o, 0, 1.5f, 0.6f, false );
		e.bloodSplash = Obj( "BloodSplash", o, 0, 1, 0, false );
		e.progressBar = bar;
		e.progressAmount = 0.5f;
		e.dieInTime = 2;
		e.InitialRange = 30;
		e.PauseTime = 3;
		Obj( "RayPoint", o, 0, 0.5f, 0.6f );
		var ray = Obj( "Raycaster", o, 0, 0.5f, 0 ).AddComponent<EnemyRaycaster>();
		ray.target = player;
		// The raycaster's Range of 30 matches the soldier's InitialRange.
		ray.Range = 30;
		return e;
	}
}
