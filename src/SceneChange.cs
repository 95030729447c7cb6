/*
 * Loads the in-game or main-menu scene by name for UI buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChange : MonoBehaviour
{
    public void SceneGameStart(){
        SceneManager.LoadScene("InGame UI");
    }
    public void GoMainMenu(){
        SceneManager.LoadScene("Main UI");
    }
}
