/*
 * Sells upgrades for the unit type named by OriUnit. ToUpgradeMoney charges the unit's team. After
 * a successful charge, DamageUp and HPUp raise per-type counters in the GameControler on the
 * object named Canvas. Prices are 250 for Mouse, 500 for Shooter and 400 for Guardian, paid from
 * money1 for Team1 and from money2 for any other tag. When funds are short it calls noMoney with
 * the team code and returns false, leaving the counters unchanged.
 */
using System.Xml.Schema;
using UnityEngine;
using UnityEngine.UI;

public class ShopActivity : MonoBehaviour
{
    private static int BLUE = -1;
    private static int RED = -2;
    public Knight OriUnit;

    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {

    }

    public bool ToUpgradeMoney()
    {
        // Any tag other than Team1 falls to the red side's money2.
        if (OriUnit.tag == "Team1")
        {
            // The type checks are separate ifs, so a name matching two types pays both prices in
            // turn.
            if (OriUnit.name.Contains("Mouse"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money1 >= 250)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 -= 250;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(BLUE);
                    return false;
                }
            }
            if (OriUnit.name.Contains("Shooter"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money1 >= 500)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 -= 500;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(BLUE);
                    return false;
                }
            }
            if (OriUnit.name.Contains("Guardian"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money1 >= 400)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 -= 400;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(BLUE);
                    return false;
                }
            }
        }
        else
        {
            if (OriUnit.name.Contains("Mouse"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money2 >= 250)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 -= 250;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(RED);
                    return false;
                }
            }
            if (OriUnit.name.Contains("Shooter"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money2 >= 500)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 -= 500;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(RED);
                    return false;
                }
            }
            if (OriUnit.name.Contains("Guardian"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money2 >= 400)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 -= 400;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(RED);
                    return false;
                }
            }
        }

        // A name holding none of the three words pays nothing and still returns true.
        return true;

    }

    public void DamageUp()
    {

        // Money is taken before the counter is raised, and DamageUp and HPUp share the same price.
        if (ToUpgradeMoney())
        {
            // Dcount slots 0, 1 and 2 belong to Mouse, Shooter and Guardian, and each purchase
            // adds 1.
            if (OriUnit.name.Contains("Mouse"))
            {
                GameObject.Find("Canvas").GetComponent<GameControler>().Dcount[0]++;
            }
            if (OriUnit.name.Contains("Shooter"))
            {
                GameObject.Find("Canvas").GetComponent<GameControler>().Dcount[1]++;
            }
            if (OriUnit.name.Contains("Guardian"))
            {
                GameObject.Find("Canvas").GetComponent<GameControler>().Dcount[2]++;
            }
        }
    }
    
     public void HPUp()
    {
        if (ToUpgradeMoney())
        {
            // HP counters grow by 100, 50 or 150 per purchase; two Guardian upgrades, for example,
            // cost 800 and add 300.
            if (OriUnit.name.Contains("Mouse"))
            {
                GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[0]+=100;
            }
            if (OriUnit.name.Contains("Shooter"))
            {
                GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[1]+=50;
            }
            if (OriUnit.name.Contains("Guardian"))
            {
                GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[2]+=150;
            }
        }
    }


}
