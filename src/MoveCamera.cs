/*
 * Eases this camera toward target each frame and clamps its centre to x and y between -3.3 and
 * 3.3; Start only caches the Camera, leaving its enabled state as set in the scene.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
    public Transform target;
    Camera gameCam;
    public float minX, maxX, minY, maxY;
    void Start() {
        gameCam = GetComponent<Camera>();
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
        // Equal bounds on both axes give the camera centre a 6.6 by 6.6 unit square to move in.
        minX = -3.3f;
        maxX = 3.3f;
        minY = -3.3f;
        maxY = 3.3f;
        trans = new Vector3(Mathf.Clamp(trans.x,minX,maxX),
                            Mathf.Clamp(trans.y,minY,maxY),
                                                        -12);
        transform.position = trans;
    }
}
