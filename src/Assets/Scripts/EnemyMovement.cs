/*
 * Pushes the enemy left at a constant enemySpeed by overwriting its Rigidbody2D velocity every
 * frame.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public float enemySpeed;
    private Rigidbody2D enemyBody;

    void Start() {
        enemyBody = GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        enemyBody.velocity = new Vector2(-enemySpeed, 0);
    }
}
