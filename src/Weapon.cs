using UnityEngine;
// this class was made to stop the weapon from shooting without ammo, but there is a different method to do this that is already in the framework
public class Weapon : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This component removes itself on start, so objects that carry it behave as if it were
		// absent.
		DestroyImmediate(this);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
