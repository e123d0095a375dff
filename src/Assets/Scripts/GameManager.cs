/*
 * Holds the player's health, score and pause state. It turns zero health into a delayed game over,
 * and pauses on Escape by freezing Time.timeScale and swapping the music and the panels. TheKiller
 * lowers playerHealth, HitZoneCode raises playerScore, and the HUD scripts read both.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
 
    public int playerHealth;
    public int playerMaxHealth;
    public float playerScore;
    public GameObject thePlayer;
    public bool paused;
    public GameObject pausePanel;
    public GameObject gameOverPanel;
    public GameObject musicPlayer;
    public GameObject bgmPlayer;
    public Animator playerAnim;
    public AnimationClip deathAnim;
    public bool continueEnding;


    // Start is called before the first frame update
    void Start()
    {
        // Health starts full, and the animator's PlayerHealth parameter is synced before the first
        // frame.
        playerHealth = playerMaxHealth;
        paused = false;
        playerAnim.SetInteger("PlayerHealth", playerMaxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        if (playerHealth <= 0)
        {
            // Waiting the death clip's length lets the clip play before the player is destroyed;
            // this call is made again on every frame while health stays at or below zero.
            Invoke("KillPlayer", deathAnim.length);
        }
        playerAnim.SetInteger("PlayerHealth", playerHealth);

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (paused == false)
            {
                PauseGame();
            }
        }
    }

    void KillPlayer() {
        Destroy(thePlayer);
        Time.timeScale = 0f;
        gameOverPanel.SetActive(true);
        bgmPlayer.SetActive(false);
    }
    void PauseGame() {
        // Pausing acts only from normal speed, so it does nothing once KillPlayer has set time to
        // 0.
        if (Time.timeScale == 1) {
            Time.timeScale = 0f;
            paused = true;
            bgmPlayer.SetActive(false);
            pausePanel.SetActive(true);
        }
    }
    public void UnpauseGame() {
        if (Time.timeScale == 0) {
            Time.timeScale = 1f;
            paused = false;
            bgmPlayer.SetActive(true);
            pausePanel.SetActive(false);
        }
    }
}
