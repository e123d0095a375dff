/*
 * Moves the sphere left at sphereSpeed, keeping its vertical velocity, and destroys it on entering
 * a trigger tagged reset.
 */
using UnityEngine;

public class SphereCode : MonoBehaviour
{
    public float sphereSpeed;
    public Transform sphereInitPos;
    public Transform sphereCurPos;
    public Rigidbody2D sphereBody;
    public float valor;
    // Start is called before the first frame update
    void Start()
    {
        sphereBody = GetComponent<Rigidbody2D>();
        sphereCurPos = GetComponent<Transform>();
      
    }

    // Update is called once per frame
    void Update()
    {
        // The velocity is overwritten every frame, so collisions cannot change the horizontal
        // speed for longer than a frame.
        sphereBody.velocity = new Vector2(-sphereSpeed, sphereBody.velocity.y);

        // sphereCurPos is this object's own Transform.
        sphereCurPos.position = sphereBody.gameObject.transform.position;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        
        if (col.gameObject.tag == "reset") {
            Destroy(this.gameObject);
        }
    }
}
