using UnityEngine;

public class Spawner : MonoBehaviour
{
    public float spawnTimer;
    public float spawnTimerAux;
    private Transform myPos;
    public GameObject theEnemy;

    // Start is called before the first frame update
    void Start()
    {
        myPos = GetComponent<Transform>();
        spawnTimer = spawnTimerAux;
    }

    // Update is called once per frame
    void Update()
    {
        // The spawn frame subtracts no time, so the real interval is spawnTimerAux plus one frame.
        if (spawnTimer > 0)
        {
            spawnTimer -= Time.deltaTime;
        }else {
            // Parenting to the spawner makes each enemy a child of it.
            Instantiate(theEnemy, myPos);

            spawnTimer = spawnTimerAux;
        }
    }
}
