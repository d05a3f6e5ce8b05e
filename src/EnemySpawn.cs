/*
 * Spawns copies of Enemy at this object's position, waiting a random whole number of seconds
 * between spawns, until MaxEnemies have appeared.
 */
using UnityEngine; 
using System.Collections; 
public class EnemySpawn : MonoBehaviour { 
	public GameObject Enemy;
	public int EnemiesSpawned; //how many enemies have been spawned
	public GameObject Player;
	public bool Spawn; //indicator whether the enemy can spawn or not
	public int MinWait, MaxWait, WaitTime;
	public int MaxEnemies = 10;
	public void Start () { 
	MinWait = 5; 
	MaxWait = 15;
	// Integer Random.Range excludes the maximum, so waits run from 5 to 14 seconds.
	WaitTime = Random.Range(MinWait, MaxWait);
	Spawn = true; 
	} 
	public void Update () { 
	if (EnemiesSpawned >= MaxEnemies) Spawn = false; 
	if (Spawn) spawnEnemy();
	} 
	public void spawnEnemy () { 
	Instantiate(Enemy, transform.position, transform.rotation); 
	EnemiesSpawned = EnemiesSpawned + 1;
	NewWaitTime();
	// Cleared before the coroutine starts so Update cannot spawn again during the wait.
	Spawn = false; 
	StartCoroutine(SetSpawn()); 
	} 
	public IEnumerator SetSpawn () { 
	yield return new WaitForSeconds(WaitTime); 
	Spawn = true; 
	} 
	public void NewWaitTime () {
	WaitTime = Random.Range(MinWait, MaxWait);
	} 
}
