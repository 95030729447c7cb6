/*
 * Health for a destructible structure. GetDamage subtracts the damage, and the first time HP
 * reaches zero it schedules the object's destruction after 1.2 s and pays a bounty to the opposing
 * team's money on the GameControler. If the object is one of the two main buildings, it also shows
 * the match result. The HP bar fill is refreshed on every call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CannonHP : MonoBehaviour
{
    public float StartHP;
    public float HP;
    public Animator anim;
    public GameObject DamageText;
    public GameObject TextPos;
    public GameObject Main;
    public int DeathConst;
    public GameObject HPBar;

    public void GetDamage(int damage)
    {
        HP -= damage;
        // DeathConst makes the death branch run once, so hits landing during the 1.2 s destroy
        // delay pay no second bounty and show no second result.
        if (HP <= 0 && DeathConst == 0)
        {
            DeathConst++;
            Destroy(this.gameObject, 1.2f);
            
            // This check comes first because "Albinocannon" also contains "cannon". The else-if
            // pays 1500 instead of 500. A Team2 structure pays money1, and a Team1 structure pays
            // money2.
            if (this.name.Contains("Albinocannon")){
                if (this.tag == "Team2"){
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 += 1500;
                    
                }
                if (this.tag == "Team1"){
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 += 1500;
                }
            }
            else if (this.name.Contains("cannon")){
                if (this.tag == "Team2"){
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 += 500;
                    
                }
                if (this.tag == "Team1"){
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 += 500;
                }
            }
            
            // These names also contain "cannon", so the main buildings pay the 500 bounty above as
            // well. A blue building falling passes false, which marks the blue side as defeated.
            if (this.name.Contains("Blue_Buildingcannon")){
                GameObject.Find("Canvas").GetComponent<GameControler>().ResultDisplay(false);
            }
            if (this.name.Contains("Red_Buildingcannon")){
                GameObject.Find("Canvas").GetComponent<GameControler>().ResultDisplay(true);
            }
        }
        // Example: with StartHP 1000 and HP 250, the bar fills to 0.25.
        HPBar.GetComponent<Image>().fillAmount = HP / StartHP;
    }
}
