using UnityEngine;

/// <summary>
/// The tractor camera: while isLerp, it glides each frame towards the view Points[i].
/// </summary>
public class lerp_cam : MonoBehaviour {

	public static bool isLerp;
	public static int i;
	public Transform[] Points;
	// Use this for initialization
	void Start () {
		isLerp = false;
		i = 0;
	}

	// Update is called once per frame
	void Update () {
		if (isLerp == true) {
			transform.position = Vector3.Lerp (transform.position, Points [i].position, 2 * Time.deltaTime);
		}
	}
}
