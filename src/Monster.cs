/*
 * Holds hit points. GetDamage shows the number at TextPos for 0.3 s, subtracts it from HP, and
 * sets the HPBar fill to HP / StartHP, so 150 of 300 gives 0.5.
 */
using UnityEngine;
using UnityEngine.UI;
public class Monster : MonoBehaviour
{
    public float HPinit;

    //OPTIONS
    public float StartHP;
    public float HP;

    public Animator anim;
    public GameObject DamageText;
    public GameObject TextPos;
    public int DeathConst;
    public GameObject HPBar;
    public GameObject Main;

    public void GetDamage(int damage)
    {
        GameObject clone = Instantiate(DamageText, TextPos.transform.position, Quaternion.identity);
        clone.GetComponent<Text>().text = damage.ToString();

        HP -= damage;
        if (HP <= 0)
        {
            // DeathConst lets the death path run once. A Knight component on this object plays
            // death, the object is destroyed after 1.2 s, and the other side gains 13 money.
            if (DeathConst == 0)
            {
                DeathConst++;
                GetComponent<Knight>().DEATH();
                Destroy(gameObject, 1.2f);
                if (tag == "Team2")
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 += 13;
                }
                if (tag == "Team1")
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 += 13;
                }
            }
        }
        HPBar.GetComponent<Image>().fillAmount = HP / StartHP;
        Destroy(clone, 0.3f);
    }
}
