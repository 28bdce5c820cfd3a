/*
 * Keeps a coin total and an ads flag in PlayerPrefs. On Awake it makes sure the ads_bought key
 * exists, then sets the static should_show_ads from it. set_coins_value adds coins, then notifies
 * the main camera in scene 0 or the ingamegui object in scene 1; scene_no comes from
 * OnLevelWasLoaded.
 */
using UnityEngine;

public class purchase_succeeded : MonoBehaviour 
{
private int scene_no;

public static bool should_show_ads;


void OnLevelWasLoaded(int level)
{
scene_no=level;
}

void Awake()
{
set_ads_playerprefs();

check_should_show_ads();
}

void Start () 
{
}

public void ads_purchased_CB()
{
}

public void coins1PurchaseSuccessCb()
{
}

public void coins2PurchaseSuccessCb()
{
}

public void coins3PurchaseSuccessCb()
{
}


public void coins4PurchaseSuccessCb()
{
}


public void set_coins_value(int value)
{
	int coins=PlayerPrefs.GetInt("total_coins");
	coins+=value;

	PlayerPrefs.SetInt("total_coins",coins);

	switch(scene_no)
	{
		case 0:
			if(Camera.main!=null)
			{
			Camera.main.SendMessage("coins_increased");
			}
		break;

		case 1:
			if(GameObject.FindGameObjectWithTag("ingamegui") != null)
			{
			GameObject gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
			gui_obj.SendMessage("coins_increased");
			}
		break;
	}

}

public void set_ads_playerprefs()
{
	// Defaulting to 0 means ads show until something sets the key to 1.
	if(!PlayerPrefs.HasKey("ads_bought"))
	{
	PlayerPrefs.SetInt("ads_bought",0);
	}
}

public void check_should_show_ads()
{
	if(PlayerPrefs.GetInt("ads_bought")==1)
	{
	should_show_ads=false;
	}
	else
	{
	should_show_ads=true;
	}

}


}
