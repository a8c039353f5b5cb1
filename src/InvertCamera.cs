/*
 * Mirrors one camera's image left to right when set to left-handed mode: switchCamera picks a
 * scale vector, OnPreCull rebuilds the projection with it, and the render hooks invert culling
 * only while this camera draws.
 */
using UnityEngine;

//https://answers.unity.com/questions/1233106/can-i-invert-a-camera-or-how-to-make-a-left-handed.html?childToView=1383120#answer-1383120
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class InvertCamera : MonoBehaviour {

    private Vector3 scalingVector3 = new Vector3(1, 1, 1);

    //camera is currently in a right handed space
    public bool isRightHanded = true;

    void OnPreCull() {
        // Resetting first keeps the scale from compounding every frame.
        GetComponent<Camera>().ResetWorldToCameraMatrix();
        GetComponent<Camera>().ResetProjectionMatrix();
        GetComponent<Camera>().projectionMatrix = GetComponent<Camera>().projectionMatrix * Matrix4x4.Scale(scalingVector3);
    }
    void OnPreRender() {
        // A negated x axis reverses triangle winding, so culling flips to keep front faces drawn;
        // OnPostRender restores it for other cameras.
        GL.invertCulling = !isRightHanded;
    }
    void OnPostRender() {
        GL.invertCulling = false;
    }

    public void switchCamera(bool isRightHanded) {
        this.isRightHanded = isRightHanded;
        if (isRightHanded) {
            scalingVector3 = new Vector3(1, 1, 1);
        }
        else {
            scalingVector3 = new Vector3(-1, 1, 1);
        }
    }
}
