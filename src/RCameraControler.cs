/*
 * Pans a camera with the horizontal and vertical axes and jumps it to preset views on keypad keys
 * 1 to 5. Each jump names its view in the RCameraText of the GameControler on the object named
 * Canvas. The state set by each jump chooses how moveObject pans.
 */
using UnityEngine;

public class RCameraControler : MonoBehaviour
{
    /// <summary>
    /// Pan speed in world units per second at full axis input.
    /// </summary>
    private int speed = 100;
    private int state;
    void Start()
    {
        state = 0;
        GameObject.Find("Canvas").GetComponent<GameControler>().RCameraText.text = "Main Camera";
    }

    void Update()
    {
        moveObject();
        setPosition();
    }

    void moveObject()
    {
        float x = Input.GetAxisRaw("Horizontal");
        float y = Input.GetAxisRaw("Vertical");

        // State 0 pans on both ground axes, and states 1 and 2 pan along one world axis from
        // horizontal input. State 3, used by both team views, has no case and ignores input.
        switch (state)
        {
            case 0:
                
                transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime * y, Space.World);
                transform.Translate(Vector3.right * speed * Time.smoothDeltaTime * x, Space.World);
                break;
            case 1:
                // The top view faces yaw 180, so screen right is world -x.
                transform.Translate(-Vector3.right * speed * Time.smoothDeltaTime * x, Space.World);
                break;
            case 2:
                // The bottom view faces yaw -90, where screen right is world forward.
                transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime * x, Space.World);
                break;
        }


    }

    void setPosition()
    {
        // The keys are separate ifs, so if several go down in one frame, the last one checked
        // wins.
        if(Input.GetKeyDown(KeyCode.Keypad1)){
            GameObject.Find("Canvas").GetComponent<GameControler>().RCameraText.text = "Main Camera";
            state = 0;
            transform.position = new Vector3(92f, 977f, 93f);
            transform.eulerAngles = new Vector3(90f, 0f, 0f);
        }
        if(Input.GetKeyDown(KeyCode.Keypad2)){
            GameObject.Find("Canvas").GetComponent<GameControler>().RCameraText.text = "Top Camera";
            state = 1;
            transform.position = new Vector3(89.5f, 398f, 926f);
            transform.eulerAngles = new Vector3(25.95f, 180f, 0f);
        }
        if(Input.GetKeyDown(KeyCode.Keypad3)){
            GameObject.Find("Canvas").GetComponent<GameControler>().RCameraText.text = "Bottom Camera";
            state = 2;
            transform.position = new Vector3(927f, 402f, 114f);
            transform.eulerAngles = new Vector3(25.95f, -90f, 0f);
        }
        if(Input.GetKeyDown(KeyCode.Keypad4)){
            GameObject.Find("Canvas").GetComponent<GameControler>().RCameraText.text = "Blue Team Camera";
            state = 3;
            transform.position = new Vector3(484f, 738f, 479f);
            transform.eulerAngles = new Vector3(130.562f, 45.569f, -178.871f);
        }
        if(Input.GetKeyDown(KeyCode.Keypad5)){
            GameObject.Find("Canvas").GetComponent<GameControler>().RCameraText.text = "Red Team Camera";
            state = 3;
            transform.position = new Vector3(-269f, 725f, -264f);
            transform.eulerAngles = new Vector3(130.562f,225.569f,-178.871f);
        }
    }
}
