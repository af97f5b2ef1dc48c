/*
 * Checks the shop's buying, equipping and gem buying in scene 3, and the goals screen's rewards in
 * scene 4, through the Game driver. Each test starts from a fresh save, and the test reads the
 * results from the scripts' fields, the text dump and the file.
 */
using UnityEngine.UI;
using Xunit;

public class ShopGoalsTests
{
	[Fact]
	public void ShopSellsOnlyTheNextItemAndTakesItsPrice()
	{
		Game.Fresh();
		Game.Save();
		Game.Load(3);
		// Item 3 of panel 2 can't be bought before item 2, so the buy button, the parent of
		// buyequiptext, is hidden.
		Game.Run("wait 2", "click BtnSwitchPanel 2", "click UpdateSelector 3");
		ShopScript shop = Game.Get<ShopScript>();
		Assert.False(shop.buyequiptext.transform.parent.gameObject.activeSelf);
		Game.Run("click UpdateSelector 2");
		Assert.Equal("Buy", shop.buyequiptext.text);
		Assert.Equal("8500", shop.coinprice.text);
		Assert.Equal("10", shop.gemprice.text);

		// The item costs both 8500 coins and 10 gems: with 2000 coins the coins panel opens, and
		// with 9000 coins but 5 gems the gems panel opens and no coins are taken.
		Game.Run("click BuyBtnClick");
		Assert.True(shop.CoinsUnPanel.activeSelf);
		Stat.PCData.Coins = 9000;
		Game.Run("click BuyBtnClick");
		Assert.True(shop.GemsUnPanel.activeSelf);
		Assert.Equal(9000, Stat.PCData.Coins);
		Stat.PCData.Gems = 12;
		Game.Run("click BuyBtnClick");
		// Buying takes both prices: 9000 - 8500 = 500 coins and 12 - 10 = 2 gems; the item is then
		// owned, equipped and shown on the dress.
		TPCDataSave save = Game.File();
		Assert.Equal(500, save.Coins);
		Assert.Equal(2, save.Gems);
		Assert.Equal(2, save.Equipped[2]);
		Assert.Equal(2, save.UnlockedItem[2]);
		Assert.True(shop.dress._sword[2].activeSelf);
		Assert.False(shop.dress._sword[1].activeSelf);
		Assert.Equal("Unequip", shop.buyequiptext.text);

		// A second click unequips it; the item equipped on panel 0 can't be taken off, so the
		// panel refuses.
		Game.Run("click BuyBtnClick");
		Assert.Equal(0, Stat.PCData.Equipped[2]);
		Game.Run("click BtnSwitchPanel 0", "click BuyBtnClick");
		Assert.True(shop.NoUneqPanel.activeSelf);
		Assert.Equal(0, Stat.PCData.Equipped[0]);
		Assert.True(shop.dress._top[0].activeSelf);

		// A gem costs 100 coins: 500 becomes 400, and 2 gems become 3; with 50 coins the buy is
		// refused.
		Game.Run("click BuyGemsClick");
		Assert.Equal("400", shop.MyCoinAmount.text);
		Assert.Equal("3", shop.MyGemAmount.text);
		shop.CoinsUnPanel.SetActive(false);
		Stat.PCData.Coins = 50;
		Game.Run("click BuyGemsClick");
		Assert.True(shop.CoinsUnPanel.activeSelf);
		Assert.Equal(3, Game.File().Gems);

		Game.Run("click BackToGame");
		Assert.True(shop.LoadingTxt.activeSelf);
		Game.Run("wait 2");
		Assert.Equal(1, Game.Scene);
	}

	[Fact]
	public void FullGoalsPayTheirRewardAndFourClaimsOpenTheNextTier()
	{
		Game.Fresh();
		// The save fills the first tier's goals, except armor, bought once of 2.
		Game.Save(s => { s.Stat_Distance = 1500; s.Stat_KillAny = 50; s.Stat_JumpHole = 100; s.Stat_BuyArmor = 1; });
		Game.Load(1);
		Game.Run("wait 2", "click GoalsBtnPress", "wait 2");
		Assert.Equal(4, Game.Scene);
		Assert.Contains("text StatusT: 1500/1000\n", Game.Show());
		GoalsScript goals = Game.Get<GoalsScript>();
		Game.Run("click PressGoalBtn 3");
		Assert.False(goals.RewardBtn.gameObject.activeSelf);
		Assert.Equal("1/2", goals.ProgT.text);

		Stat.PCData.Stat_BuyArmor = 2;
		// Each claim pays 200 more than the last: 200 + 400 + 600 + 800 = 2000, on top of the 2000
		// coins a new save starts with.
		for (int goal = 0; goal < 4; goal++)
		{
			Game.Run("click PressGoalBtn " + goal);
			Assert.True(Game.Get<GoalsScript>().RewardBtn.gameObject.activeSelf);
			Game.Run("click ClaimRewardPress", "wait 0.05");
			Assert.Equal("You earned " + (goal + 1) * 200 + " coins!", Game.Get<GoalsScript>().EarnT.text);
		}
		TPCDataSave save = Game.File();
		Assert.Equal(4000, save.Coins);
		// The four claimed slots hold -2 and the next tier's first slot is live.
		Assert.Equal(new[] { -2, -2, -2, -2, 100 }, save.GoalsInt[0..5]);
		goals = Game.Get<GoalsScript>();
		Assert.True(goals.GoalLvl[1].activeSelf);
		Assert.False(goals.GoalLvl[0].activeSelf);
	}
}
