/*
 * Adds one point each time any collider enters this trigger.
 */
using UnityEngine;

public class score : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision){
        FindObjectOfType<GameManager>().IncrementScore();
    }
}
