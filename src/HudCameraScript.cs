using UnityEngine;

public class HudCameraScript : MonoBehaviour {
	public GameObject steering;
	public float remaningTime;

	// Update is called once per frame
	void Update () {
		remaningTime -= Time.deltaTime;
	}
}
