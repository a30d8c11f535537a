/*
 * Sends game analytics to Flurry as named events with string parameters and echoes each to the
 * Unity log. Start opens a session and the pause and quit handlers end it, reopening on resume;
 * the event methods rely on Start having created the agent. Each public method builds a fresh
 * dictionary and passes it through logEvent; some also log a second, parameterless event whose
 * name has the argument appended, so per-value counts appear as separate events.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlurryClient : MonoBehaviour, IAnalyticsClient {
	private const string FLIGHT_START = "flight_start";
	private const string FLIGHT_COMPLETE = "flight_complete";
	private const string FLIGHT_END = "flight_end";
	
	private const string SPEND_COINS = "spend_coins";
	private const string SPEND_PREMIUM = "spend_premium";
	private const string ADD_COINS = "add_coins";
	private const string ADD_PREMIUM = "add_premium";
	private const string BUY_STORE_PACKAGE = "buy_store_package";
	private const string JOB_COMPLETE = "job_complete";
	private const string CREW_LEVEL = "crew_level";
	
	private const string TUTORIAL_START = "tutorial_start";
	private const string TUTORIAL_COMPLETE = "tutorial_complete";
	private const string VISIT_MENU = "visit_menu";
	private const string CLICK_PROMO = "click_promo";
	
	private const string POWERUP_UPGRADE = "powerup_upgrade";
	private const string SHIP_BUY = "ship_buy";
	private const string CREW_HIRE = "crew_hire";
	private const string SHIP_UPGRADE = "ship_upgrade";
	private const string SOCIAL_LOGIN = "social_login";
	
	/// <summary>
	/// Prefix only: purchase appends the stage, giving one event name per stage, e.g. stage
	/// "complete" logs purchase_complete.
	/// </summary>
	private const string PURCHASE = "purchase_";
	
	private const string ERROR = "error";
	
	/*===========
	 * Analytics
	===========*/
	
	private FlurryAgent agent;
	
	/// <summary>
	/// Passed to every onStartSession call, on Start and on each resume.
	/// </summary>
	private string FLURRY_API = "YOUR_FLURRY_API_KEY";
	
	public FlurryClient() 
	{
	}
	
	/// <summary>
	/// Creates the agent that every other method dereferences, opens a session and logs one page
	/// view.
	/// </summary>
	private void Start() {
		this.agent = new FlurryAgent();
		this.agent.onStartSession(FLURRY_API);
		this.agent.onPageView();
		Debug.Log("Flurry Track Session Started");
	}
	
	private void Update() {
	}
    /// <summary>
    /// Pausing ends the Flurry session and refreshes scheduled notifications; resuming starts a new
    /// session with the same key, without a new page view.
    /// </summary>
    void OnApplicationPause(bool isPaused) {
		if(isPaused) {
			agent.onEndSession();
			NotificationManager.updateNotifs();
		} else {
			this.agent.onStartSession(FLURRY_API);
			Debug.Log("Flurry Track Session Started");
		}
    }
	
	private void OnApplicationQuit() {
		this.agent.onEndSession();
	}
	
	/// <summary>
	/// Each number is rounded down to a bucket and capped, so the parameters take few distinct
	/// values. Example: score 123,456 becomes 120,000, coins 1,234 become 1,200, and distance
	/// 45,678 caps at 40,000. The sector is sent as is.
	/// </summary>
	public void flightComplete(int score, int coins, int coinsBase, int sector, int distance) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		int scoreBucket = Mathf.Min((score / 5000)*5000, 2000000);
		int coinBucket = Mathf.Min((coins / 50) * 50, 20000);
		int coinBaseBucket = Mathf.Min((coinsBase / 50) * 50, 20000);
		int distanceBucket = Mathf.Min((distance / 100) * 100, 40000);
		
		paramsMap["score_bucket"] = scoreBucket.ToString();
		paramsMap["coin_bucket"] = coinBucket.ToString();
		paramsMap["coin_base_bucket"] = coinBaseBucket.ToString();
		paramsMap["sector"] = sector.ToString();
		paramsMap["distance_bucket"] = distanceBucket.ToString();
		
		this.logEvent(FLIGHT_COMPLETE, paramsMap);
	}
	
	public void flightEnd() {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		this.logEvent(FLIGHT_END, paramsMap);
	}
	
	public void spendCoins(int amount, string packageType, string purchase) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		
		paramsMap["amount"] = amount.ToString();
		paramsMap["type"] = packageType;
		paramsMap["purchase"] = purchase;
		this.logEvent(SPEND_COINS, paramsMap);
	}
	
	public void spendPremium(int amount, string packageType, string purchase) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		
		paramsMap["amount"] = amount.ToString();
		paramsMap["type"] = packageType;
		paramsMap["purchase"] = purchase;
		this.logEvent(SPEND_PREMIUM, paramsMap);
	}

	public void addPremium(int amount, string source, string package) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		
		paramsMap["amount"] = amount.ToString();
		paramsMap["source"] = source;
		paramsMap["package"] = package;
		this.logEvent(ADD_PREMIUM, paramsMap);
	}
	
	public void addCoins(int amount, string source, string package) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		
		paramsMap["amount"] = amount.ToString();
		paramsMap["source"] = source;
		paramsMap["package"] = package;
		this.logEvent(ADD_COINS, paramsMap);
	}
	
	public void buyStorePackage(string package) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["package"] = package;
		this.logEvent(BUY_STORE_PACKAGE, paramsMap);
	}
	
	public void crewLevel(string crewId, string level) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["crew"] = crewId;
		paramsMap["level"] = level;
		
		this.logEvent(CREW_LEVEL, paramsMap);
	}
	
	public void jobComplete(string jobId, string result) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();

		paramsMap["jobId"] = jobId;
		paramsMap["result"] = result;
		
		this.logEvent(JOB_COMPLETE, paramsMap);
	}
	
	/// <summary>
	/// tutorial must not be null, since its Length is read; an empty string still logs flight_start
	/// with an empty value but skips the per-tutorial event.
	/// </summary>
	public void flightStart(string tutorial) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["tutorial"] = tutorial;
		this.logEvent(FLIGHT_START, paramsMap);
		if(tutorial.Length > 0) {
			this.logEvent("tutorial_scene_start_"+tutorial, new Dictionary<string, string>());
		}
	}
	
	/// <summary>
	/// Unlike flightStart, the suffixed event is logged even for an empty name, giving
	/// tutorial_start_.
	/// </summary>
	public void tutorialStart(string tutorial) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["tutorial"] = tutorial;
		this.logEvent(TUTORIAL_START, paramsMap);
		logEvent("tutorial_start_"+tutorial, new Dictionary<string, string>());
	}
	
	public void tutorialComplete(string tutorial) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["tutorial"] = tutorial;
		this.logEvent(TUTORIAL_COMPLETE, paramsMap);
		logEvent("tutorial_complete_"+tutorial, new Dictionary<string, string>());
	}
	
	public void visitMenu(string menuName) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["menuName"] = menuName;
		this.logEvent(VISIT_MENU, paramsMap);
		logEvent("visit_menu_"+menuName, new Dictionary<string, string>());
	}
	
	public void clickPromo(string promoId, string source) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["promo"] = promoId;
		paramsMap["source"] = source;
		this.logEvent(CLICK_PROMO, paramsMap);
	}
	
	public void socialLogin(string service) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["service"] = service;
		this.logEvent(SOCIAL_LOGIN, paramsMap);
	}

	public void buyShip(string ship) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["ship"] = ship;
		this.logEvent(SHIP_BUY, paramsMap);
	}

	/// <summary>
	/// upgrade joins the three values with underscores, e.g. ship "scout", stat "speed", level "3"
	/// gives scout_speed_3, so one parameter identifies the exact upgrade.
	/// </summary>
	public void upgradeShip(string ship, string stat, string level) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["ship"] = ship;
		paramsMap["stat"] = stat;
		paramsMap["level"] = level;
		paramsMap["upgrade"] = ship +"_"+ stat +"_"+ level;
		this.logEvent(SHIP_UPGRADE, paramsMap);
	}
	
	public void hireCrew(string crew) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["crew"] = crew;
		this.logEvent(CREW_HIRE, paramsMap);	
	}

	/// <summary>
	/// upgrade joins powerup and level the same way, e.g. "magnet" and "2" give magnet_2.
	/// </summary>
	public void upgradePowerup(string powerup, string level) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["powerup"] = powerup;
		paramsMap["level"] = level;
		paramsMap["upgrade"] = powerup +"_"+ level;
		this.logEvent(POWERUP_UPGRADE, paramsMap);
	}
	
	public void purchase(string stage, string package) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap["stage"] = stage;
		paramsMap["package"] = package;
		this.logEvent(PURCHASE + stage, paramsMap);
	}
	
	/// <summary>
	/// The text goes under a parameter named error, in an event also named error.
	/// </summary>
	public void errorLog(string error) {
		Dictionary<string, string> paramsMap = new Dictionary<string, string>();
		paramsMap[ERROR] = error;
		this.logEvent(ERROR, paramsMap);
	}
	
	/// <summary>
	/// Single path for all events: prints, then forwards the same dictionary to the agent.
	/// </summary>
	private void logEvent(string callName, Dictionary<string, string> parameters) {
		this.printEvent(callName, parameters);
		this.agent.logEvent(callName, parameters);
	}
	
	/// <summary>
	/// Builds one line such as Track( ship_buy, {ship:scout,}), with a comma after each pair; key
	/// order follows the dictionary's enumeration.
	/// </summary>
	private void printEvent(string callName, Dictionary<string, string> parameters) {
		string s = "Track( "+callName+", {";
		foreach(string key in parameters.Keys) {
			s += key+":"+parameters[key]+",";
		}
		s += "}";
		Debug.Log(s);
	}
}
