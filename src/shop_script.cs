/*
 * Runs a weapon shop screen. left and right move one item index through listWeapons with
 * wrap-around. showWeapon then shows only that weapon, lights its stat icons through changeWInfo,
 * and shows the buy button with a price unless playerPrefz reports the gun unlocked. Buying opens
 * a confirm panel, and confirming charges the price, unlocks the gun and redraws the screen.
 * listWeapons, pricesWeapons and weaponInfo are read with the same index, so their order and
 * length must match.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class shop_script : MonoBehaviour
{

    public GameObject[] listWeapons;  // all avaialbe weapons!
    public int[] pricesWeapons;       // all you have to do is to match this ! 
    /// <summary>
    /// Starts at 0, so the first weapon is shown on Start; the same index is passed to the
    /// playerPrefz unlock calls.
    /// </summary>
    private int currentItem;
    public GameObject buyButton;
    public Text buyText;
    public Text buyMSG;
    public GameObject buyPanel;
    public Text myCash;
    public weaponS[] weaponInfo;      //just match
    private weaponS[] currentWeaponInfo;
    public GameObject panelInfo;
    public Sprite infoDull;
    public Sprite infoBri;
    public GameObject[] listShop;       //hello, press Back! don't forget !0_0!
    
    [System.Serializable]
    public struct weaponS 
    {
        [Range(1, 5)]
        public int damage;
        [Range(1, 5)]
        public int accuracy;
        [Range(1, 5)]
        public int range;

    }



    // helloz, here is all about changing weapon infomation
    public void changeWInfo(weaponS cur)
    {
        // Child 0 of panelInfo is the damage row, child 1 accuracy and child 2 range; any later
        // row gets only dull icons. Example: damage 3 in a row of five icons lights icons 0 to 2
        // and dims icons 3 and 4.
        for (int a = 0; a < panelInfo.transform.childCount; a++)
        {

            GameObject objc = panelInfo.transform.GetChild(a).gameObject;
            for (int c = 0; c < objc.transform.childCount; c++)
            {
                if (c < cur.damage && a == 0)
                {
                    objc.transform.GetChild(c).GetComponent<Image>().sprite = infoBri;
                }
                else if (c < cur.accuracy && a == 1)
                {
                    objc.transform.GetChild(c).GetComponent<Image>().sprite = infoBri;
                }
                else if (c < cur.range && a == 2)
                {
                    objc.transform.GetChild(c).GetComponent<Image>().sprite = infoBri;
                }
                else
                {
                    objc.transform.GetChild(c).GetComponent<Image>().sprite = infoDull;
                }
            }
        }
    }

    public void refreshCash()
    {
        myCash.text = playerPrefz.getCash() + "$";
    }

    public void left()
    {
        currentItem--;
        if (currentItem < 0)
        {
            // Wraps from the first item to the last; with five weapons, index -1 becomes 4.
            currentItem = listWeapons.Length - 1;
        }
        showWeapon(currentItem);
    }

    public void right()
    {
        currentItem++;
        if (currentItem >= listWeapons.Length)
        {
            currentItem = 0;
        }
        showWeapon(currentItem);
    }

    // make the current weapon visible grom the currentlist
    private void showWeapon(int x)
    {
        for (int a = 0; a < listWeapons.Length; a++)
        {
            // Empty slots are skipped, but they still take an index, so the other arrays must keep
            // an entry for them.
            if (!listWeapons[a])
            {
                continue;
            }
            if (a == x)
            {
                listWeapons[a].SetActive(true);
            }
            else
            {
                listWeapons[a].SetActive(false);
            }
        }
        changeWInfo(weaponInfo[x]);

        // --- change buy button visiblity
        if (playerPrefz.gunIsUnlocked(x))
        {
            buyButton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
            buyText.text = pricesWeapons[currentItem] + "$";
        }
    }


    void Start()
    {
        refreshCash();
        showWeapon(currentItem);
        changeWInfo(weaponInfo[0]);
    }

    // when the buyButton is pressed
    public void buyButtonFunc()
    {
        buyPanel.SetActive(true);
        buyMSG.text = "Do you want to purchase this item for " + pricesWeapons[currentItem] + "$?";
    }

    public void buyButtonNo()
    {
        buyPanel.SetActive(false);
    }

    // when player wants to purchase a weapon
    public void buyButtonYes()
    {
        // Only a true result from deductCash unlocks the gun; on false the panel stays open and
        // shows the message below.
        bool didDeduct = playerPrefz.deductCash(pricesWeapons[currentItem]);

        if (didDeduct)
        {
            playerPrefz.unlockThisGun(currentItem);
            // he/she bought it
            buyPanel.SetActive(false);
            // refresh 
            showWeapon(currentItem);
            refreshCash();

        }
        else
        {
            buyMSG.text = "Your current money is insufficient for this purchase!";
        }
    }

    void Update()
    {

    }

  
    public void backButton()
    {
        // turn off everything
        for (int a = 0; a < listShop.Length; a++)
        {
            listShop[a].SetActive(false);
        }
    }


    public void watchVideo()
    {
        // giveReward runs only when the ad result is Finished; a skipped or failed ad gives no
        // cash.
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => { if (result == ShowResult.Finished) giveReward(); } });
    }

    // alright, give reward here!
    public void giveReward() {

        // Each finished ad adds 200 to the stored cash, and the label is then redrawn.
        playerPrefz.setCash(playerPrefz.getCash() + 200);
        refreshCash();
    }


    // Play
    public void PLAY_BUTTON()
    {
      
        FindObjectOfType<levelSelection>().realPlay();
    }
    
}
