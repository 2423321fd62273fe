/*
 * Holds the shop's fixed price and stat tables as constants, and the player's purchases, equipment
 * and per-weapon stats as static properties stored in PlayerPrefs so they persist between
 * sessions. Each property reads its key with a default used when the key is absent and writes
 * straight back on set. Some setters ignore values above a cap taken from totalWeapons, TotalArmor
 * or GameRecord.TotlalLevels; the rest store whatever they are given. Every member is static and
 * shares the PlayerPrefs store with GameRecord, so a PlayerPrefs.DeleteAll anywhere returns every
 * property here to its default.
 */
using UnityEngine;

public class StoreRecord {

/// <summary>
/// totalWeapons caps WeaponClicked, EquipedGun and UnlockedWeapon here, and GameRecord.SelectedGun;
/// TotalWeapon further down holds the same value, but no setter in this class reads it.
/// </summary>
public const int totalWeapons = 5;
/// <summary>
/// Coin prices for weapon slots 1 to 5 rise from 100 to 2000; the gold prices that follow go 2, 4,
/// 8, then grow by 4 to 12 and 16.
/// </summary>
public const int Weapon1Cost = 100;
public const int Weapon2Cost = 500;
public const int Weapon3Cost = 1000;
public const int Weapon4Cost = 1500;
public const int Weapon5Cost= 2000;
public const int Weapon1GoldCost = 2;
public const int Weapon2GoldCost = 4;
public const int Weapon3GoldCost = 8;
public const int Weapon4GoldCost = 12;
public const int Weapon5GoldCost = 16;
/// <summary>
/// Four armor tiers each have a coin and a gold price, while TotalArmor below is 3, and that value
/// is the cap SelectedArmor uses.
/// </summary>
public const int Armor1Cost =300;
public const int Armor2Cost = 900;
public const int Armor3Cost = 1800;
public const int Armor4Cost = 2400;
public const int Armor1GoldCost = 2;
public const int Armor2GoldCost = 4;
public const int Armor3GoldCost = 6;
public const int Armor4GoldCost = 8;
/// <summary>
/// Gold bundles cost multiples of 300 coins, and the four medipack prices run 250, 750, 1200 and
/// 1500.
/// </summary>
public const int Gold1Cost = 300;
public const int Gold2Cost = 600;
public const int Gold3Cost = 900;
public const int Medipack1Cost = 250;
public const int Medipack2Cost = 750;
public const int Medipack3Cost = 1200;
public const int Medipack4Cost = 1500;

/// <summary>
/// Fixed numbers kept apart from the per-weapon stored stats below; no property in this class reads
/// them.
/// </summary>
public const int Damage = 50;
public const int Range = 50;
public const int stability = 50;
public const int ReloadSpeed = 3;
public const int clipsize = 8;
/// <summary>
/// Pack prices scale at 100 per the number in the name up to Pack15 at 1500; Pack25 is 2000, which
/// works out to 80 each.
/// </summary>
public const int Pack1Cost = 100;
public const int Pack3Cost = 300;
public const int Pack5Cost = 500;
public const int Pack10Cost = 1000;
public const int Pack15Cost = 1500;
public const int Pack25Cost = 2000;
/// <summary>
/// Every stat has a base limit and an Up limit, all 100.0f; the stat setters below do not compare
/// against them, so values past 100 are stored unchanged.
/// </summary>
public const float DamageLimit = 100.0f;
public const float UpDamageLimit = 100.0f;
public const float RangeLimit = 100.0f;
public const float UpRangeLimit = 100.0f;
public const float ReloadSpeedLimit = 100.0f;
public const float UpReloadSpeedLimit = 100.0f;
public const float ClipSizeLimit = 100.0f;
public const float UpClipSizeLimit = 100.0f;
public const float ZoomLimit = 100.0f;
public const float UpZoomLimit = 100.0f;
public const float StabilityLimit = 100.0f;
public const float UpStabilityLimit = 100.0f;
public const int TotalArmor = 3;
public const int TotalWeapon = 5;

	public static int WeaponUnLockLevel
	{
		// Starts at 2 on a fresh save; a value above GameRecord.TotlalLevels, which is 15, is
		// ignored.
		get{return PlayerPrefs.GetInt ("WeaponUnLockLevel", 2);}
		set{ if(value <= GameRecord.TotlalLevels){ PlayerPrefs.SetInt ("WeaponUnLockLevel", value); }}
	}

	public static int SelectedArmor
	{
		get{return PlayerPrefs.GetInt ("SelectedArmor", 1);}
		// Accepts up to TotalArmor, 3, so setting 4 keeps the previous selection; a fresh save
		// reads 1.
		set{ if(value <= TotalArmor){ PlayerPrefs.SetInt ("SelectedArmor", value); }	}
	}

	public static int CollectedGold
	{
		// A fresh save reads 1 gold; unlike GameRecord.CollectedCoins, this setter has no range
		// check, so whatever the caller passes is saved.
		get{return PlayerPrefs.GetInt ("CollectedGold", 1);}
		set{PlayerPrefs.SetInt ("CollectedGold", value);}
	}

	public static int WeaponClicked
	{
		get{return PlayerPrefs.GetInt ("WeaponClicked", 1);}
		// Values up to totalWeapons, 5, are stored; a fresh save reads 1.
		set{ if(value <= totalWeapons){ PlayerPrefs.SetInt ("WeaponClicked", value); }	}
	}

	public static int PistolBulletsCount
	{
		// Each of the five ammo counters reads 1 on a fresh save and stores any value without a
		// check.
		get{return PlayerPrefs.GetInt ("PistolBulletsCount", 1);}
		set{PlayerPrefs.SetInt ("PistolBulletsCount", value);}
	}

	public static int SniperBulletsCount
	{
		get{return PlayerPrefs.GetInt ("SniperBulletsCount", 1);}
		set{PlayerPrefs.SetInt ("SniperBulletsCount", value);}
	}

	public static int MiniGunBulletsCount
	{
		get{return PlayerPrefs.GetInt ("MiniGunBulletsCount", 1);}
		set{PlayerPrefs.SetInt ("MiniGunBulletsCount", value);}
	}

	public static int Ak47BulletsCount
	{
		get{return PlayerPrefs.GetInt ("Ak47BulletsCount", 1);}
		set{PlayerPrefs.SetInt ("Ak47BulletsCount", value);}
	}
	public static int BazukaBulletsCount
	{
		get{return PlayerPrefs.GetInt ("BazukaBulletsCount", 1);}
		set{PlayerPrefs.SetInt ("BazukaBulletsCount", value); }
	}

	public static int EquipedGun
	{
		// The stored key begins with a lowercase e while the property does not; renaming the
		// property is harmless, but changing the key string makes existing saves read back the
		// default of 1. GameRecord.SelectedGun, by contrast, defaults to 0.
		get{return PlayerPrefs.GetInt ("equipedGun", 1);}
		set{ if(value <= totalWeapons){ PlayerPrefs.SetInt ("equipedGun", value); }	}
	}

	public static int UnlockedWeapon
	{
		get{return PlayerPrefs.GetInt ("UnlockedWeapon", 1);}
		// Defaults to 1 and is capped at totalWeapons, so 6 or more is ignored.
		set{ if(value <= totalWeapons){ PlayerPrefs.SetInt ("UnlockedWeapon", value); }	}
	}

	public static int CollectedMedipacks
	{
		// The key is lowercase-initial, like equipedGun; negative counts are dropped, so spending
		// medipacks through this setter cannot leave a negative stock.
		get{return PlayerPrefs.GetInt ("collectedMedipacks", 0);}
		set{ if(value >=0){ PlayerPrefs.SetInt ("collectedMedipacks", value); }	}
	}
	public static int Ak47Bought
	{
		// The four weapon purchase flags each read 0 on a fresh save and store any value without a
		// check.
		get{return PlayerPrefs.GetInt ("Ak47Bought", 0);}
		set{PlayerPrefs.SetInt ("Ak47Bought", value);}
	}

	public static int sniperBought
	{
		get{return PlayerPrefs.GetInt ("sniperBought", 0);}
		set{PlayerPrefs.SetInt ("sniperBought", value);}
	}
	public static int MiniGunBought
	{
		get{return PlayerPrefs.GetInt ("MiniGunBought", 0);}
		set{PlayerPrefs.SetInt ("MiniGunBought", value);}
	}

	public static int BazukaBought
	{
		get{return PlayerPrefs.GetInt ("BazukaBought", 0);}
		set{ PlayerPrefs.SetInt ("BazukaBought", value); }
	}

	public static float Damage_1
	{
		// Damage keys are stored in lowercase form, damage_N and upDamage_N, unlike the other
		// stats, whose keys match their property names; editing a key string orphans saved values.
		// Each base stat defaults to 10 and its Up counterpart to 20.
		get{return PlayerPrefs.GetFloat ("damage_1", 10);}
		set{PlayerPrefs.SetFloat ("damage_1", value);}
	}

	public static float UpDamage_1
	{
		get{return PlayerPrefs.GetFloat ("upDamage_1", 20);}
		set{PlayerPrefs.SetFloat ("upDamage_1", value);}
	}

	public static float Damage_2
	{
		get{return PlayerPrefs.GetFloat ("damage_2", 10);}
		set{PlayerPrefs.SetFloat ("damage_2", value);}
	}

	public static float UpDamage_2
	{
		get{return PlayerPrefs.GetFloat ("upDamage_2", 20);}
		set{PlayerPrefs.SetFloat ("upDamage_2", value);}
	}

	public static float Damage_3
	{
		get{return PlayerPrefs.GetFloat ("damage_3", 10);}
		set{PlayerPrefs.SetFloat ("damage_3", value);}
	}

	public static float UpDamage_3
	{
		get{return PlayerPrefs.GetFloat ("upDamage_3", 20);}
		set{PlayerPrefs.SetFloat ("upDamage_3", value);}
	}
	
	public static float Damage_4
	{
		get{return PlayerPrefs.GetFloat ("damage_4", 10);}
		set{PlayerPrefs.SetFloat ("damage_4", value);}
	}

	public static float UpDamage_4
	{
		get{return PlayerPrefs.GetFloat ("upDamage_4", 20);}
		set{PlayerPrefs.SetFloat ("upDamage_4", value);}
	}

	public static float Damage_5
	{
		get{return PlayerPrefs.GetFloat ("damage_5", 10);}
		set{PlayerPrefs.SetFloat ("damage_5", value);}
	}

	public static float UpDamage_5
	{
		get{return PlayerPrefs.GetFloat ("upDamage_5", 20);}
		set{PlayerPrefs.SetFloat ("upDamage_5", value);}
	}

	/// <summary>
	/// Range, Reload and Body follow the same pattern as Damage: a base of 10 and an Up value of 20
	/// for each of slots 1 to 5.
	/// </summary>
	public static float Range_1
	{
		get{return PlayerPrefs.GetFloat ("Range_1", 10);}
		set{PlayerPrefs.SetFloat ("Range_1", value);}
	}

	public static float UpRange_1
	{
		get{return PlayerPrefs.GetFloat ("UpRange_1", 20);}
		set{PlayerPrefs.SetFloat ("UpRange_1", value);}
	}

	public static float Range_2
	{
		get{return PlayerPrefs.GetFloat ("Range_2", 10);}
		set{PlayerPrefs.SetFloat ("Range_2", value);}
	}

	public static float UpRange_2
	{
		get{return PlayerPrefs.GetFloat ("UpRange_2", 20);}
		set{PlayerPrefs.SetFloat ("UpRange_2", value);}
	}

	public static float Range_3
	{
		get{return PlayerPrefs.GetFloat ("Range_3", 10);}
		set{PlayerPrefs.SetFloat ("Range_3", value);}
	}

	public static float UpRange_3
	{
		get{return PlayerPrefs.GetFloat ("UpRange_3", 20);}
		set{PlayerPrefs.SetFloat ("UpRange_3", value);}
	}

	public static float Range_4
	{
		get{return PlayerPrefs.GetFloat ("Range_4", 10);}
		set{PlayerPrefs.SetFloat ("Range_4", value);}
	}

	public static float UpRange_4
	{
		get{return PlayerPrefs.GetFloat ("UpRange_4", 20);}
		set{PlayerPrefs.SetFloat ("UpRange_4", value);}
	}

	public static float Range_5
	{
		get{return PlayerPrefs.GetFloat ("Range_5", 10);}
		set{PlayerPrefs.SetFloat ("Range_5", value);}
	}

	public static float UpRange_5
	{
		get{return PlayerPrefs.GetFloat ("UpRange_5", 20);}
		set{PlayerPrefs.SetFloat ("UpRange_5", value);}
	}

	public static float Reload_1
	{
		get{return PlayerPrefs.GetFloat ("Reload_1", 10);}
		set{PlayerPrefs.SetFloat ("Reload_1", value);}
	}

	public static float UpReload_1
	{
		get{return PlayerPrefs.GetFloat ("UpReload_1", 20);}
		set{PlayerPrefs.SetFloat ("UpReload_1", value);}
	}

	public static float Reload_2
	{
		get{return PlayerPrefs.GetFloat ("Reload_2", 10);}
		set{PlayerPrefs.SetFloat ("Reload_2", value);}
	}

	public static float UpReload_2
	{
		get{return PlayerPrefs.GetFloat ("UpReload_2", 20);}
		set{PlayerPrefs.SetFloat ("UpReload_2", value);}
	}

	public static float Reload_3
	{
		get{return PlayerPrefs.GetFloat ("Reload_3", 10);}
		set{PlayerPrefs.SetFloat ("Reload_3", value);}
	}

	public static float UpReload_3
	{
		get{return PlayerPrefs.GetFloat ("UpReload_3", 20);}
		set{PlayerPrefs.SetFloat ("UpReload_3", value);}
	}
	
	public static float Reload_4
	{
		get{return PlayerPrefs.GetFloat ("Reload_4", 10);}
		set{PlayerPrefs.SetFloat ("Reload_4", value);}
	}

	public static float UpReload_4
	{
		get{return PlayerPrefs.GetFloat ("UpReload_4", 20);}
		set{PlayerPrefs.SetFloat ("UpReload_4", value);}
	}

	public static float Reload_5
	{
		get{return PlayerPrefs.GetFloat ("Reload_5", 10);}
		set{PlayerPrefs.SetFloat ("Reload_5", value);}
	}

	public static float UpReload_5
	{
		get{return PlayerPrefs.GetFloat ("UpReload_5", 20);}
		set{PlayerPrefs.SetFloat ("UpReload_5", value);}
	}

	/// <summary>
	/// Clip sizes start lower than the other stats: 4 for the base and 6 for the Up value in every
	/// slot.
	/// </summary>
	public static float Clipsize_1
	{
		get{return PlayerPrefs.GetFloat ("Clipsize_1", 4);}
		set{PlayerPrefs.SetFloat ("Clipsize_1", value);}
	}

	public static float UpClipsize_1
	{
		get{return PlayerPrefs.GetFloat ("UpClipsize_1", 6);}
		set{PlayerPrefs.SetFloat ("UpClipsize_1", value);}
	}

	public static float Clipsize_2
	{
		get{return PlayerPrefs.GetFloat ("Clipsize_2", 4);}
		set{PlayerPrefs.SetFloat ("Clipsize_2", value);}
	}

	public static float UpClipsize_2
	{
		get{return PlayerPrefs.GetFloat ("UpClipsize_2", 6);}
		set{PlayerPrefs.SetFloat ("UpClipsize_2", value);}
	}

	public static float Clipsize_3
	{
		get{return PlayerPrefs.GetFloat ("Clipsize_3", 4);}
		set{PlayerPrefs.SetFloat ("Clipsize_3", value);}
	}

	public static float UpClipsize_3
	{
		get{return PlayerPrefs.GetFloat ("UpClipsize_3", 6);}
		set{PlayerPrefs.SetFloat ("UpClipsize_3", value);}
	}

	public static float Clipsize_4
	{
		get{return PlayerPrefs.GetFloat ("Clipsize_4", 4);}
		set{PlayerPrefs.SetFloat ("Clipsize_4", value);}
	}

	public static float UpClipsize_4
	{
		get{return PlayerPrefs.GetFloat ("UpClipsize_4", 6);}
		set{PlayerPrefs.SetFloat ("UpClipsize_4", value);}
	}

	public static float Clipsize_5
	{
		get{return PlayerPrefs.GetFloat ("Clipsize_5", 4);}
		set{PlayerPrefs.SetFloat ("Clipsize_5", value);}
	}

	public static float UpClipsize_5
	{
		get{return PlayerPrefs.GetFloat ("UpClipsize_5", 6);}
		set{PlayerPrefs.SetFloat ("UpClipsize_5", value);}
	}

	public static float Body_1
	{
		get{return PlayerPrefs.GetFloat ("Body_1", 10);}
		set{PlayerPrefs.SetFloat ("Body_1", value);}
	}

	public static float UpBody_1
	{
		get{return PlayerPrefs.GetFloat ("UpBody_1", 20);}
		set{PlayerPrefs.SetFloat ("UpBody_1", value);}
	}

	public static float Body_2
	{
		get{return PlayerPrefs.GetFloat ("Body_2", 10);}
		set{PlayerPrefs.SetFloat ("Body_2", value);}
	}

	public static float UpBody_2
	{
		get{return PlayerPrefs.GetFloat ("UpBody_2", 20);}
		set{PlayerPrefs.SetFloat ("UpBody_2", value);}
	}

	public static float Body_3
	{
		get{return PlayerPrefs.GetFloat ("Body_3", 10);}
		set{PlayerPrefs.SetFloat ("Body_3", value);}
	}

	public static float UpBody_3
	{
		get{return PlayerPrefs.GetFloat ("UpBody_3", 20);}
		set{PlayerPrefs.SetFloat ("UpBody_3", value);}
	}

	public static float Body_4
	{
		get{return PlayerPrefs.GetFloat ("Body_4", 10);}
		set{PlayerPrefs.SetFloat ("Body_4", value);}
	}

	public static float UpBody_4
	{
		get{return PlayerPrefs.GetFloat ("UpBody_4", 20);}
		set{PlayerPrefs.SetFloat ("UpBody_4", value);}
	}

	public static float Body_5
	{
		get{return PlayerPrefs.GetFloat ("Body_5", 10);}
		set{PlayerPrefs.SetFloat ("Body_5", value);}
	}

	public static float UpBody_5
	{
		get{return PlayerPrefs.GetFloat ("UpBody_5", 20);}
		set{PlayerPrefs.SetFloat ("UpBody_5", value);}
	}

	/// <summary>
	/// Zoom is stored only for slots 4 and 2, with the same 10 and 20 defaults as the other stats.
	/// </summary>
	public static float Zoom_4
	{
		get{return PlayerPrefs.GetFloat ("Zoom_4", 10);}
		set{PlayerPrefs.SetFloat ("Zoom_4", value);}
	}

	public static float UpZoom_4
	{
		get{return PlayerPrefs.GetFloat ("UpZoom_4", 20);}
		set{PlayerPrefs.SetFloat ("UpZoom_4", value);}
	}

	public static float Zoom_2
	{
		get{return PlayerPrefs.GetFloat ("Zoom_2", 10);}
		set{PlayerPrefs.SetFloat ("Zoom_2", value);}
	}

	public static float UpZoom_2
	{
		get{return PlayerPrefs.GetFloat ("UpZoom_2", 20);}
		set{PlayerPrefs.SetFloat ("UpZoom_2", value);}
	}

	/// <summary>
	/// The four armor purchase flags each read 0 on a fresh save; their count is one more than
	/// TotalArmor.
	/// </summary>
	public static int boughtArmorBuller
	{
		get{return PlayerPrefs.GetInt ("boughtArmorBuller", 0);}
		set{PlayerPrefs.SetInt ("boughtArmorBuller", value);}
	}

	public static int boughtArmorScutum
	{
		get{return PlayerPrefs.GetInt ("boughtArmorScutum", 0);}
		set{PlayerPrefs.SetInt ("boughtArmorScutum", value);}
	}

	public static int boughtArmorParma
	{
		get{return PlayerPrefs.GetInt ("boughtArmorParma", 0);}
		set{PlayerPrefs.SetInt ("boughtArmorParma", value);}
	}

	public static int boughtArmorHeater
	{
		get{return PlayerPrefs.GetInt ("boughtArmorHeater", 0);}
		set{PlayerPrefs.SetInt ("boughtArmorHeater", value);}
	}

	public static int EquipedArmor
	{
		// Reads 0 on a fresh save and has no cap, while SelectedArmor defaults to 1 and is capped
		// at 3.
		get{return PlayerPrefs.GetInt ("EquipedArmor", 0);}

		set{PlayerPrefs.SetInt ("EquipedArmor", value);}
	}


}
