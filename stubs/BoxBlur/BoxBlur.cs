// Stands in for the BoxBlur camera image effect: holds whether it blurs and how strongly; draws nothing.
using UnityEngine;

public class BoxBlur : MonoBehaviour
{
	public bool blurring;
	public int iterations, downsample;

	public void activateBoxBlur(int iterations, int downsample)
	{
		this.iterations = iterations;
		this.downsample = downsample;
		blurring = true;
	}

	public void deactivateBoxBlur() { blurring = false; }
}
