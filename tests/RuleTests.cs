/*
 * Edge cases of the rules, covering drop zones, carrying, the pickup delay, sensor range, laser
 * charge and cooldown, pause, and offscreen hint placement. Each test starts level 1 with
 * Arena.Begin, places robots or batteries directly, and plays the host before it checks the state.
 */
using UnityEngine;
using Xunit;
using static Arena;

public class RuleTests
{
	[Fact]
	public void ZonesTakeNothingFromTheOtherTeamAnEmptyRobotOrWhenFull()
	{
		Begin();
		Carrier blue = Get<Carrier>("Blue Robot");
		Get<Carrier>("Red Robot").PickUp(Find("Battery 6"));
		// Red carries a battery into Blue's zone at (-18, 0) and keeps it, while an empty Blue at
		// (-18, 10) wakes no turret.
		Put("Red Robot", -18, 0);
		Put("Blue Robot", -18, 10);
		Host.Play("");
		Assert.Equal(Find("Red Robot").transform, Find("Battery 6").transform.parent);
		Assert.False(Get<MissileLauncher>("Blue Turret 3").isOn);
		Assert.False(Get<MissileLauncher>("Blue Turret 4").isOn);
		blue.PickUp(Find("Battery 5"));
		Host.Play("");
		// After Battery 5 is delivered, the zone is full, so Battery 7 stays on Blue and the
		// scores stay at 1 and 0.
		blue.PickUp(Find("Battery 7"));
		Host.Play("");
		Assert.Equal(blue.transform, Find("Battery 7").transform.parent);
		Assert.Equal(1, Get<BlueTeamStatus>("HUD").score);
		Assert.Equal(0, Get<RedTeamStatus>("HUD").score);
	}

	[Fact]
	public void ACarrierRefusesAParentedObjectAndDropsNothingWhenEmpty()
	{
		Begin();
		Carrier blue = Get<Carrier>("Blue Robot");
		// With nothing carried, DropOff returns null. PickUp returns false for a battery already
		// parented to Red and leaves carriedObject null.
		Assert.Null(blue.DropOff());
		Get<Carrier>("Red Robot").PickUp(Find("Battery 6"));
		Assert.False(blue.PickUp(Find("Battery 6")));
		Assert.Null(blue.carriedObject);
	}

	[Fact]
	public void ADroppedBatteryCannotBeTakenForHalfASecond()
	{
		Begin();
		Carrier blue = Get<Carrier>("Blue Robot");
		blue.PickUp(Find("Battery 5"));
		blue.DropOff();
		// The robot is moved off and back onto the dropped battery. After 20 plays the battery is
		// still refused, and after 25 plays it is taken.
		Put("Blue Robot", -10, 10);
		Host.Play("20");
		Put("Blue Robot", -10, 0);
		Host.Play("");
		Assert.Null(blue.carriedObject);
		Put("Blue Robot", -10, 10);
		Host.Play("5");
		Put("Blue Robot", -10, 0);
		Host.Play("");
		Assert.Equal(Find("Battery 5"), blue.carriedObject);
	}

	[Fact]
	public void TheTargetIsTheNearestEnemyStrictlyInsideSensorRange()
	{
		Begin();
		EnemyTracking tower = Get<EnemyTracking>("Laser Tower");
		// Moving each robot changes which enemy the laser tower picks. In the third layout,
		// neither robot is strictly inside the range, so the result is null.
		Put("Blue Robot", 0, 20);
		Put("Red Robot", 0, 25);
		Assert.Equal(Find("Red Robot"), tower.getTarget());
		Put("Red Robot", 0, 10);
		Assert.Equal(Find("Blue Robot"), tower.getTarget());
		Put("Blue Robot", 0, -10);
		Assert.Null(tower.getTarget());
		Put("Blue Robot", -18, 0);
		Put("Red Robot", 10, 10);
		// Turret 3 likewise finds no target with Red at (10, 10).
		Assert.Null(Get<EnemyTracking>("Blue Turret 3").getTarget());
	}

	[Fact]
	public void LosingTheTargetCancelsTheChargeAndTheCooldownHoldsTheTower()
	{
		Begin();
		Put("Red Robot", 0, 25);
		Host.Play("50");
		Assert.Equal(1, Count("Charge(Clone)"));
		// Losing the target for 60 plays clears both the charge and the laser.
		Put("Red Robot", 0, -10);
		Host.Play("60");
		Assert.Equal(0, Count("Charge(Clone)") + Count("Laser(Clone)"));
		Put("Red Robot", 0, 25);
		Host.Play("50");
		// A loss of 5 plays restarts the charge, so 50 more plays give no laser and 53 beyond that
		// do.
		Put("Red Robot", 0, -10);
		Host.Play("5");
		Put("Red Robot", 0, 25);
		Host.Play("50");
		Assert.Equal(0, Count("Laser(Clone)"));
		Host.Play("53");
		Assert.Equal(1, Count("Laser(Clone)"));
		Put("Red Robot", 10, 40);
		// During the cooldown, the tower still faces 180 after 45 plays. Within 10 more plays it
		// turns toward Red at (10, 40).
		Host.Play("45");
		Assert.Equal(180, Heading("Laser Tower"), 1);
		Host.Play("10");
		Assert.True(Heading("Laser Tower") < 170);
	}

	[Fact]
	public void PauseTogglesAndNothingIsScoredOrWonWhilePaused()
	{
		Begin();
		// Two presses bring the time scale back to 1, and a third press pauses again.
		Host.Play("Pause");
		Host.Play("Pause");
		Assert.Equal(1, Time.timeScale);
		Host.Play("Pause");
		Assert.Equal(0, Time.timeScale);
		// While paused, a delivery at (-18, 0) scores nothing and Red's 5 points draw no win.
		// Unpausing draws "Red Wins!", and Blue's 5 points then add a second winner box.
		Get<Carrier>("Blue Robot").PickUp(Find("Battery 5"));
		Put("Blue Robot", -18, 0);
		Get<RedTeamStatus>("HUD").addPoints(5);
		Host.Play("5");
		Assert.Equal(0, Get<BlueTeamStatus>("HUD").score);
		Assert.False(Drawn("Wins!"));
		Host.Play("Pause");
		Assert.True(Drawn("Red Wins!"));
		Get<BlueTeamStatus>("HUD").addPoints(5);
		Host.Play("");
		Assert.True(Drawn("Red Wins!") && Drawn("Blue Wins!"));
	}

	[Fact]
	public void AnOffscreenBoxSitsAtTheEdgeTowardItsTurretInsideTheCamerasHalf()
	{
		Begin();
		OffscreenHint hint = Get<OffscreenHint>("Red Turret 3");
		hint.ShowHint("Red Team");
		// Each Red position puts the 50x50 box on the screen edge toward Turret 3. The x values
		// from 400 to 750 keep the box inside the right half of the 800-wide screen.
		float[] x = { 20, 20, 30, 10 }, z = { -15, 15, 0, 0 };
		string[] box = { "575,0", "575,550", "400,275", "750,275" };
		for (int i = 0; i < 4; i++)
		{
			Put("Red Robot", x[i], z[i]);
			Host.Play("");
			Assert.Contains("Box " + box[i] + " 50x50 Hint", GUI.draws);
		}
		// At (20, 2) the turret is on screen, so no box is drawn.
		Put("Red Robot", 20, 2);
		Host.Play("");
		Assert.False(Drawn("Hint"));
		Put("Red Robot", 10, 0);
		hint.DisableHint();
		hint.ShowHint("Red Team");
		Host.Play("");
		Assert.False(Drawn("Hint"));
	}
}
