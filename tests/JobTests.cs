/*
 * Gameplay tests for level 1. Each test starts the arena, places objects or sets inputs, advances
 * the game with Host.Play, and then checks positions, headings, spawned clones, scores, time scale
 * and the GUI draw list.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Arena;

public class JobTests
{
	[Fact]
	public void TitleLoadsTheArenaOnAnyKey()
	{
		Host.Begin();
		Host.Play("2");
		// After "2" is played, the title is still showing, so no HUD has been created.
		Assert.Null(Find("HUD"));
		Host.Play("Jump");
		Host.Play("");
		// Once the arena runs, exactly two labels ending in "  0" must be drawn.
		Assert.Equal(2, GUI.draws.FindAll(d => d.StartsWith("Label") && d.EndsWith("  0")).Count);
	}

	[Fact]
	public void EachTeamsAxesMoveAndTurnOnlyItsRobot()
	{
		Begin();
		// Each check on the other robot confirms that one team's axis never moves or turns the
		// other team's robot. Red stays at x 10 while Blue reaches -8 facing 90. Red then reaches
		// 8 facing 270 while Blue holds -8.
		Host.Play("10 Horizontal_Kbd1=1");
		Assert.Equal(-8, At("Blue Robot").x, 3);
		Assert.Equal(90, Heading("Blue Robot"), 1);
		Assert.Equal(10, At("Red Robot").x, 3);
		Host.Play("10 Horizontal_Kbd2=-1");
		Assert.Equal(8, At("Red Robot").x, 3);
		Assert.Equal(270, Heading("Red Robot"), 1);
		Assert.Equal(-8, At("Blue Robot").x, 3);
	}

	[Fact]
	public void EachCameraLooksDownOnItsRobot()
	{
		Begin();
		Host.Play("5 Horizontal_Kbd1=1 Vertical_Kbd2=1");
		foreach (string team in new string[] { "Blue", "Red" })
		{
			Transform view = Find(team + " Team Camera").transform;
			// The camera must sit 10 units straight above its robot and look straight down. Its up
			// vector must point along world forward, so that world +z is up on the screen.
			Assert.True(Vector3.Distance(At(team + " Robot") + Vector3.up * 10, view.position) < 0.01f);
			Assert.True(Vector3.Distance(Vector3.down, view.forward) < 0.01f);
			Assert.True(Vector3.Distance(Vector3.forward, view.rotation * Vector3.up) < 0.01f);
		}
	}

	[Fact]
	public void DrivingIntoABatteryPicksItUp()
	{
		Begin();
		// Moving the battery to the origin at height 0.5 puts it in Blue's path. Once carried, it
		// sits at local (0, 0.5, 1) with physics frozen, and all five Blue markers light up.
		Get<Pickup>("Battery 5").pos = new Vector3(0, 0.5f, 0);
		Host.Play("30 Horizontal_Kbd1=1");
		Transform battery = Find("Battery 5").transform;
		Assert.Equal(Find("Blue Robot").transform, battery.parent);
		Assert.True(Vector3.Distance(new Vector3(0, 0.5f, 1), battery.localPosition) < 0.01f);
		Assert.True(battery.rigidbody.isKinematic);
		Assert.False(battery.rigidbody.detectCollisions);
		Assert.Equal(5, Markers("Blue Team"));
		Assert.Equal(0, Markers("Red Team"));
	}

	[Fact]
	public void DeliveringScoresAndWakesTheTurret()
	{
		Begin();
		Carrier blue = Get<Carrier>("Blue Robot");
		blue.PickUp(Find("Battery 5"));
		// The test treats (-18, 0) as Blue's zone for Turret 3, so one play delivers the battery.
		// The battery ends three parents below the turret, the score becomes 1 and the turret
		// plays "activate".
		Put("Blue Robot", -18, 0);
		Host.Play("");
		Assert.Null(blue.carriedObject);
		Assert.Equal(Find("Blue Turret 3").transform, Find("Battery 5").transform.parent.parent.parent);
		Assert.Equal(1, Get<BlueTeamStatus>("HUD").score);
		Assert.True(Get<MissileLauncher>("Blue Turret 3").isOn);
		Assert.Equal("activate", Find("Blue Turret 3").animation.playing);
		Assert.Equal(0, Markers("Blue Team"));
		// With one turret powered, a new pickup lights 4 Blue markers instead of 5.
		blue.PickUp(Find("Battery 7"));
		Assert.Equal(4, Markers("Blue Team"));
	}

	[Fact]
	public void AWokenTurretTurnsToTheNearestEnemyAndBackHome()
	{
		Begin();
		Get<MissileLauncher>("Blue Turret 3").DropOff();
		Put("Red Robot", -10, 10);
		// With Red at (-10, 10), one play turns the turret from 90 to 86.4. After 14 plays it
		// faces 45. Moving Red to (10, 10) returns it to its home heading of 90 within 13 plays.
		Host.Play("");
		Assert.Equal(86.4, Heading("Blue Turret 3"), 1);
		Host.Play("14");
		Assert.Equal(45, Heading("Blue Turret 3"), 1);
		Assert.Equal(1, Count("Missile(Clone)"));
		Put("Red Robot", 10, 10);
		Host.Play("13");
		Assert.Equal(90, Heading("Blue Turret 3"), 1);
	}

	[Fact]
	public void ATurretFiresAtARobotDrivingAcrossItsView()
	{
		Begin();
		Get<MissileLauncher>("Blue Turret 3").DropOff();
		Put("Red Robot", -15, -6);
		Host.Play("50 Vertical_Kbd2=1");
		// The sum counts a missile still in flight or one that has already exploded, so it must
		// equal exactly one shot.
		Assert.Equal(1, Count("Missile(Clone)") + Count("Explosion(Clone)"));
	}

	[Fact]
	public void TheLaserStunsTheRobotItHitsAndKnocksItsBatteryLoose()
	{
		Begin();
		Carrier red = Get<Carrier>("Red Robot");
		red.PickUp(Find("Battery 6"));
		Put("Red Robot", 0, 25);
		// At (0, 25), the laser tower is still charging after 99 plays and has fired 5 plays
		// later. The hit knocks Red's battery loose.
		Host.Play("99");
		Assert.Equal(1, Count("Charge(Clone)"));
		Assert.Equal(0, Count("Laser(Clone)"));
		Host.Play("5");
		Assert.Equal(1, Count("Laser(Clone)"));
		Assert.Null(red.carriedObject);
		// While Red is stunned, 20 plays of its axis leave x at 0, and by then the laser clone is
		// gone. 30 more plays move Red right.
		Host.Play("20 Horizontal_Kbd2=1");
		Assert.Equal(0, At("Red Robot").x, 3);
		Assert.Equal(0, Count("Laser(Clone)"));
		Host.Play("30 Horizontal_Kbd2=1");
		Assert.True(At("Red Robot").x > 0);
	}

	[Fact]
	public void AMissileStunsTheRobotItHitsAndPushesItsBatteryAway()
	{
		Begin();
		Get<MissileLauncher>("Blue Turret 4").DropOff();
		Carrier red = Get<Carrier>("Red Robot");
		red.PickUp(Find("Battery 6"));
		Put("Red Robot", -12, 10);
		// Within 12 plays, the missile from Turret 4 is replaced by an explosion, and the battery
		// flies off faster than 1.
		Host.Play("12");
		Assert.Equal(0, Count("Missile(Clone)"));
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Null(red.carriedObject);
		Assert.True(Find("Battery 6").rigidbody.velocity.magnitude > 1);
		// The stun holds Red at z 10 through 40 plays of forward input. Red moves on afterwards.
		Host.Play("40 Vertical_Kbd2=1");
		Assert.Equal(10, At("Red Robot").z, 3);
		Host.Play("20 Vertical_Kbd2=1");
		Assert.True(At("Red Robot").z > 10);
	}

	[Fact]
	public void ATurretsMissileTurnsTowardItsTarget()
	{
		Begin();
		Get<MissileLauncher>("Blue Turret 3").DropOff();
		Put("Blue Robot", -10, -20);
		Put("Red Robot", 0, 0);
		Host.Play("");
		// With Red at the origin, the missile heads 90. After Red moves to (-10, 10), one play
		// turns the missile by 14.4 degrees, and 9 more take it below 80.
		Assert.Equal(90, Heading("Missile(Clone)"), 1);
		Put("Red Robot", -10, 10);
		Host.Play("");
		Assert.Equal(90 - 14.4, Heading("Missile(Clone)"), 1);
		Host.Play("9");
		Assert.True(Heading("Missile(Clone)") < 80);
	}

	[Fact]
	public void FireLaunchesAStraightMissileAtTheLaunchersRateButNotWhileStunned()
	{
		Begin();
		PlayerMovement red = Get<PlayerMovement>("Red Robot");
		// Red is stunned first, so only Blue's fire yields a missile. That missile flies straight
		// along x -10 and is past z 10 after 50 plays.
		red.StartCoroutine(red.Stun());
		Host.Play("50 Fire_Kbd1 Fire_Kbd2");
		Assert.Equal(1, Count("Missile(Clone)"));
		Assert.Equal(-10, At("Missile(Clone)").x, 3);
		Assert.True(At("Missile(Clone)").z > 10);
		Host.Play("60");
		Assert.Equal(0, Count("Missile(Clone)"));
		Assert.Equal(1, Count("Explosion(Clone)"));
		// Firing for 85 plays after the explosion still launches nothing, so the launcher's rate
		// has not elapsed. 10 more plays launch one missile.
		Host.Play("85 Fire_Kbd1");
		Assert.Equal(0, Count("Missile(Clone)"));
		Host.Play("10 Fire_Kbd1");
		Assert.Equal(1, Count("Missile(Clone)"));
	}

	[Fact]
	public void ReachingScoreToWinShowsTheWinnerAndRestartsAfterTwoSeconds()
	{
		Begin();
		// Five points reach the winning score. The win box is drawn and time slows to 0.3. The
		// score holds through 300 plays and is reset after 40 more, with the time scale back at 1.
		Get<BlueTeamStatus>("HUD").addPoints(5);
		Host.Play("");
		Assert.Contains("Box 0,250 800x100 Blue Wins!", GUI.draws);
		Assert.Equal(0.3f, Time.timeScale);
		Host.Play("300");
		Assert.Equal(5, Get<BlueTeamStatus>("HUD").score);
		Host.Play("40");
		Assert.Equal(0, Get<BlueTeamStatus>("HUD").score);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ThePauseMenuResumesShowsCreditsAndStartsANewGame()
	{
		Begin();
		AudioSource music = Find("HUD").audio;
		// Pausing stops time and drops the music from 0.5 to 0.2.
		Host.Play("Pause");
		Assert.Contains("Box 350,235 100x130 Game Paused", GUI.draws);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.2f, music.volume, 3);
		// The clicks hit menu buttons by screen point. (400, 345) opens the credits. (400, 300)
		// lies inside the 600x600 credits button and returns to the menu. (400, 285) resumes.
		// (400, 315) starts a new game with the score at 0.
		Host.Play("click=400,345");
		Assert.Contains("Button 100,0 600x600 Credits", GUI.draws);
		Host.Play("click=400,300");
		Host.Play("");
		Assert.Contains("Box 350,235 100x130 Game Paused", GUI.draws);
		Host.Play("click=400,285");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.5f, music.volume, 3);
		Get<BlueTeamStatus>("HUD").addPoints(1);
		Host.Play("Pause");
		Host.Play("click=400,315");
		Assert.Equal(0, Get<BlueTeamStatus>("HUD").score);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CarryingShowsBoxesForTheTeamsOffscreenTurretsInItsHalf()
	{
		Begin();
		Get<Carrier>("Blue Robot").PickUp(Find("Battery 5"));
		Host.Play("");
		List<string> boxes = GUI.draws.FindAll(d => d.EndsWith("Hint"));
		Assert.Equal(5, boxes.Count);
		// Splitting "Box x,y ..." on spaces and commas puts x at index 1. For Blue, every box must
		// start in 0 to 399, the left half of the 800-wide screen.
		Assert.All(boxes, b => Assert.InRange(float.Parse(b.Split(' ', ',')[1]), 0, 399));
	}
}
