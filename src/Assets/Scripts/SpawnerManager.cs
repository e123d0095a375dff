using UnityEngine;

public class SpawnerManager : MonoBehaviour
{
    public float spawnTimer;
    public float spawnTimerAux;

    //Envia o numero do spawner que esta ativo para outros scripts
    public int actualSpawner;

    //Transform das posições dos spawners
    public Transform spawnerPos;

    //Variaveis que apontam para as transforms das posições dos spawners
    public GameObject spawner1;
    public GameObject spawner2;
    public GameObject spawner3;
    public GameObject spawner4;

    //as 4 variações de inimigos
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;

    //codigo que mexe nos prefabs para spawnar todos na mesma lista
    public EnemyMovement enemyCode;
    public EnemyMovement enemyCode2;
    public EnemyMovement enemyCode3;
    public EnemyMovement enemyCode4;

    // Start is called before the first frame update
    void Start()
    {
        spawnTimer = spawnTimerAux;
    }

    // Update is called once per frame
    void Update()
    {
        // Decrements before checking, so a spawnTimerAux of 0 spawns an enemy every frame.
        spawnTimer -= Time.deltaTime;

        if(spawnTimer <= 0)
        {
            // Integer Random.Range excludes the maximum, so this yields 1 to 4 with equal odds.
            actualSpawner = Random.Range(1,5); //4 spawners
            Debug.Log(actualSpawner);

            // Every branch makes the same call; InstantiateSpawner picks the prefab from
            // actualSpawner itself.
            if(actualSpawner == 1)
            {
                InstantiateSpawner();
            }else if (actualSpawner == 2)
            {
                InstantiateSpawner();
            }else if (actualSpawner == 3)
            {
                InstantiateSpawner();
            }else if (actualSpawner == 4)
            {
                InstantiateSpawner();
            }

            spawnTimer = spawnTimerAux;
        }
    }

    /// <summary>
    /// Spawns the enemy matching actualSpawner at that spawner's position and rotation without
    /// parenting it, and keeps that transform in spawnerPos.
    /// </summary>
    void InstantiateSpawner()
    {
        if (actualSpawner == 1)
        {
            spawnerPos = spawner1.transform;
            Instantiate(enemyCode, spawnerPos.position, spawnerPos.rotation);
        }else if (actualSpawner == 2)
        {
            spawnerPos = spawner2.transform;
            Instantiate(enemyCode2, spawnerPos.position, spawnerPos.rotation);
        }
        else if (actualSpawner == 3)
        {
            spawnerPos = spawner3.transform;
            Instantiate(enemyCode3, spawnerPos.position, spawnerPos.rotation);
        }
        else if (actualSpawner == 4)
        {
            spawnerPos = spawner4.transform;
            Instantiate(enemyCode4, spawnerPos.position, spawnerPos.rotation);
        }
    }

}
