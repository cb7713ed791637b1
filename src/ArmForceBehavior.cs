/*
 * A behaviour with no methods, whose one member is the static flag isOnStop.
 */
using UnityEngine;

public class ArmForceBehavior : MonoBehaviour {

	public static bool isOnStop;
}
