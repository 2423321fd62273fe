/*
 * Drives the store as a player would, from the main menu's Store button to a gun tab or to the
 * armour page. It checks what buying and equipping do to coins, gold and the bought and equipped
 * records. It also checks which of the buy, equip and equipped buttons are showing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class StoreTests
{
	/// <summary>A gun page as a player reaches it: the main menu's Store button, then that page's tab on Guns.</summary>
	static void Page(Action<Ak47Menu> tab, int coins, int unlocked)
	{
		Menu();
		GameRecord.CollectedCoins = coins;
		StoreRecord.UnlockedWeapon = unlocked;
		Tap<MainMenuUI>(m => m.StoreButton());
		Tap(tab);
	}

	/// <summary>
	/// Returns the active flags in buy, equip, equipped order to match the expected arrays.
	/// </summary>
	static bool[] Buttons(Button buy, Button equip, Button equipped)
	{
		return new[] { buy.gameObject.activeSelf, equip.gameObject.activeSelf, equipped.gameObject.activeSelf };
	}

	/// <summary>
	/// The AK47 costs 500. With 600 coins it is still locked below weapon 4, and with 400 coins at
	/// weapon 4 the player cannot afford it. Either way nothing is bought and only the buy button
	/// shows.
	/// </summary>
	[Theory]
	[InlineData(600, 3)]
	[InlineData(400, 4)]
	public void Ak47LockedOrShortOfCoinsChangesNothing(int coins, int unlocked)
	{
		Page(x => x.Ak47Button(), coins, unlocked);
		Ak47Menu p = Find<Ak47Menu>();
		Tap<Ak47Menu>(x => x.BuyButtonFunc());
		Assert.Equal(0, StoreRecord.Ak47Bought);
		Assert.Equal(coins, GameRecord.CollectedCoins);
		Assert.Equal(new[] { true, false, false }, Buttons(p.BuyButton, p.EquipButton, p.EquipedButton));
	}

	[Fact]
	public void Ak47BoughtThenEquippedAsGunFour()
	{
		Page(x => x.Ak47Button(), 600, 4);
		Ak47Menu p = Find<Ak47Menu>();
		// 600 coins less the 500 price leaves 100. Equipping makes it gun 4 and shows a
		// non-interactable equipped button.
		Tap<Ak47Menu>(x => x.BuyButtonFunc());
		Assert.Equal(1, StoreRecord.Ak47Bought);
		Assert.Equal(100, GameRecord.CollectedCoins);
		Assert.Equal(new[] { false, true, false }, Buttons(p.BuyButton, p.EquipButton, p.EquipedButton));
		Tap<Ak47Menu>(x => x.EquipButtonFunc());
		Assert.Equal(4, StoreRecord.EquipedGun);
		Assert.True(p.EquipedButton.gameObject.activeSelf && !p.EquipedButton.interactable);
		// Reopening the AK47 tab shows only the equipped button. The unbought bazooka page shows
		// only the buy button.
		Tap<Ak47Menu>(x => x.Ak47Button());
		p = Find<Ak47Menu>();
		Assert.Equal(new[] { false, false, true }, Buttons(p.BuyButton, p.EquipButton, p.EquipedButton));
		Tap<Ak47Menu>(x => x.BazukaButton());
		BazukaMenu b = Find<BazukaMenu>();
		Assert.Equal(new[] { true, false, false }, Buttons(b.BuyButton, b.EquipButton, b.EquipedButton));
	}

	[Fact]
	public void BazookaBoughtAt2000ThenEquippedAsGunFive()
	{
		// 1999 coins are one short of the 2000 price. At 2500 the purchase goes through and leaves
		// 500.
		Page(x => x.BazukaButton(), 1999, 5);
		Tap<BazukaMenu>(x => x.BuyButtonFunc());
		Assert.Equal(0, StoreRecord.BazukaBought);
		GameRecord.CollectedCoins = 2500;
		Tap<BazukaMenu>(x => x.BuyButtonFunc());
		Assert.Equal(1, StoreRecord.BazukaBought);
		Assert.Equal(500, GameRecord.CollectedCoins);
		Tap<BazukaMenu>(x => x.EquipButtonFunc());
		Assert.Equal(5, StoreRecord.EquipedGun);
		Tap<BazukaMenu>(x => x.BazukaButton());
		BazukaMenu b = Find<BazukaMenu>();
		Assert.Equal(new[] { false, false, true }, Buttons(b.BuyButton, b.EquipButton, b.EquipedButton));
	}

	[Fact]
	public void ArmourShopShowsPricesAndSellsEachArmourForCoinsAndGold()
	{
		Menu();
		GameRecord.CollectedCoins = 3000;
		StoreRecord.CollectedGold = 12;
		Open("StoreMenu");
		ArmorPrefab a = Find<ArmorPrefab>();
		// The three armours cost 300, 900 and 1800 coins plus 2, 4 and 6 gold, so 3000 coins and
		// 12 gold buy all three and leave nothing. Each buy follows selecting that armour's page
		// with button2 or button3. The background shown follows the selected page.
		Assert.Equal(new[] { "300", "900", "1800", "2", "4", "6" },
			new[] { a.arm1cost.text, a.arm2cost.text, a.arm3cost.text, a.arm1Goldcost.text, a.arm2Goldcost.text, a.arm3Goldcost.text });
		Tap<ArmorPrefab>(x => x.Armor1BuyButton());
		Tap<ArmorPrefab>(x => x.button2(2));
		Tap<ArmorPrefab>(x => x.Armor2BuyButton());
		Tap<ArmorPrefab>(x => x.button3(3));
		Tap<ArmorPrefab>(x => x.Armor3BuyButton());
		Assert.Equal(0, GameRecord.CollectedCoins);
		Assert.Equal(0, StoreRecord.CollectedGold);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { StoreRecord.boughtArmorBuller, StoreRecord.boughtArmorScutum, StoreRecord.boughtArmorParma });
		Assert.True(a.equipButtonparma.gameObject.activeSelf && !a.buyButtonparma.gameObject.activeSelf);
		Assert.True(a.BGs[3].gameObject.activeSelf && !a.BGs[1].gameObject.activeSelf && !a.BGs[2].gameObject.activeSelf);
		Tap<ArmorPrefab>(x => x.EquipParmabutton());
		Assert.Equal(3, StoreRecord.EquipedArmor);
		Tap<ArmorPrefab>(x => x.button1(1));
		Assert.True(a.equipButtonbuler.gameObject.activeSelf && a.BGs[1].gameObject.activeSelf);
		Tap<ArmorPrefab>(x => x.EquipBullerbutton());
		Assert.Equal(1, StoreRecord.EquipedArmor);
		Assert.True(a.equipedButtonbuler.gameObject.activeSelf);
	}

	[Fact]
	public void ArmourShortOfMoneyShowsThePopupAndTakesNothing()
	{
		Menu();
		// Scutum needs 900 coins and 4 gold, and 3 gold is short. The popup opens, nothing is
		// taken, and okbutton closes it.
		GameRecord.CollectedCoins = 1000;
		StoreRecord.CollectedGold = 3;
		Open("StoreMenu");
		ArmorPrefab a = Find<ArmorPrefab>();
		Assert.False(a.Moneypopup.gameObject.activeSelf);
		Tap<ArmorPrefab>(x => x.Armor2BuyButton());
		Assert.True(a.Moneypopup.gameObject.activeSelf);
		Assert.Equal(1000, GameRecord.CollectedCoins);
		Assert.Equal(3, StoreRecord.CollectedGold);
		Assert.Equal(0, StoreRecord.boughtArmorScutum);
		Tap<ArmorPrefab>(x => x.okbutton());
		Assert.False(a.Moneypopup.gameObject.activeSelf);
	}
}
