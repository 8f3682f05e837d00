/*
 * Scatters the children of a `RandomMovement` source around its first child, leaving the first and
 * last children where they are.
 */
using UnityEngine;

public class SourceRandomizer : MonoBehaviour {
    public RandomMovement sourceContainer;
	void Start () {

        sourceContainer = GetComponent<RandomMovement>();

		Transform container = sourceContainer.source.transform;
		
        Vector3 startPos = container.GetChild(0).position;

        // The loop runs from index 1 up to `childCount - 2`, so both end children are skipped.
        for (int i = 1; i < container.childCount-1; i++)
        {
			

            int randomX = UnityEngine.Random.Range(100, 200);
            // Even values are negated, so 150 becomes -150 and 151 stays 151, giving offsets of
            // 100 to 199 in either direction.
            randomX *= randomX % 2 == 0 ? -1 : 1;

            int randomY = UnityEngine.Random.Range(100, 200);
            randomY *= randomY % 2 == 0 ? -1 : 1;

			container.GetChild(i).position = new Vector3 (startPos.x+randomX,startPos.y+randomY, container.GetChild(i).position.z);
        }
    }
}
