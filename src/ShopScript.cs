/*
 * Runs the equipment shop: seven item panels, a selector over up to ten items per panel, and a
 * single button to buy, equip or unequip. typeno holds the open panel and selpos the selected
 * item; BtnSwitchPanel and UpdateSelector set them, and UpdateShopStrings writes the button label,
 * which BuyBtnClick reads to decide what to do. Coin and gem changes are saved through
 * Stat.FileUpdate. A finished rewarded ad adds 100 coins, and BackToGame fades out and loads scene
 * 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour
{
	public GameObject[] shoppanel = new GameObject[7];

	public Image FaderImg;

	public GameObject LoadingTxt;

	private bool fading;

	private bool loadback;

	private AudioSource asou;

	public AudioSource ClickerA;

	public Light l;

	public Text MyCoinAmount;

	public Text MyGemAmount;

	public Text NoUneqText;

	public GameObject CoinsUnPanel;

	public GameObject GemsUnPanel;

	public GameObject AdUnPanel;

	public GameObject NoUneqPanel;

	private int typeno;

	private int selpos;

	public Image Selector;

	public DressScript dress;

	public GameObject eqpanel;

	public GameObject pricepanel;

	public Text gemprice;

	public Text coinprice;

	public Text itemname;

	public Text itemdesc;

	public Text buyequiptext;

	private string itemreq = "Required in chapter ";

	private string buybtnbuy = "Buy";

	private string buybtnequip = "Equip";

	private string buybtnunequip = "Unequip";

	private void Start()
	{
		Stat.Start();
		LoadingTxt.SetActive(false);
		FaderImg.gameObject.SetActive(true);
		if (!Stat.PCData.iwantsfx)
		{
			l.enabled = false;
		}
		dress.DressHer();
		Camera cam = GetComponent<Camera>();
		if (cam)
		{
			// Field of view follows height over width: a 1920 by 1080 landscape screen gives about
			// 55.3, while tall screens clamp to 86.
			float fov = (float)Screen.height / Screen.width * 100f - 1f;
			if (fov < 55f)
			{
				fov = 55f;
			}
			if (fov > 86f)
			{
				fov = 86f;
			}
			cam.fieldOfView = fov;
		}
		MyCoinAmount.text = Stat.PCData.Coins.ToString();
		MyGemAmount.text = Stat.PCData.Gems.ToString();
		asou = GetComponent<AudioSource>();
		asou.enabled = Stat.PCData.iwantmusic;
		ClickerA.enabled = Stat.PCData.iwantsound;
		if (asou.enabled)
		{
			asou.time = Stat.musicnt;
		}
	}

	public void EarnCoinsClick()
	{
		ShowTheAdNow();
	}

	/// <summary>
	/// Called only after an ad finishes; adds 100 coins, counts them in the stats and saves.
	/// </summary>
	private void GrantCoins()
	{
		Stat.PCData.Coins += 100;
		Stat.PCData.Stat_EarnCoin += 100;
		MyCoinAmount.text = Stat.PCData.Coins.ToString();
		Stat.FileUpdate();
	}

	public void BuyGemsClick()
	{
		// Trades 100 coins for one gem. Without enough coins only the notice panel opens, but the
		// labels are refreshed and the data saved either way.
		if (Stat.PCData.Coins < 100)
		{
			CoinsUnPanel.SetActive(true);
		}
		else
		{
			Stat.PCData.Coins -= 100;
			Stat.PCData.Gems++;
			Stat.PCData.Stat_EarnGem++;
		}
		MyCoinAmount.text = Stat.PCData.Coins.ToString();
		MyGemAmount.text = Stat.PCData.Gems.ToString();
		Stat.FileUpdate();
	}

	public void UpdateShopStrings(int TypeNo, int ItemNo)
	{
		// Clamps the indexes to the 7 panels and 10 items per panel before reading the tables.
		if (TypeNo > 6)
		{
			TypeNo = 6;
		}
		if (ItemNo > 9)
		{
			ItemNo = 9;
		}
		if (TypeNo < 0)
		{
			TypeNo = 0;
		}
		if (ItemNo < 0)
		{
			ItemNo = 0;
		}
		MyCoinAmount.text = Stat.PCData.Coins.ToString();
		MyGemAmount.text = Stat.PCData.Gems.ToString();
		itemname.text = Stat.EqS[TypeNo, ItemNo, 0];
		itemdesc.text = Stat.EqS[TypeNo, ItemNo, 1];
		buyequiptext.transform.parent.gameObject.SetActive(true);
		// The label chosen here decides what BuyBtnClick does.
		if (Stat.PCData.Equipped[TypeNo] == ItemNo)
		{
			buyequiptext.text = buybtnunequip;
			pricepanel.SetActive(false);
			return;
		}
		// UnlockedItem holds the highest unlocked index per type, so items unlock in order. For
		// types above 1, item 0 is labelled Unequip, so pressing it sets Equipped to 0 through the
		// unequip branch.
		if (Stat.PCData.UnlockedItem[TypeNo] >= ItemNo)
		{
			buyequiptext.text = buybtnequip;
			pricepanel.SetActive(false);
			if (ItemNo == 0 && TypeNo > 1)
			{
				buyequiptext.text = buybtnunequip;
			}
			return;
		}
		// Only the item right after the last unlocked one can be bought: with 2 unlocked, item 3
		// shows its prices and item 4 hides the button. Price index 0 is coins and index 1 is
		// gems.
		if (Stat.PCData.UnlockedItem[TypeNo] == ItemNo - 1)
		{
			buyequiptext.text = buybtnbuy;
			gemprice.text = Stat.EqPrice[TypeNo, ItemNo, 1].ToString();
			coinprice.text = Stat.EqPrice[TypeNo, ItemNo, 0].ToString();
			pricepanel.SetActive(true);
			return;
		}
		buyequiptext.transform.parent.gameObject.SetActive(false);
		pricepanel.SetActive(false);
	}

	public void BuyBtnClick()
	{
		if (buyequiptext.text == buybtnunequip)
		{
			// Types 0 and 1 cannot be unequipped; a random refusal message is shown and nothing is
			// saved.
			if (typeno < 2)
			{
				switch (Random.Range(0, 10))
				{
				case 0:
					NoUneqText.text = "Unfortunately, this item cannot be unequipped.";
					break;
				case 1:
					NoUneqText.text = "Unfortunately, you cannot run naked.";
					break;
				case 2:
					NoUneqText.text = "Unfortunately, you cannot take this off.";
					break;
				case 3:
					NoUneqText.text = "Unfortunately, you have to wear something.";
					break;
				case 4:
					NoUneqText.text = "Unfortunately, nudity is not an option.";
					break;
				case 5:
					NoUneqText.text = "Unfortunately, this is a decent game.";
					break;
				case 6:
					NoUneqText.text = "Unfortunately, you cannot show off like this.";
					break;
				case 7:
					NoUneqText.text = "Unfortunately, you should retain some decency.";
					break;
				case 8:
					NoUneqText.text = "Unfortunately, you have to cover those parts.";
					break;
				case 9:
					NoUneqText.text = "Unfortunately, no.";
					break;
				default:
					NoUneqText.text = "Unfortunately, you would be too noticeable without it.";
					break;
				}
				NoUneqPanel.SetActive(true);
				return;
			}
			Stat.PCData.Equipped[typeno] = 0;
			dress.DressHer();
			selpos = 0;
		}
		else if (buyequiptext.text == buybtnequip)
		{
			Stat.PCData.Equipped[typeno] = selpos;
			dress.DressHer();
		}
		else
		{
			// Both currencies are checked before either is spent, so a purchase that fails changes
			// nothing.
			if (Stat.PCData.Coins < Stat.EqPrice[typeno, selpos, 0])
			{
				CoinsUnPanel.SetActive(true);
				return;
			}
			if (Stat.PCData.Gems < Stat.EqPrice[typeno, selpos, 1])
			{
				GemsUnPanel.SetActive(true);
				return;
			}
			Stat.PCData.Coins -= Stat.EqPrice[typeno, selpos, 0];
			Stat.PCData.Gems -= Stat.EqPrice[typeno, selpos, 1];
			// Buying raises the unlocked index to this item, which makes the next item available
			// for purchase.
			Stat.PCData.UnlockedItem[typeno] = selpos;
			Stat.PCData.Equipped[typeno] = selpos;
			dress.DressHer();
			Stat.PCData.Stat_BuyAny++;
			if (typeno < 2)
			{
				Stat.PCData.Stat_BuyArmor++;
			}
			if ((typeno == 0 && selpos == 3) || (typeno == 1 && selpos == 4) || (typeno == 3 && selpos == 1) || (typeno == 3 && selpos == 2) || (typeno == 5 && selpos == 3) || (typeno == 6 && selpos == 2))
			{
				Stat.PCData.Stat_BuySilver++;
			}
		}
		// Refreshing the selector rewrites the label, for example from Buy to Unequip after a
		// purchase.
		Stat.FileUpdate();
		UpdateSelector(selpos);
	}

	public void UpdateSelector(int pos = 0)
	{
		if (!Selector.gameObject.activeInHierarchy)
		{
			Selector.gameObject.SetActive(true);
		}
		selpos = pos;
		// Slots are spaced 0.13 of the width apart, starting at 0.02, so slot 3 sits at 0.41;
		// zeroing anchoredPosition centres the selector on that anchor.
		Selector.rectTransform.anchorMin = new Vector2(0.02f + 0.13f * pos, 0.5f);
		Selector.rectTransform.anchorMax = new Vector2(0.02f + 0.13f * pos, 0.5f);
		Selector.rectTransform.anchoredPosition = new Vector2(0f, 0f);
		UpdateShopStrings(typeno, pos);
	}

	/// <summary>
	/// Shows only the panel at index. An index outside 0 to 6, such as the default -1, hides every
	/// panel, the equipment panel and the selector, and resets typeno to 0.
	/// </summary>
	public void BtnSwitchPanel(int index = -1)
	{
		for (int i = 0; i < 7; i++)
		{
			if (i == index)
			{
				shoppanel[i].SetActive(true);
			}
			else
			{
				shoppanel[i].SetActive(false);
			}
		}
		if (index >= 0 && index < 7)
		{
			typeno = index;
			eqpanel.SetActive(true);
			// The selector opens on the item currently equipped.
			UpdateSelector(Stat.PCData.Equipped[index]);
		}
		else
		{
			typeno = 0;
			eqpanel.SetActive(false);
			Selector.gameObject.SetActive(false);
		}
	}

	public void BackToGame()
	{
		LoadingTxt.SetActive(true);
		FaderImg.gameObject.SetActive(true);
		loadback = true;
		fading = true;
	}

	public void ShowTheAdNow()
	{
		// Uses the Unity Ads rewarded placement; when it is not ready, the failure panel shows at
		// once.
		if (Advertisement.IsReady("rewardedVideoZone"))
		{
			ShowOptions options = new ShowOptions
			{
				resultCallback = HandleShowResult
			};
			Advertisement.Show("rewardedVideoZone", options);
		}
		else
		{
			AdFail();
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		// Only a finished ad pays out; skipped or failed ads show the failure panel.
		switch (result)
		{
		case ShowResult.Finished:
			AdSuccess();
			break;
		case ShowResult.Skipped:
			AdFail();
			break;
		case ShowResult.Failed:
			AdFail();
			break;
		}
	}

	public void AdFail()
	{
		AdUnPanel.SetActive(true);
		MyCoinAmount.text = Stat.PCData.Coins.ToString();
		MyGemAmount.text = Stat.PCData.Gems.ToString();
	}

	public void AdSuccess()
	{
		GrantCoins();
	}

	public void LoadBack()
	{
		Stat.musicnt = asou.time;
		SceneManager.LoadScene(1);
	}

	private void Update()
	{
		// Turns this object 10 degrees per second about y, kept within 0 to 360.
		Vector3 localEulerAngles = transform.localEulerAngles;
		localEulerAngles.y -= Time.deltaTime * 10f;
		if (localEulerAngles.y < 0f)
		{
			localEulerAngles.y += 360f;
		}
		transform.localEulerAngles = localEulerAngles;
		// Fades the overlay out on entry, and back in after BackToGame, with music volume at one
		// minus alpha. This fade runs in scaled time, and scene 1 loads at full opacity only when
		// loadback is set.
		if (!fading && FaderImg.color.a > 0f)
		{
			Color color = FaderImg.color;
			color.a -= Time.deltaTime * Stat.FadeMod;
			asou.volume = 1f - color.a;
			if (color.a < 0f)
			{
				color.a = 0f;
				asou.volume = 1f;
				FaderImg.gameObject.SetActive(false);
			}
			FaderImg.color = color;
		}
		if (!fading)
		{
			return;
		}
		if (FaderImg.color.a < 1f)
		{
			Color color = FaderImg.color;
			color.a += Time.deltaTime * Stat.FadeMod;
			asou.volume = 1f - color.a;
			if (color.a > 1f)
			{
				color.a = 1f;
				asou.volume = 0f;
				if (loadback)
				{
					LoadBack();
				}
			}
			FaderImg.color = color;
		}
	}
}
