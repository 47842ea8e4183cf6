/*
 * Checks the game's smaller scripts one at a time, each on a scene built for the test, by passing
 * time with Engine.Run and Engine.Frame and then reading positions, sounds, children and flags.
 * Clicks reach the buttons through SendMessage("OnClick"), and landings come from Engine.Collide
 * with a Solid ground.
 */
using UnityEngine;
using Xunit;

public class ObjectsTests : SceneTest
{
	[Fact]
	public void CameraShakesForItsTimeAroundTheRestPositionThenSnapsBackReady()
	{
		Vector3 rest = new Vector3(1, 2, 3);
		CameraShake cam = Engine.Load<CameraShake>("Main Camera", c => { c.shake = 0.5f; c.transform.localPosition = rest; });
		// Shaking lasts the 0.5 s shake time. It is still on at 0.4 s with an offset up to
		// shakeAmount, and off by 0.6 s at the rest position, with shake restored for the next
		// round.
		cam.isStartShake = true;
		Engine.Run(0.4f);
		Assert.True(cam.isStartShake);
		Assert.InRange((cam.transform.localPosition - rest).magnitude, 0.0001f, cam.shakeAmount);
		Engine.Run(0.2f);
		Assert.False(cam.isStartShake);
		Assert.Equal(rest, cam.transform.localPosition);
		Assert.Equal(0.5f, cam.shake);
	}

	[Fact]
	public void BirdCriesOnItsIntervalWhileSoundsAreOnFlagsFallingAndFreezesOnLanding()
	{
		// A fixed 1 s interval gives two cries within 1.1 s, then none once SoundsActive is 0.
		Bird bird = Engine.Load<Bird>("Bird", b => { b.minInterval = b.maxIntercal = 1; b.Clip = Clip("cry"); });
		AudioSource audio = bird.gameObject.AddComponent<AudioSource>();
		Animator animator = bird.gameObject.AddComponent<Animator>();
		Rigidbody body = bird.gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		Engine.Run(1.1f);
		Assert.Equal(2, audio.played.Count);
		PlayerPrefs.SetInt("SoundsActive", 0);
		Engine.Run(1.1f);
		Assert.Equal(2, audio.played.Count);

		// A downward velocity sets isFalling on the next frame; landing then freezes rotation.
		body.velocity = new Vector3(0, -2, 0);
		Engine.Frame();
		Assert.True(animator.GetBool("isFalling"));
		bird.gameObject.AddComponent<Collider>();
		Engine.Collide(bird.gameObject, Solid("Ground"));
		Assert.True(body.freezeRotation);
	}

	[Fact]
	public void PauseStopsTimeAndResumeUndoesItHomeAndRestartLoadTheirLevels()
	{
		ButtonGUIManagement pause = Engine.Load<ButtonGUIManagement>("Pause", b => b.buttonType = enumButtonType.Pause);
		ButtonGUIManagement resume = Engine.Load<ButtonGUIManagement>("Resume", b => b.buttonType = enumButtonType.Resume);
		pause.PauseButton = resume.PauseButton = pause.gameObject;
		pause.ResumeButton = resume.ResumeButton = resume.gameObject;
		resume.gameObject.SetActive(false);

		// While paused, 1 s of Run leaves Time.time at 0; resume lets it advance and swaps which
		// button is shown.
		pause.SendMessage("OnClick");
		Engine.Run(1);
		Assert.Equal(0, Time.time);
		Assert.True(resume.gameObject.activeSelf);
		Assert.False(pause.gameObject.activeSelf);
		resume.SendMessage("OnClick");
		Engine.Frame();
		Assert.True(Time.time > 0);
		Assert.True(pause.gameObject.activeSelf);
		Assert.False(resume.gameObject.activeSelf);

		Time.timeScale = 0;
		// Home restores timeScale to 1 even from 0 and loads Entry_Page; a frame later the old
		// pause object no longer exists.
		Engine.Load<ButtonGUIManagement>("Home", b => b.buttonType = enumButtonType.Home).SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Entry_Page", Application.loadedLevelName);
		Engine.Frame();
		Assert.False(pause);
		Engine.Load<ButtonGUIManagement>("Restart", b => b.buttonType = enumButtonType.Restart).SendMessage("OnClick");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void AboutJoinsTheCleanedVersionsAndPatchVersionGivesTheNewer()
	{
		About about = Engine.Load<About>("About", a => a.verQualatra = 112.3f);
		Assert.Equal("vakc=112.3&vaam=940and781GoogleADv313&vaac=20161216Unity306&vaym=171019&vaap=UnityServices&vakcva=121&vawa=20160105&vagps=980", about.alltogether);
		// patchVersion gives the newer of verQualatra and 112.1: 112.3 stays, and 111.9 becomes
		// 112.1.
		Assert.Equal(112.3f, about.patchVersion());
		about.verQualatra = 111.9f;
		Assert.Equal(112.1f, about.patchVersion());
	}

	[Fact]
	public void MoverPingPongsFiveUnitsFromStartPlusDistance()
	{
		// Only x moves; y keeps its start value 2.
		LeftRightMover mover = Engine.Load<LeftRightMover>("Mover", m => m.transform.position = new Vector3(1, 2, 0));
		Engine.Run(2);
		Assert.Equal(6, mover.transform.position.x, 3);
		Engine.Run(5);
		Assert.Equal(7, mover.transform.position.x, 3);
		Assert.Equal(2, mover.transform.position.y);
	}

	[Fact]
	public void ShooterParentsACopyEveryDelayAndRunsOneLoopAfterReEnable()
	{
		WorldSpaceMessagesCSharp projectile = Engine.Prefab("Message").AddComponent<WorldSpaceMessagesCSharp>();
		WorldSpaceShooter shooter = Engine.Load<WorldSpaceShooter>("Shooter", s => s.projectile = projectile);
		Engine.Frame();
		// The first shot comes on the first frame and is a copy rather than the prefab, parented
		// under the shooter.
		Assert.Equal(1, shooter.transform.childCount);
		Assert.NotSame(projectile, shooter.transform.GetChild(0).GetComponent<WorldSpaceMessagesCSharp>());
		Engine.Run(1.1f);
		Assert.Equal(2, shooter.transform.childCount);

		// While inactive nothing is shot; reactivating starts a fresh loop that adds two copies
		// within 1.1 s.
		shooter.gameObject.SetActive(false);
		Engine.Run(2);
		Assert.Equal(2, shooter.transform.childCount);
		shooter.gameObject.SetActive(true);
		Engine.Frame();
		Engine.Run(1.1f);
		Assert.Equal(4, shooter.transform.childCount);
	}

	[Fact]
	public void ItemIsListedWhileEnabledSpawnsItsParticleSoundsOnFirstFallAndThrowsForward()
	{
		GameObject particle = Engine.Prefab("Sparkle");
		AudioSource speaker = new GameObject("Speaker").AddComponent<AudioSource>();
		ItemsAttribute item = Engine.Load<ItemsAttribute>("Apple", i => { i.Partical = particle; i.FallSound = Clip("fall"); });
		item.gameObject.AddComponent<Collider>();
		Rigidbody body = item.gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		// Listed as soon as it loads; it leaves the list only once destroyed and a frame has
		// passed.
		Assert.Contains(item.gameObject, ItemsAttribute.items);

		// ThrowMe(100) sets a z velocity of 2 with an upward y of at most 2 and spawns one
		// Partical copy.
		item.StartCoroutine(item.ThrowMe(100));
		Engine.Frame();
		Assert.Equal(2, body.velocity.z, 3);
		Assert.InRange(body.velocity.y, 0, 2);
		Assert.Equal(1, Count("Sparkle"));

		GameObject ground = Solid("Ground");
		// Two ground contacts play the fall sound once; the item has no AudioSource, so the sound
		// is heard on Speaker, the scene's only one.
		Engine.Collide(item.gameObject, ground);
		Engine.Collide(item.gameObject, ground);
		Assert.Single(speaker.played);
		Object.Destroy(item.gameObject);
		Engine.Frame();
		Assert.DoesNotContain(item.gameObject, ItemsAttribute.items);
	}

	[Fact]
	public void Vec3BecomesTheSameVector3()
	{
		Assert.Equal(new Vector3(1.5f, -2, 3), Common.GetVector(new vec3 { x = 1.5f, y = -2, z = 3 }));
	}
}
