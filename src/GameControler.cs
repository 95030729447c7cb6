/*
 * Match controller living on the Canvas. Each frame it advances the clock text, runs the dragon
 * cycle, adds passive income to both teams and chooses the message shown to each side. money1 is
 * the blue total and money2 is the red total. Both are public and are also changed by other
 * components, such as bounties and purchases. The dragon cycle is keyed to whole seconds modulo
 * DragonSpawnTime and uses dragonConst as a small state counter. Not-enough-money warnings run on
 * per-team timers that noMoney restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControler : MonoBehaviour
{
    private float counter;
    private int timeCounter;
    public int money1, money2;
    public Knight[] Units;
    public Knight enemyPrefab;
    public int[] Dcount;
    public int[] Hcount;
    
    private int minute, second;
    private int dragonConst;
    private bool dragonMessageOn;
    private float DividingConst;
    private float BnoMoneyConst;
    private float RnoMoneyConst;
    /// <summary>
    /// With these values, in every minute after the first, the dragons spawn at second 0, the
    /// warning shows at second 35 and removal happens at second 55.
    /// </summary>
    private static int DragonSpawnTime = 60;
    private static int DragonDeleteMessageTime = 20;
    private static int DragonDeleteTime = 5;
    /// <summary>
    /// Team codes for noMoney. Any value other than BLUE is treated as red.
    /// </summary>
    private static int BLUE = -1;
    private static int RED = -2;
    
    private GameObject BDragon, RDragon;
    
    public Text timeText, BmoneyText, RmoneyText, shopMoneyText;
    public Text BMessageText;
    public Text RMessageText;
    public Text BCameraText;
    public Text RCameraText;
    public Text BResultText;
    public Text RResultText;
    
    public GameObject MainPanel;
    public GameObject ResultPanel;
    public GameObject Dragon1;
    public GameObject Dragon2;
    
    public Transform BDragonSpawn;
    public Transform RDragonSpawn;
    
    public Button ExtraButton;
    public LaneButtons TopButton;
	public LaneButtons MidButton;
	public LaneButtons BotButton;
    

    void Start()
    {
        counter = 0f;
        money1 = 500;
        money2 = 500;
        
        dragonMessageOn = false;
        // Starting these timers above 1 keeps the not-enough-money message hidden until noMoney is
        // first called.
        BnoMoneyConst = 2f;
        RnoMoneyConst = 2f;
        DividingConst = 0;
        Dcount = new int[6];
		for (int i = 0; i < Dcount.Length; i++) { Dcount[i] = 0; }
		Hcount = new int[6];
		for (int i = 0; i < Hcount.Length; i++){ Hcount[i] = 0; }
        
        
    }
    
    void Update()
    {
        timeCountFunction();
        dragonSpawn();
        moneyCount();
        GameMessage();
        if (BnoMoneyConst == 1f) BnoMoneyConst = 0f;
        if (RnoMoneyConst == 1f) RnoMoneyConst = 0f;
    }
    
    private void timeCountFunction() {
        counter += Time.deltaTime;
        // Example: counter 125.7 gives timeCounter 125, minute 2 and second 5, which displays as
        // "Time\n02:05".
        timeCounter = (int) counter;
        minute = timeCounter / 60;
        second = timeCounter % 60;
        if(minute < 10) {
            if(second < 10) timeText.text = "Time\n0" + minute + ":0" + second;
            else timeText.text = "Time\n0" + minute + ":" + second;
        }
        else { 
            if(second < 10) timeText.text = "Time\n" + minute + ":0" + second;
            else timeText.text = "Time\n" + minute + ":" + second;
        }
    }
    
    private void dragonSpawn() {
        // This condition holds on every frame of second 60, 120 and so on. The first such frame
        // takes dragonConst from 0 to 1, the spawn below runs once and bumps it to 2, and later
        // frames in that second keep counting it upward so the spawn does not repeat.
        if(timeCounter % DragonSpawnTime == 0 && timeCounter / DragonSpawnTime != 0) dragonConst ++;
        if(dragonConst == 1) {
            ExtraButton.gameObject.SetActive(true);
            BDragon = Instantiate(Dragon1, BDragonSpawn.position, BDragonSpawn.rotation);
            RDragon = Instantiate(Dragon2, RDragonSpawn.position, RDragonSpawn.rotation);
            dragonConst ++;
        }
        // Parking at 1000 on second 61 sets up the removal step. At second 115, the first frame
        // raises it to 1001, the removal runs once, and the reset at second 116 returns it to 0
        // for the next cycle. On second 1 of the first minute it is also set to 1000, but removal
        // never fires there because timeCounter / DragonSpawnTime is 0.
        if(timeCounter % DragonSpawnTime == 1) dragonConst = 1000;
        if(timeCounter % DragonSpawnTime == (DragonSpawnTime - DragonDeleteTime - DragonDeleteMessageTime) && timeCounter / DragonSpawnTime != 0) dragonMessageOn = true;
        else dragonMessageOn = false;
        if(timeCounter % DragonSpawnTime == (DragonSpawnTime - DragonDeleteTime) && timeCounter / DragonSpawnTime != 0) dragonConst ++;
        if(dragonConst == 1001) {
            ExtraButton.gameObject.SetActive(false);
            setExtraDisabled();
            Destroy(BDragon);
            Destroy(RDragon);
            dragonConst ++;
        }       
        if(timeCounter % DragonSpawnTime == (DragonSpawnTime - DragonDeleteTime + 1)) {
            dragonConst = 0;
        }
        
    }
    
    private void setExtraDisabled() {
		TopButton.setMid(true);
		MidButton.setMid();
		BotButton.setMid();
    }
   
    private void moneyCount() {
        // Money is paid on frames where DividingConst is exactly 0, which happens only at the
        // start or right after it passes 1 and is reset. At 60 fps it grows by about 0.42 per
        // frame, reaching 0, 0.42, 0.83, 1.25 and then reset, so each team gains 1 every 3 frames,
        // or about 20 per second. The rate therefore depends on frame rate.
        if(DividingConst > 1f) DividingConst = 0;
        if(DividingConst == 0) {
            money1 += 1;
            money2 += 1;
            BmoneyText.text = "" + money1;
            RmoneyText.text = "" + money2;
            if(shopMoneyText.gameObject.activeSelf) {
                // The shop display mirrors only money1.
                shopMoneyText.text = "" + money1;
            }
        }
        DividingConst += (Time.deltaTime) * 25;
    }
    
    public void noMoney(int Team) {
        // Setting the timer to 0 starts the warning. GameMessage then adds half of deltaTime each
        // frame until it reaches 1, which is about 2 seconds.
        if(Team == BLUE) BnoMoneyConst = 0;
        else RnoMoneyConst = 0;
    }
    
    public void GameMessage() {
        // The branches form a priority order. The start, spawn and dragon-removal notices override
        // money warnings. While blue's warning is running, red's timer does not advance and
        // RMessageText is left unchanged.
        if(timeCounter < 2) {
            BMessageText.text = "Game Start";
            RMessageText.text = "Game Start"; 
        }
        else if(timeCounter % DragonSpawnTime == 0 && timeCounter / DragonSpawnTime != 0) {
            BMessageText.text = "Dragon Spawned";
            RMessageText.text = "Dragon Spawned"; 
        }
        else if(dragonMessageOn) {
            BMessageText.text = "Dragon will disappear in " + DragonDeleteMessageTime + " seconds";
            RMessageText.text = "Dragon will disappear in " + DragonDeleteMessageTime + " seconds"; 
        }
        else if(BnoMoneyConst < 1f) {
            BMessageText.text = "You have not enough money!";
            BnoMoneyConst += (Time.deltaTime) * (1 / 2.0f);
        }
        else if(RnoMoneyConst < 1f) {
            RMessageText.text = "You have not enough money!";
            RnoMoneyConst += (Time.deltaTime) * (1 / 2.0f);
        }
        else {
            BMessageText.text = "";
            RMessageText.text = "";
        }
    }

    /// <summary>
    /// true means blue wins. CannonHP passes true when the red main building falls.
    /// </summary>
    public void ResultDisplay(bool result){
        if (result == true){
            BResultText.text = "Victory!";
            RResultText.text = "Defeated!";
        }
        else{
            BResultText.text = "Defeated!";
            RResultText.text = "Victory!";
        }
        MainPanel.SetActive(false);
        ResultPanel.SetActive(true);

    }
}
