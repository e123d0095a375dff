using UnityEngine;

public class SoundwaveScript : MonoBehaviour
{
    //duração do objeto antes de se auto destruir
    public float soundwaveLifeTime;
    public float soundwaveSpeed;

    public Rigidbody2D soundwaveBody;
    // Start is called before the first frame update
    void Start()
    {
        soundwaveBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only horizontal speed is forced; vertical velocity is kept, so gravity and collisions
        // still act on it.
        soundwaveBody.velocity = new Vector2(soundwaveSpeed, soundwaveBody.velocity.y);
        // Counts down the Inspector value; a value of 0 or less destroys the wave on its first
        // frame.
        soundwaveLifeTime -= Time.deltaTime;


        if(soundwaveLifeTime <= 0) {
            Destroy(soundwaveBody.gameObject);
        }
    }
}
