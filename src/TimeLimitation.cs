/*
 * Grants time-based coin rewards and shows countdowns to them. Start reads LastLaunchTime and the
 * Coins total from PlayerPrefs, seeding both on a first launch. FixedUpdate then schedules
 * PrintTimeDifference every second. That method compares elapsed time with 1, 3, 5, 9 and 20 days,
 * gives reached tiers a fixed label and counts the others down. The largest tier reached adds its
 * coins, saves them and resets LastLaunchTime. After that, CoinsIncreased blocks further grants
 * until the component is recreated.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TimeLimitation : MonoBehaviour {
	public Text					Coins200Text;
	public Text					Coins600Text;
	public Text					Coins1000Text;
	public Text					Coins2000Text;
	public Text					Coins5000Text;
	private int					Coins;
	private System.DateTime		LastLaunchDate;
	bool						CoinsIncreased;
	/// <summary>
	/// Set false on a first launch, so no countdown runs until a later Start reads a saved time.
	/// </summary>
	bool						CanPrintTimeDifference	=	true;

	public void Start () {
		var LastLaunchTime		=	PlayerPrefs.GetString("LastLaunchTime");

		if(LastLaunchTime == string.Empty)
		{
			PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
			PlayerPrefs.SetInt("Coins", 0);
			CanPrintTimeDifference	=	false;
		}
		else	System.DateTime.TryParse(LastLaunchTime, out LastLaunchDate);

		// If the saved time fails to parse, LastLaunchDate stays DateTime.MinValue and every tier
		// counts as reached.
		Coins					=	PlayerPrefs.GetInt("Coins");
	}

	public void FixedUpdate () {
		// The IsInvoking check keeps FixedUpdate from scheduling the repeat more than once.
		if(CanPrintTimeDifference == true && !IsInvoking("PrintTimeDifference"))	InvokeRepeating("PrintTimeDifference", 0, 1);
	}
	
	public void PrintTimeDifference() {
		var CurTime			=	System.DateTime.Now;
		var Days			=	(CurTime - LastLaunchDate).Days;
		var Hours			=	(CurTime - LastLaunchDate).Hours;
		// Minutes is one more than elapsed. At 2 h 10 min 5 s elapsed, the 200-coin label shows
		// 21:49:55 and the 600-coin label shows 2:21:49:55.
		var Minutes			=	(CurTime - LastLaunchDate).Minutes + 1;
		var Seconds			=	(CurTime - LastLaunchDate).Seconds;

		// Tiers are tested from largest to smallest and share one CoinsIncreased flag. At 10 days
		// only the 2000-coin grant happens, while the lower tiers still get the fixed label.
		if(Days >= 20)
		{
			Coins5000Text.text	=	"آزاد";

			if(CoinsIncreased == false)
			{
				CoinsIncreased		=	true;
				Coins				+=	5000;
				PlayerPrefs.SetInt("Coins", Coins);
				PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
			}
		}
		else	Coins5000Text.text	=	(19 -	Days).ToString() + ":" + (23	- Hours).ToString() + ":" + (60	- Minutes).ToString() + ":" + (60	- Seconds).ToString();

		if(Days >= 9)
		{
			Coins2000Text.text	=	"آزاد";

			if(CoinsIncreased == false)
			{
				CoinsIncreased		=	true;
				Coins				+=	2000;
				PlayerPrefs.SetInt("Coins", Coins);
				PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
			}
		}
		else	Coins2000Text.text	=	(8	-	Days).ToString() + ":" + (23	- Hours).ToString() + ":" + (60	- Minutes).ToString() + ":" + (60	- Seconds).ToString();

		if(Days >= 5)
		{
			Coins1000Text.text	=	"آزاد";

			if(CoinsIncreased == false)
			{
				CoinsIncreased		=	true;
				Coins				+=	1000;
				PlayerPrefs.SetInt("Coins", Coins);
				PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
			}
		}
		else	Coins1000Text.text	=	(4	-	Days).ToString() + ":" + (23	- Hours).ToString() + ":" + (60	- Minutes).ToString() + ":" + (60	- Seconds).ToString();

		if(Days >= 3)
		{
			Coins600Text.text	=	"آزاد";

			if(CoinsIncreased == false)
			{
				CoinsIncreased		=	true;
				Coins				+=	600;
				PlayerPrefs.SetInt("Coins", Coins);
				PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
			}
		}
		else	Coins600Text.text	=	(2	-	Days).ToString() + ":" + (23	- Hours).ToString() + ":" + (60	- Minutes).ToString() + ":" + (60	- Seconds).ToString();

		if(Days >= 1)
		{
			Coins200Text.text	=	"آزاد";

			if(CoinsIncreased == false)
			{
				CoinsIncreased		=	true;
				Coins				+=	200;
				PlayerPrefs.SetInt("Coins", Coins);
				PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
			}
		}
		else	Coins200Text.text	=	(23	- Hours).ToString() + ":" + (60	- Minutes).ToString() + ":" + (60	- Seconds).ToString();
	}

	/// <summary>
	/// Reads the stored total rather than the cached Coins, then sets both to the same new value.
	/// </summary>
	public void AddFreeCoins() {
		var	ExistingCoins					=	PlayerPrefs.GetInt("Coins");
		PlayerPrefs.SetInt("Coins", ExistingCoins 					+ 1000);
		Coins								=	ExistingCoins + 1000;
	}

	public void Main () {
	}
}
