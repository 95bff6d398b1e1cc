using UnityEngine;

/// <summary>
/// The tractor's hitch. While it stays in an implement's collider the matching flag is raised,
/// and with it isTriggerStay, which shows GameManager's connect button; leaving lowers them all.
/// </summary>
public class Attachtrolly : MonoBehaviour {

	public static bool isTriggerStay, isTrollyStay, isCultivatorStay, isSprayMachineStay, isSprayStaylvl5, isCutterStay, isBladeStay;
	// Use this for initialization
	void Start () {
		// The flags are static and outlive a scene, so each scene starts with them lowered.
		OnTriggerExit (null);
	}

	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "TrollyCol") {
			isTrollyStay = true;
			isTriggerStay = true;
		}
		else if (col.gameObject.tag == "CultivatorCol") {
			isCultivatorStay = true;
			isTriggerStay = true;
		}
		else if (col.gameObject.tag == "SprayCol") {
			isSprayMachineStay = true;
			isTriggerStay = true;
		}
		else if (col.gameObject.tag == "WaterMachineCol") {
			isSprayStaylvl5 = true;
			isTriggerStay = true;
		}
		else if (col.gameObject.tag == "CutterCol") {
			isCutterStay = true;
			isTriggerStay = true;
		}
		else if (col.gameObject.tag == "BladeCol") {
			isBladeStay = true;
			isTriggerStay = true;
		}
	}

	void OnTriggerExit(Collider col){
		isTriggerStay = false;
		isTrollyStay = false;
		isCultivatorStay = false;
		isSprayMachineStay = false;
		isSprayStaylvl5 = false;
		isCutterStay = false;
		isBladeStay = false;
	}
}
