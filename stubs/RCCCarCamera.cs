// Stand-in for the third-party car camera (not rebuilt here): a behaviour the scripts switch on and off.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour {
}
