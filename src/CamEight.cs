/*
 * Drives a camera that Start disables, easing it toward target each frame and clamping it to x
 * 10.5 to 16.7, y -15.5 to -9; with no target only the zoom updates.
 */
using UnityEngine;

public class CamEight : MonoBehaviour
{
    public Transform target;
    Camera gameCam;
    public float minX, maxX, minY, maxY;
    void Start() {
        gameCam = GetComponent<Camera>();
        
        gameCam.enabled = false;
    }

    void Update() {
        gameCam.orthographicSize = (Screen.height / 100f) / 3.5f;
        if (target) {
            transform.position = Vector3.Lerp(transform.position,
                                              target.position,
                                              0.1f) + new Vector3(0,0,-12);
            DoClamp();
        }
    }
    void DoClamp() {
        Vector3 trans = transform.position;
        // These bounds are written on every call, so values set on the public fields in the
        // inspector are overwritten.
        minX = 10.5f;
        maxX = 16.7f;
        minY = -15.5f;
        maxY = -9f;
        trans = new Vector3(Mathf.Clamp(trans.x,minX,maxX),
                            Mathf.Clamp(trans.y,minY,maxY),
                                                        -12);
        transform.position = trans;
    }
}
