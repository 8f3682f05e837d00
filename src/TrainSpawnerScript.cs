/*
 * Spawns pooled train enemies as children of this object at its origin.
 */
using UnityEngine;

public class TrainSpawnerScript : MonoBehaviour {


    [SerializeField]
    private EnemyScript TrainPrefab;

	void Start () 
	{
		ObjectPool.CreatePool<EnemyScript>(TrainPrefab);
	}


	
    public void spawnTrain()
    {
        // The train spawns at (1000, 1000, 0) and is then parented here and set to local zero
        // position and rotation.
        GameObject train = ObjectPool.Spawn<EnemyScript>(TrainPrefab, new Vector3(1000, 1000, 0)).gameObject;
		// Collider and renderer are switched on, and the `AnimatedSprite` child is hidden, so a
		// reused pooled instance starts in the same state.
		train.collider.enabled = true;
		train.renderer.enabled = true;
		train.transform.FindChild("AnimatedSprite").gameObject.SetActive(false);
        train.transform.parent = gameObject.transform;
        train.transform.localPosition = new Vector3(0, 0, 0);
        train.transform.localEulerAngles = new Vector3(0, 0, 0);
        print("spawning!!!!!!!!");
    }

	void Update () {
	}
}
