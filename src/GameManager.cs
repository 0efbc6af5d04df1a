/*
 * Holds the round's UI and score and controls game time. It starts paused on the ready screen.
 * Player calls play() on the first flap to hide the panels and run time, and the score trigger
 * calls IncrementScore. A Player collision calls Gameover(), which freezes time and sets
 * isGameOver so Player ignores input.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject gameover;
    public GameObject ready;
    public GameObject retry;
    public Text scoretext;
    public GameObject buttonplay;
    /// <summary>
    /// Used as a flag: 0 while playing, 1 after Gameover(). play() never puts it back to 0.
    /// </summary>
    public int isGameOver =0;
    public Player player;
    private int score;

    private void Start()
    {
        gameover.SetActive(false);
        ready.SetActive(true);
        pause();
    }

    public void play(){
        score =0;
        scoretext.text = score.ToString();
        gameover.SetActive(false);
        ready.SetActive(false);
        buttonplay.SetActive(false);
        Time.timeScale = 1f;
        
    }

    public void replay(){
        play();  
        SceneManager.LoadScene(1);
        
    }

    public void pause(){
        Time.timeScale = 0f;
    }

    public void Gameover()
    {
        gameover.SetActive(true);
        retry.SetActive(true);

        pause();
        isGameOver =1;
    }

    public void IncrementScore(){
        score++;
        scoretext.text = score.ToString();
    }
}
