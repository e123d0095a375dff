using UnityEngine;

public class SphereSpawner : MonoBehaviour
{
    public float spawnTimer;
    public float spawnTimerAux;
    public Transform myPos;
    public SphereCode theSphere;

    // Start is called before the first frame update
    void Start()
    {
        spawnTimer = spawnTimerAux;
        // One sphere spawns right away in Start, so the first does not wait for the timer.
        Instantiate(theSphere, myPos.position, myPos.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        if (spawnTimer > 0)
        {
            spawnTimer -= Time.deltaTime;
        }
        else
        {


            // Spawned at the spawner's position without a parent, so spheres move on their own.
            Instantiate(theSphere, myPos.position, myPos.rotation);
            
            spawnTimer = spawnTimerAux;
        }
    }
}
