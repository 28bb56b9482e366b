// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): ColorCorrectionCurves holds its settings; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
	public class ColorCorrectionCurves : MonoBehaviour {
		public float saturation = 1.0f;
	}
}
