/*
 * Handles hits on the player. A trigger contact with an object tagged enemy1 to enemy4 takes one
 * health point from the GameManager, destroys that object and starts a blink, which Update stops
 * after spriteTimerAux seconds. GameManager turns zero health into game over.
 */
using UnityEngine;

public class TheKiller : MonoBehaviour
{
    public GameManager gameManager;
    public SpriteRenderer playerSprite;
    public float spriteTimer;
    public float spriteTimerAux;
    public bool spriteFlash;

    void FlashSprite()
    {
        // Called every 0.2 s while blinking, so the sprite alternates between shown and hidden.
        playerSprite.enabled = !playerSprite.enabled;
    }
    // Start is called before the first frame update
    void Start()
    {
        spriteTimer = spriteTimerAux;
    }

    // Update is called once per frame
    void Update()
    {
        if (spriteFlash == true)
        {
            spriteTimer -= Time.deltaTime;
            // The sprite is forced visible when time runs out, because the blink may stop on a
            // hidden step. CancelInvoke stops every FlashSprite repeat, including those started by
            // later hits.
            if (spriteTimer <= 0)
            {
                spriteFlash = false;
                playerSprite.enabled = true;
                CancelInvoke("FlashSprite");
                spriteTimer = spriteTimerAux;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "enemy1")
        {
            // Health stops at zero and never goes negative. A hit during a blink starts another
            // repeat but does not reset spriteTimer, so the blinking still ends at the first hit's
            // deadline.
            if (gameManager.playerHealth > 0) gameManager.playerHealth -= 1;
            spriteFlash = true;
            InvokeRepeating("FlashSprite", 0.0f, 0.2f);

            Destroy(col.gameObject);
        }else if (col.gameObject.tag == "enemy2") {
            if (gameManager.playerHealth > 0) gameManager.playerHealth -= 1;
            spriteFlash = true;
            InvokeRepeating("FlashSprite", 0.0f, 0.2f);

            Destroy(col.gameObject);
        }
        else if (col.gameObject.tag == "enemy3")
        {
            if (gameManager.playerHealth > 0) gameManager.playerHealth -= 1;
            spriteFlash = true;
            InvokeRepeating("FlashSprite", 0.0f, 0.2f);

            Destroy(col.gameObject);
        }
        else if (col.gameObject.tag == "enemy4")
        {
            if (gameManager.playerHealth > 0) gameManager.playerHealth -= 1;
            spriteFlash = true;
            InvokeRepeating("FlashSprite", 0.0f, 0.2f);

            Destroy(col.gameObject);
        }
    }
}
