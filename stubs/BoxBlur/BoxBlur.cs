// Stands in for the BoxBlur camera image effect: turning it on and off does nothing; draws nothing.
using UnityEngine;

public class BoxBlur : MonoBehaviour
{
	public void activateBoxBlur(int iterations, int downsample) { }

	public void deactivateBoxBlur() { }
}
