/*
 * Checks enemy behaviour in Map_1 by sending commands through Do and reading back objects,
 * components, prefs and the log. Each test begins with Start, which clears prefs and the log and
 * reloads the scene, so scores and log lines never carry over from one test to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	[Fact]
	public void HealthBarFollowsHealthAndAHeadShotKillScoresOnce()
	{
		Start( "Map_1" );
		// 30 damage shows health_7. 61 more, 91 in all, shows health_0 without a death. The last 9
		// bring the total to 100 and kill it.
		Do( "send Enemy GotHit 30" );
		Assert.Equal( "health_7", C<SpriteRenderer>( "HealthBar" ).sprite.name );
		Assert.True( Logged( "sound: Enemy plays bullet_hit" ) );
		Do( "send Enemy GotHit 61" );
		Assert.Equal( "health_0", C<SpriteRenderer>( "HealthBar" ).sprite.name );
		Assert.False( Logged( "animation: Enemy plays die" ) );
		Do( "send Enemy HeadShot true", "send Enemy GotHit 9" );
		Assert.True( Logged( "animation: Enemy plays die" ) );
		Assert.Equal( 0.5f, Bar() );
		Assert.Equal( 100, PlayerPrefs.GetInt( "Score" ) );
		Assert.True( C<GUITexture>( "HeadshotText" ).enabled );
		Assert.True( O( "BloodSplash" ).activeSelf );
		Assert.True( O( "Pickup" ).activeSelf );
		// Half a second later the bar and score are unchanged and there is a single LeftOvers
		// clone, which shows the kill was counted once.
		Do( "wait 0.5" );
		Assert.Equal( 0.5f, Bar() );
		Assert.Equal( 100, PlayerPrefs.GetInt( "Score" ) );
		Assert.Single( Engine.Objects, o => o.name == "LeftOvers(Clone)" );
		Do( "wait 1.6" );
		Assert.Null( O( "Enemy" ) );
	}

	[Fact]
	public void CivilianAndMovingEnemyDie()
	{
		Start( "Map_1" );
		Do( "send Civilian GotHit 100", "send MovingEnemy GotHit 100" );
		Assert.False( C<MoveTowards>( "MovingEnemy" ).enabled );
		// At 1.1 s the civilian is gone but the moving enemy still exists.
		Do( "wait 1.1" );
		Assert.Null( O( "Civilian" ) );
		Assert.NotNull( O( "MovingEnemy" ) );
	}

	[Fact]
	public void TankIsDestroyed()
	{
		Start( "Map_1" );
		// The tank keeps its object but loses its tag, its Enemy component, its normal material
		// and its turret tracking.
		Do( "send Tank GotHit 300" );
		Assert.Equal( "", O( "Tank" ).tag );
		Assert.False( C<Enemy>( "Tank" ).enabled );
		Assert.Equal( "tank_burnt", C<MeshRenderer>( "Tank" ).material.name );
		Assert.False( C<LookTowards>( "Turret" ).enabled );
		Assert.NotNull( O( "TankExplosion(Clone)" ) );
	}

	[Fact]
	public void EnemyInRangeTurnsAndFiresAndOutOfRangeIdles()
	{
		Start( "Map_1" );
		var enemy = C<Enemy>( "Enemy" );
		Assert.True( enemy.isShootingAvailable );
		Assert.True( C<LookTowards>( "Enemy" ).enabled );
		// A yaw of 180 faces negative z, so the bullet below should land at a lower z than
		// RayPoint.
		Assert.Equal( 180, O( "Raycaster" ).transform.eulerAngles.y, 1 );
		Do( "wait 4.1" );
		var from = O( "RayPoint" ).transform.position;
		var bullet = O( "Bullet(Clone)" ).transform.position;
		Assert.Equal( 1, Vector3.Distance( from, bullet ), 3 );
		Assert.True( bullet.z < from.z );
		Assert.True( Logged( "sound: Enemy plays fire" ) );
		Assert.True( O( "Muzzle" ).activeSelf );
		Do( "wait 0.3" );
		Assert.False( O( "Muzzle" ).activeSelf );
		// Each 0.02 s wait lets a frame run so the enemy checks its range again.
		Do( "set Player Transform.position -24,1,36", "wait 0.02" );
		Assert.False( enemy.isShootingAvailable );
		Assert.Equal( "animation: Enemy plays idle", Last( "animation: Enemy " ) );
		Do( "set Player Transform.position 0,1,0", "wait 0.02" );
		Assert.True( enemy.isShootingAvailable );
		Do( "set Raycaster EnemyRaycaster.Range 10", "wait 0.02" );
		Assert.False( enemy.isShootingAvailable );
		Assert.False( C<LookTowards>( "Enemy" ).enabled );
		Assert.Equal( "animation: Enemy plays idle", Last( "animation: Enemy " ) );
		// While shooting is paused, Range is expected to stay at 10 despite the request for 30,
		// which takes effect about 3 s later.
		Do( "set Raycaster EnemyRaycaster.Range 30", "set Enemy Enemy.pauseShooting true", "wait 0.02" );
		Assert.Equal( 10, C<EnemyRaycaster>( "Raycaster" ).Range );
		Do( "wait 3" );
		Assert.Equal( 30, C<EnemyRaycaster>( "Raycaster" ).Range );
	}

	[Fact]
	public void MovingEnemyStepsTowardItsTargetOnFiringAndBackOnIdle()
	{
		Start( "Map_1" );
		var moving = O( "MovingEnemy" ).transform;
		// Disabling MoveTowards leaves only the animation commands to move the enemy along z.
		Do( "set MovingEnemy MoveTowards.enabled false", "send MovingEnemy ApplyAnimation Firing" );
		Assert.Equal( "animation: MovingEnemy plays run", Last( "animation: MovingEnemy " ) );
		var z = moving.position.z;
		Assert.True( z < 25 );
		// A repeated Firing plays fire rather than run, so the forward step happens only once.
		Do( "wait 2.3", "send MovingEnemy ApplyAnimation Firing" );
		Assert.Equal( "animation: MovingEnemy plays fire", Last( "animation: MovingEnemy " ) );
		// Idle walks it back to a higher z, then after 2.1 s it idles.
		Do( "send MovingEnemy ApplyAnimation Idle" );
		Assert.Equal( "animation: MovingEnemy plays run_back", Last( "animation: MovingEnemy " ) );
		Assert.True( moving.position.z > z );
		Do( "wait 2.1" );
		Assert.Equal( "animation: MovingEnemy plays idle", Last( "animation: MovingEnemy " ) );
		Do( "send Enemy ChangeIdleAnimation", "set Raycaster EnemyRaycaster.Range 10", "wait 0.02" );
		Assert.Equal( "animation: Enemy plays MG_Combat_mode_staynig", Last( "animation: Enemy " ) );
	}

	[Fact]
	public void BarrelExplodesAndKillsItsEnemies()
	{
		Start( "Map_1" );
		// The explosion also kills the moving enemy, which is gone within 2.1 s.
		Do( "send Barrel Explode" );
		Assert.Null( O( "Barrel" ) );
		Assert.NotNull( O( "Explosion(Clone)" ) );
		Assert.True( Logged( "sound: explosion at (8, 0.5, 22)" ) );
		Assert.True( Logged( "animation: MovingEnemy plays die" ) );
		Do( "wait 2.1" );
		Assert.Null( O( "MovingEnemy" ) );
	}

	[Fact]
	public void SoundOffSilencesEnemies()
	{
		// A Sound pref of 1 means sound off: the audio sources start disabled and firing logs no
		// sound.
		Start( "Map_1", ( "Sound", 1 ) );
		Assert.False( C<AudioSource>( "Enemy" ).enabled );
		Assert.False( C<AudioSource>( "Tank" ).enabled );
		Do( "wait 4.1" );
		Assert.False( Logged( "sound: Enemy plays fire" ) );
	}

	[Fact]
	public void BodyShotTextPlaysItsSoundOnceAndHides()
	{
		Start( "Map_1" );
		// A body-shot kill scores 10 against the head shot's 100, and its text's sound plays
		// exactly once.
		Do( "send Enemy BodyShot true", "send Enemy GotHit 100", "wait 1" );
		Assert.Equal( 10, PlayerPrefs.GetInt( "Score" ) );
		Assert.True( C<GUITexture>( "BodyShotScore" ).enabled );
		Assert.Equal( 1, Engine.log.Count( l => l == "sound: BodyShotScore plays bodyshotscore" ) );
		Do( "wait 0.6" );
		Assert.False( C<GUITexture>( "BodyShotScore" ).enabled );
	}
}
