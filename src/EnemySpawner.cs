/*
 * Spawns enemies one at a time at spawnPosition until numberToSpawn reaches 0. Each frame with no
 * live enemy counted starts a Spawn coroutine, which waits, instantiates a random prefab and
 * counts it. EnemyCheck resets the count to 0 once the spawned object has been destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    // Start is called before the first frame update
    public int numberToSpawn;
    public GameObject spawnPosition;
    public GameObject[] enemyContainer;
    public GameObject currentEnemy;

    public int currentNumberOfEnemies;

    public float delayBeforeSpawning = 2f;
    public float delayBetweenEnemies = 2f;
    void Start()
    {
        
    }
    private void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (numberToSpawn > 0 && currentNumberOfEnemies == 0)
        {
            StartCoroutine(Spawn());
        }

        EnemyCheck(currentEnemy);
    }

    private void EnemyCheck(GameObject enemy)
    {
        if (enemy == null)
        {
            currentNumberOfEnemies = 0;
        }
    }
    IEnumerator Spawn()
    {
        yield return new WaitForSeconds(delayBeforeSpawning);
        // Each frame of the wait starts another coroutine, and this recheck lets only the first to
        // finish spawn.
        if (currentNumberOfEnemies <= 0)
        {
            //.length-1 due to not red.
            int i = Random.Range(0, enemyContainer.Length-1);
            currentEnemy = Instantiate(enemyContainer[i], spawnPosition.transform.position, transform.rotation);
            currentEnemy.SetActive(true);
            numberToSpawn--;
            currentNumberOfEnemies++;

            yield return new WaitForSeconds(delayBetweenEnemies);
        }
    }
}
