/*
 * Spawns a prefab copy at this object's position every max_time seconds. Each copy is shifted up
 * or down by a random amount between minHeight and maxHeight and destroyed after ten seconds at
 * most.
 */
using UnityEngine;

public class Shift : MonoBehaviour
{
    public GameObject prefab;
    private float timer;
    public float max_time = 1.5f;
    public float minHeight = -1f;
    public float maxHeight = 1f;

    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The timer starts at 0, so the first spawn comes about 1.5 seconds in at the defaults.
        if(timer > max_time)
        {
            shiftobstacle();
            timer = 0f;
        }
        timer += Time.deltaTime;
    }

    private void shiftobstacle()
    {
        GameObject obstacle = Instantiate(prefab, transform.position, Quaternion.identity);
        obstacle.transform.position += Vector3.up * Random.Range(minHeight, maxHeight);
        Destroy(obstacle, 10f);
    }
}
