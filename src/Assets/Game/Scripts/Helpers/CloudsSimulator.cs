/*
 * Keeps every child cloud busy. Start fills the list from the children's CloudBehaviour
 * components. On every FixedUpdate, any cloud whose awake flag is false is sent to Appear at a
 * random point in a band on the left or the right.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloudsSimulator : MonoBehaviour {

	private const float RANGE = 0.9f;
	private const float HALF_RANGE = 0.45f;

	[SerializeField]
	List<CloudBehaviour> clouds = new List<CloudBehaviour>();

	// Use this for initialization
	void Start () {
	    // The list is rebuilt only when its size differs from the child count. A child without
	    // CloudBehaviour adds a null entry.
	    if (clouds.Count != transform.childCount)
        {
			clouds.Clear();
			clouds.TrimExcess();
			for (int i = 0; i < transform.childCount; i += 1)
			{
				CloudBehaviour childCloud = transform.GetChild(i).GetComponent<CloudBehaviour>();
				clouds.Add(childCloud);
			} 
		}
	}
	
	void FixedUpdate () {
		for (var i = 0; i < clouds.Count; i += 1) {
			CloudBehaviour childCloud = clouds[i];
			if (!childCloud.awake) {
				// Half the time x is drawn from [0.45, 0.9], otherwise from [-0.9, -0.45]. y is
				// drawn from [-0.9, 0.9] either way.
				if (Random.value > 0.5)
					childCloud.Appear(new Vector3(Random.Range(HALF_RANGE, RANGE), Random.Range(-0.9f, RANGE)));
				else
					childCloud.Appear(new Vector3(Random.Range(-0.9f, -0.45f), Random.Range(-0.9f, RANGE)));
			}
		}
	}
}
