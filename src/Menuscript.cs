/*
 * Menu buttons: Startgame loads build index 1 and quitGame exits. Holding Escape in any frame also
 * exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menuscript : MonoBehaviour
{
    public GameObject start;
    public GameObject exit;


    public void Startgame(){
        SceneManager.LoadScene(1);
    }

    public void quitGame(){
        Application.Quit();
    }

    
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

}
