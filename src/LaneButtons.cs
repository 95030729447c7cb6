/*
 * Turns lane button presses into a lane code and a team code and passes both to all six spawners.
 * Each lane has two overloads. The one taking a bool selects for the blue team (-1) and writes the
 * blue status text, and the parameterless one selects for red (-2).
 */
using UnityEngine;
using UnityEngine.UI;

public class LaneButtons : MonoBehaviour
{
    /// <summary>
    /// Lane codes run from 1 to 4 and team codes are negative, so the two kinds never share a
    /// value.
    /// </summary>
    private static int TOP = 1;
    private static int MID = 2;
    private static int BOT = 3;
    private static int EXT = 4;

    private static int BLUE = -1;
    private static int RED = -2;
    private int state = 0;
    private int Team;

    public Spawner BKnightSpawner;
    public Spawner BShooterSpawner;
    public Spawner BGuardianSpawner;

    public Spawner RKnightSpawner;
    public Spawner RShooterSpawner;
    public Spawner RGuardianSpawner;

    public Text BStateMessage;
    public Text RStateMessage;


    public void setTop(bool act)
    {
        state = TOP;
        Team = BLUE;
        BStateMessage.text = "Top Selected";
        setLane(state, Team);
    }
    public void setTop()
    {
        state = TOP;
        Team = RED;
        RStateMessage.text = "Top Selected";
        setLane(state, Team);
    }
    public void setMid(bool act)
    {
        state = MID;
        Team = BLUE;
        BStateMessage.text = "Mid Selected";
        setLane(state, Team);
    }
    public void setMid()
    {
        state = MID;
        Team = RED;
        RStateMessage.text = "Mid Selected";
        setLane(state, Team);
    }
    public void setBot(bool act)
    {
        state = BOT;
        Team = BLUE;
        BStateMessage.text = "Bot Selected";

        setLane(state, Team);
    }
    public void setBot()
    {
        state = BOT;
        Team = RED;
        RStateMessage.text = "Bot Selected";
        setLane(state, Team);
    }
    public void setExtra(bool act){
        state = EXT;
        Team = BLUE;
        BStateMessage.text = "Dragon Selected";
        setLane(state, Team);
    }
     public void setExtra(){
        state = EXT;
        Team = RED;
        RStateMessage.text = "Dragon Selected";
        setLane(state, Team);
    }

    /// <summary>
    /// Every spawner, blue and red alike, receives each choice through getLaneState together with
    /// the team code.
    /// </summary>
    void setLane(int state, int Team)
    {
        BKnightSpawner.getLaneState(state, Team);
        BShooterSpawner.getLaneState(state, Team);
        BGuardianSpawner.getLaneState(state, Team);
        RKnightSpawner.getLaneState(state, Team);
        RShooterSpawner.getLaneState(state, Team);
        RGuardianSpawner.getLaneState(state, Team);
    }

}
