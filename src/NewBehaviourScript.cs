/*
 * Scrolls this object's material texture sideways. The offset grows by vitesse per second, so at 1
 * it moves one texture width per second.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    private MeshRenderer meshRenderer;
    public float vitesse = 1f;
    
    private void Awake(){
        meshRenderer = GetComponent<MeshRenderer>();
        
    }
    

    // Update is called once per frame
    private void Update()
    {
        meshRenderer.material.mainTextureOffset += new Vector2(vitesse * Time.deltaTime, 0f);
    }
}
