/*
 * A free-moving viewing camera. Each frame, W/S and D/A become axes of -1, 0 or 1, and the camera
 * pans in world space according to the current view mode. Number keys 1 to 5 then jump it to a
 * preset position and rotation, set the mode, and write the view name into BCameraText on the
 * GameControler found on the object named "Canvas". Mode 0 pans on both X and Z. Modes 1 and 2 pan
 * along one axis with A/D only. Mode 3 ignores the movement keys.
 */
using UnityEngine;

public class BCameraControler : MonoBehaviour
{
    private int state = 0;
    private int speed = 100;

    void Start()
    {
        // Mode 0 matches the "Main Camera" label written on the next line and the key-1 preset.
        state = 0;
        GameObject.Find("Canvas").GetComponent<GameControler>().BCameraText.text = "Main Camera";
    }

    // Update is called once per frame
    void Update()
    {
        moveObject();
        setPosition();
    }

    private void moveObject()
    {
        // Holding both opposite keys gives 0, so W+S or A+D cancel out instead of one key winning.
        float rowInput, colInput;

        if (Input.GetKey(KeyCode.W))
        {
            if (Input.GetKey(KeyCode.S))
                colInput = 0;
            else
                colInput = 1;
        }
        else if (Input.GetKey(KeyCode.S))
            colInput = -1;
        else
            colInput = 0;

        if (Input.GetKey(KeyCode.D))
        {
            if (Input.GetKey(KeyCode.A))
                rowInput = 0;
            else
                rowInput = 1;
        }
        else if (Input.GetKey(KeyCode.A))
            rowInput = -1;
        else
            rowInput = 0;

        // Speed is multiplied by smoothDeltaTime, so the camera covers about 100 world units per
        // second. In mode 1 the camera is yawed 90 degrees, so D moving along -Z shifts the view
        // to the camera's right. In mode 2 the camera has no yaw, so +X is its right.
        switch (state)
        {
            case 0:
                transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime * colInput, Space.World);
                transform.Translate(Vector3.right * speed * Time.smoothDeltaTime * rowInput, Space.World);
                break;
            case 1:
                transform.Translate(-Vector3.forward * speed * Time.smoothDeltaTime * rowInput, Space.World);
                break;
            case 2:
                transform.Translate(Vector3.right * speed * Time.smoothDeltaTime * rowInput, Space.World);
                break;
            default:
                break;

        }

    }

    /// <summary>
    /// moveObject runs before this in Update, so a mode change only affects panning from the next
    /// frame on. Keys 4 and 5 both set mode 3, which freezes WASD movement for the two team views.
    /// </summary>
    void setPosition()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            GameObject.Find("Canvas").GetComponent<GameControler>().BCameraText.text = "Main Camera";
            state = 0;
            transform.position = new Vector3(92f, 977f, 93f);
            transform.eulerAngles = new Vector3(90f, 0, 0);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            GameObject.Find("Canvas").GetComponent<GameControler>().BCameraText.text = "Top Camera";
            state = 1;
            transform.position = new Vector3(-684f, 373, 114f);
            transform.eulerAngles = new Vector3(25.95f, 90f, 0);

        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            GameObject.Find("Canvas").GetComponent<GameControler>().BCameraText.text = "Bottom Camera";
            state = 2;
            transform.position = new Vector3(89.5f, 376.2f, -693.2f);
            transform.eulerAngles = new Vector3(25.95f, 0, 0);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            GameObject.Find("Canvas").GetComponent<GameControler>().BCameraText.text = "Blue Team Camera";
            state = 3;
            transform.position = new Vector3(484f, 738f, 479f);
            transform.eulerAngles = new Vector3(130.562f, 45.569f, -178.871f);

        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            GameObject.Find("Canvas").GetComponent<GameControler>().BCameraText.text = "Red Team Camera";
            state = 3;
            transform.position = new Vector3(-269f, 725f, -264f);
            transform.eulerAngles = new Vector3(130.562f, 225.569f, -178.871f);

        }
        


    }

}
