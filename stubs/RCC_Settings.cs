// A plain stand-in for the car-controller package's settings asset: only the two steering
// switches that GameManager sets. Nothing reads them here; there is no car controller.
public class RCC_Settings {

	public static RCC_Settings instance;
	public bool useSteeringWheelForSteering, useAccelerometerForSteering;

	public static RCC_Settings Instance {
		get {
			if (instance == null) {
				instance = new RCC_Settings ();
			}
			return instance;
		}
	}
}
