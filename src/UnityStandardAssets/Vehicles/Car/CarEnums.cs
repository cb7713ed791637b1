/*
 * Enumerates car drive layouts and the speed units MPH and KPH.
 */
namespace UnityStandardAssets.Vehicles.Car {

	internal enum CarDriveType {
		FrontWheelDrive = 0,
		RearWheelDrive = 1,
		FourWheelDrive = 2,
	}

	internal enum SpeedType {
		MPH = 0,
		KPH = 1,
	}
}
