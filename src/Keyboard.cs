using UnityEngine;
using UnityEngine.UI;

public class Keyboard : MonoBehaviour
{
    public GameObject shopanel;
    public GameObject mainPanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            GameObject.Find("TopButton").GetComponent<LaneButtons>().setTop(true);
        }

        if (Input.GetKeyDown(KeyCode.Y))
        {
            GameObject.Find("MidButton").GetComponent<LaneButtons>().setMid(true);
        }

        if (Input.GetKeyDown(KeyCode.U))
        {
            GameObject.Find("BotButton").GetComponent<LaneButtons>().setBot(true);
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            // GameObject.Find returns only active objects, so this lookup finds nothing while the
            // object named ExtButton is inactive.
            GameObject.Find("ExtButton").GetComponent<LaneButtons>().setExtra(true);
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            if (shopanel.activeSelf)
            {
                shopanel.SetActive(false);
            }
            else
            {
                // Deactivating and reactivating mainPanel in the same frame fires OnDisable and
                // then OnEnable on its components.
                shopanel.SetActive(true);
                mainPanel.SetActive(false);
                mainPanel.SetActive(true);
            }
        
        }

        if (Input.GetKeyDown(KeyCode.G))
        {
            GameObject.Find("KnightButton").GetComponent<Spawner>().SpawnEnemy();
        }
        
        if (Input.GetKeyDown(KeyCode.H))
        {
            GameObject.Find("ShooterButton").GetComponent<Spawner>().SpawnEnemy();
        }
        if (Input.GetKeyDown(KeyCode.J))
        {
            GameObject.Find("GuardianButton").GetComponent<Spawner>().SpawnEnemy();
        }
        // activeSelf is read once here, so an upgrade key pressed in the same frame as Escape
        // still runs after the shop is closed.
        if(shopanel.activeSelf){
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                shopanel.SetActive(false);
            }
            // Each unit type has a key pair: the first key raises damage and the second raises HP.
            if (Input.GetKeyDown(KeyCode.LeftBracket))
            {
                GameObject.Find("KnightAttackButton").GetComponent<ShopActivity>().DamageUp();
            }
            if (Input.GetKeyDown(KeyCode.RightBracket))
            {
                GameObject.Find("KnightDefenseButton").GetComponent<ShopActivity>().HPUp();
            }
            if (Input.GetKeyDown(KeyCode.Semicolon))
            {
                GameObject.Find("ShooterAttackButton").GetComponent<ShopActivity>().DamageUp();
            }
            if (Input.GetKeyDown(KeyCode.Quote))
            {
                GameObject.Find("ShooterDefenseButton").GetComponent<ShopActivity>().HPUp();
            }
            if (Input.GetKeyDown(KeyCode.Period))
            {
                GameObject.Find("GuardianAttackButton").GetComponent<ShopActivity>().DamageUp();
            }
            if (Input.GetKeyDown(KeyCode.Slash))
            {
                GameObject.Find("GuardianDefenseButton").GetComponent<ShopActivity>().HPUp();
            }
                
        }
    }
}
