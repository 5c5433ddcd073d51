using UnityEngine;

// The saved cash and the bought guns.
public static class playerPrefz
{
	public static int getCash()
	{
		return PlayerPrefs.GetInt("cash", 0);
	}

	public static void setCash(int cash)
	{
		PlayerPrefs.SetInt("cash", cash);
	}

	// Takes the price off the saved cash, only when there is enough of it.
	public static bool deductCash(int price)
	{
		int cash = getCash();
		if (cash < price)
		{
			return false;
		}
		setCash(cash - price);
		return true;
	}

	public static void unlockThisGun(int gun)
	{
		PlayerPrefs.SetInt("gun" + gun, 1);
	}

	public static bool gunIsUnlocked(int gun)
	{
		return PlayerPrefs.GetInt("gun" + gun, 0) == 1;
	}
}
