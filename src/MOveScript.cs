/*
 * Moves this object back and forth between its starting position and the target at one unit per
 * second, and uses the two flags to track which end it is heading for.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using UnityEngine.Advertisements;
 
 
 public class MOveScript : MonoBehaviour
	{
					public GameObject target  ;
					public bool point1        ;
					public bool point2        ;
	
					Vector3 temp1             ;




		void Start ()
		{
			point1 = true;
			temp1 = transform.position;
		}
		
		void Update ()
		{
			if (point1 == true) 
			{
				Debug.Log ("Point 1");
				gameObject.transform.position = Vector3.MoveTowards (transform.position, target.transform.position, 1f * Time.deltaTime);
				// Exact equality works here because MoveTowards lands exactly on the goal once the
				// goal is within one step.
				if (transform.position == target.transform.position) 
				{
					point1 = false;
					point2 = true;
				}
			}
			if (point2 == true) 
			{
				Debug.Log ("Point 2");
				gameObject.transform.position = Vector3.MoveTowards (transform.position, temp1, 1f * Time.deltaTime);
				if (transform.position == temp1) {
					point1 = true;
					point2 = false;
				}
			}
		}
	}
