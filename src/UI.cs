/*
 * Heads-up display that, on start, finds the actor, items and spawn manager objects by name and
 * applies saved transparency settings to the joystick and screen-overlay images. Each physics step
 * it copies quick-item counts, ammo, and the actor's health, radiation, hunger and stamina into
 * text fields and fill bars, and turns the danger indicators on or off. It also ramps a
 * radiation-zone bar toward the public radCount value and adds radiation to the actor above its
 * resistance. Button handlers forward quick-item use, inventory, PDA, reload and sprint requests
 * to those managers.
 */
using System;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UI : MonoBehaviour
{
	
	/// <summary>
	/// Assigned only in Start, and every other method dereferences them, so none of them should run
	/// before Start.
	/// </summary>
	GameObject AM;
	GameObject IM;
	GameObject SM;
	
	public Text txt_apt1;
	public Text txt_apt2;
	public Text txt_apt3;
	public Text txt_arad;
	[Header("Slider bars")]
	public GameObject hpBar;
	public GameObject radBar;
	public GameObject hungryBar;
	public GameObject staminaBar;
	public GameObject radZoneBar;
	[Header("Sensors alert")]
	public GameObject hpDanger;
	public GameObject radDanger;
	public GameObject hungryDanger;
	[Header("JoySticks & screen")]
	public GameObject quickPanel;
	public GameObject jSprint;
	public GameObject noise;
	[Header("Other")]
	public float radCount;
	public float radCurrent;
	public Text ammo;

	void Start()
	{
		AM = GameObject.Find("ACTOR_MANAGER");
		IM = GameObject.Find("ITEMS_MANAGER");
		SM = GameObject.Find("SPAWN_MANAGER");
		transform.SetSiblingIndex(0);
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("joystick"))
		{
			// The stored alpha is inverted, so Joy_alpha 0.25 gives opacity 0.75, and an unset key
			// reads as 0, which means fully opaque.
			obj.GetComponent<Image>().color = new Color(1, 1, 1, 1 - PlayerPrefs.GetFloat("Joy_alpha"));
		}
		noise.GetComponent<Image>().color = new Color(120f / 255f
			, 210f / 255f, 120f / 255f, 1 - PlayerPrefs.GetFloat("Screen_alpha"));

		// An idAmmo of 0 skips the swap, so the image keeps its own sprite.
		if (IM.GetComponent<ItemsManager>().idAmmo != 0)
		{
			GameObject.Find("img_ammo").GetComponent<Image>().sprite =
				IM.GetComponent<ItemsManager>().listEquipSprite[IM.GetComponent<ItemsManager>().idAmmo];
		}

		if (PlayerPrefs.GetInt("quickPanel") == 1)
		{
			quickPanel.SetActive(false);
		}
	}
	
	void FixedUpdate()
	{
		// Slots 14 to 17 hold the same four quick items that UseQuickItem spends.
		txt_apt1.text = "" + IM.GetComponent<ItemsManager>().listEquipCount[14];
		txt_apt2.text = "" + IM.GetComponent<ItemsManager>().listEquipCount[15];
		txt_apt3.text = "" + IM.GetComponent<ItemsManager>().listEquipCount[16];
		txt_arad.text = "" + IM.GetComponent<ItemsManager>().listEquipCount[17];
		
		ammo.text = "" + IM.GetComponent<ItemsManager>().magazineCount
			+ "/" + IM.GetComponent<ItemsManager>().listEquipCount[IM.GetComponent<ItemsManager>().idAmmo];
		
		// While radCount exceeds 0.01, radCurrent climbs 0.01 per step and can overshoot by up to
		// one step. With radCount 0.4 and radResist 0.2, rad also gains 0.1 every step.
		if (radCount > 0.01f)
		{
			AM.GetComponent<ActorManager>().GeigerSound();
			if (radCurrent < radCount)
			{
				radCurrent += 0.01f;
			}

			if (radCount > AM.GetComponent<ActorManager>().radResist)
			{
				AM.GetComponent<ActorManager>().rad += radCount/4;
			}
		}

		// The bar decays only when radCount is exactly 0, so a value between 0 and 0.01 freezes
		// it.
		if (radCount == 0 && radCurrent > 0.01f)
		{
			radCurrent -= 0.01f;
		}
		
		radZoneBar.GetComponent<Image>().fillAmount = radCurrent;
		
		// Stats are read on a 0 to 100 scale, so hp 45 fills the bar to 0.45.
		hpBar.GetComponent<Image>().fillAmount = AM.GetComponent<ActorManager>().hp / 100f;
		radBar.GetComponent<Image>().fillAmount = AM.GetComponent<ActorManager>().rad / 100f;
		hungryBar.GetComponent<Image>().fillAmount = AM.GetComponent<ActorManager>().hungry / 100f;
		staminaBar.GetComponent<Image>().fillAmount = AM.GetComponent<ActorManager>().stamina / 100f;

		// The alert limits differ: hp below 30, rad at 35 or more, and hunger below 10.
		if (AM.GetComponent<ActorManager>().hp < 30)
		{
			hpDanger.SetActive(true);
		}
		else hpDanger.SetActive(false);
		
		if (AM.GetComponent<ActorManager>().rad >= 35)
		{
			radDanger.SetActive(true);
		}
		else radDanger.SetActive(false);

		if (AM.GetComponent<ActorManager>().hungry < 10)
		{
			hungryDanger.SetActive(true);
		}
		else hungryDanger.SetActive(false);
	}

	/// <summary>
	/// Values 1 to 4 pick slots 14 to 17. A slot is used and decremented only if its count is
	/// positive, and any other n does nothing.
	/// </summary>
	public void UseQuickItem(int n)
	{
		if (n == 1 && IM.GetComponent<ItemsManager>().listEquipCount[14] > 0)
		{
			AM.GetComponent<ActorManager>().UseEquip(50, 10, 0, 0, 4);
			IM.GetComponent<ItemsManager>().listEquipCount[14] = IM.GetComponent<ItemsManager>().listEquipCount[14] - 1;
		}

		if (n == 2 && IM.GetComponent<ItemsManager>().listEquipCount[15] > 0)
		{
			AM.GetComponent<ActorManager>().UseEquip(75, 30, 0, 0, 4);
			IM.GetComponent<ItemsManager>().listEquipCount[15] = IM.GetComponent<ItemsManager>().listEquipCount[15] - 1;
		}

		if (n == 3 && IM.GetComponent<ItemsManager>().listEquipCount[16] > 0)
		{
			AM.GetComponent<ActorManager>().UseEquip(100, 100, 0, 0, 4);
			IM.GetComponent<ItemsManager>().listEquipCount[16] = IM.GetComponent<ItemsManager>().listEquipCount[16] - 1;
		}

		if (n == 4 && IM.GetComponent<ItemsManager>().listEquipCount[17] > 0)
		{
			AM.GetComponent<ActorManager>().UseEquip(0, 100, 0, 0, 6);
			IM.GetComponent<ItemsManager>().listEquipCount[17] = IM.GetComponent<ItemsManager>().listEquipCount[17] - 1;
		}
	}

	public void BtnInv()
	{
		SM.GetComponent<SpawnManager>().SpawnInv();
	}
	
	public void BtnPDA()
	{
		SM.GetComponent<SpawnManager>().SpawnPda();
	}
	
	public void Reload()
	{
		if (IM.GetComponent<ItemsManager>().canReload)
		{
			if (IM.GetComponent<ItemsManager>().idWpn > 0)
			{
				// Started on this component, so the coroutine stops if this object is disabled or
				// destroyed.
				StartCoroutine(IM.GetComponent<ItemsManager>().Reload());
			}
		}
	}

	/// <summary>
	/// Sprint turns on only with nonzero stick input and hunger of at least 11. A release always
	/// turns it off.
	/// </summary>
	public void Stamina(bool sprint)
	{
		if (sprint)
		{
			if (CnInputManager.GetAxis("Horizontal") != 0 || CnInputManager.GetAxis("Vertical") != 0)
			{
				if (AM.GetComponent<ActorManager>().hungry >= 11)
				{
					AM.GetComponent<ActorManager>().sprint = true;
				}
			}
		}
		else
		{
			AM.GetComponent<ActorManager>().sprint = false;
		}
	}
	
	
}
