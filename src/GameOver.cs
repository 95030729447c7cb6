/*
 * Quits the application when gameOver is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public void gameOver(){
        Application.Quit();
    }
}
