/*
 * Moves the city left by speed units every frame, not scaled by frame time. Once the check point
 * reaches the start position recorded in Start, it snaps the city back to a fixed x.
 */
using UnityEngine;

public class CityMover : MonoBehaviour {
	public Transform city;
	public float speed;
	public Transform originalPos;
	public Transform checkPos;
	public Vector3 checkOriginal;
	
	// Use this for initialization
	void Start () {
		checkOriginal = originalPos.position;
	}
	
	// Update is called once per frame
	void Update () {

		if( checkPos.position.x <= checkOriginal.x ){
			city.position = new Vector3( 104.6987f, city.position.y, city.position.z );
		}
		city.position = new Vector3( city.position.x - speed, city.position.y, city.position.z );
	}
}
