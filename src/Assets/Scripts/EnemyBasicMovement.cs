using UnityEngine;


public class EnemyBasicMovement : MonoBehaviour
{
    public float enemySpeed;
    Rigidbody2D enemyBody;
    // Start is called before the first frame update
    void Start()
    {
        enemyBody = this.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left for positive enemySpeed; resetting y each frame cancels vertical motion.
        enemyBody.velocity = new Vector2(-enemySpeed, 0);
    }
}
