/*
 * Flap-controlled player. The first Space or click starts the round through GameManager.play(),
 * and each press sets upward velocity to strength. A repeating call cycles the sprites, and
 * collisions hand off to GameManager.Gameover().
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public float strength = 5f;
    SpriteRenderer spriteRenderer;
    public Sprite[] sprites;
    public Rigidbody2D myrigidbody;
    int i;
    public GameManager gameManager;
    bool is_started;
    private void Awake(){
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    private void Start()
    {
        // Time starts frozen, so nothing moves until the first input calls play().
        Time.timeScale = 0f;
        InvokeRepeating("Animatesprite", 0.15f, 0.15f);
    }

    // Update is called once per frame
    void Update()
    {
        if((Input.GetKeyDown(KeyCode.Space)|| Input.GetMouseButtonDown(0)) && gameManager.isGameOver == 0)
        {
            if(!is_started){
                gameManager.play();
                is_started = true;

            }
            
            myrigidbody.velocity = Vector2.up * strength;
        }
        if(Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    void Animatesprite(){
        i++;
        // Wraps the index: with three sprites it runs 1, 2, 0, 1.
        if(i >= sprites.Length)
        {
            i = 0;

        }
        spriteRenderer.sprite = sprites[i];
    }

    private void OnCollisionEnter2D(Collision2D collision){
        Debug.Log("Collision");
        if(collision.gameObject.CompareTag("obstacle")){
            gameManager.Gameover();
        }
        // ScreenToWorldPoint(Vector3.zero) is the screen's bottom-left corner. Any collision while
        // the player is higher than one unit below that edge also ends the round.
        if(transform.position.y > Camera.main.ScreenToWorldPoint(Vector3.zero).y - 1)
        {
            gameManager.Gameover();
        }
        

    }
}
