/*
 * Builds an IPS tower on level 1 and checks that clicking it shows an AttackRange widget sized
 * from its weapon's range, and that clicking the background collider hides it again.
 */
using UnityEngine;
using Xunit;

public class TowerAttackRangeTests
{
	[Fact]
	public void TappingATowerShowsItsAttackRangeSizedByItsWeaponAndTappingTheBackgroundHidesIt()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			lPlay.BuildTower("towerSocket_INNER_NETWORK(Clone)");
			string lTower = Play.World + "Towers/tower_IPS";
			Assert.False(lPlay.IsOn(lTower + "/AttackRange"));

			lPlay.Click(lTower);
			// One frame passes after the click before the range is checked, and the same wait
			// follows the background click.
			lPlay.Frames(1);
			Assert.True(lPlay.IsOn(lTower + "/AttackRange"));
			// The IPS weapon's range is 350: the ellipse is twice that across and half as high.
			UIWidget lRange = lPlay.Get<UIWidget>(lTower + "/AttackRange");
			Assert.Equal(700, lRange.width);
			Assert.Equal(350, lRange.height);

			lPlay.Click(Play.World + "Background/Collider");
			lPlay.Frames(1);
			Assert.False(lPlay.IsOn(lTower + "/AttackRange"));
		}
	}
}
