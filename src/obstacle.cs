/*
 * Moves left at vitesse units per second. It destroys itself once it passes one unit left of the
 * screen's left edge.
 */
using UnityEngine;

public class obstacle : MonoBehaviour
{
    public float vitesse = 5f;
    private float lim;
    void Start()
    {
        // This limit is read once, so it ignores later camera moves.
        lim = Camera.main.ScreenToWorldPoint(Vector3.zero).x - 1f;
    }

    
    void Update()
    {
        transform.position += Vector3.left * vitesse * Time.deltaTime;

        if(transform.position.x < lim)
        {
            Destroy(gameObject);
        }
    }
}
