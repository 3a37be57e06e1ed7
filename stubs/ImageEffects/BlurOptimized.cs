// Stand-in for Unity Standard Assets' BlurOptimized (a camera image effect; the renderer is a host): a behaviour switched on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
	}
}
