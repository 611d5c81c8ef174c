/*
 * Fits this camera's viewport to the screen area between two world-space markers, as seen by a
 * source camera, and recomputes it every frame after other updates. Start caches this object's own
 * camera and falls back to the main camera as the source. LateUpdate converts the markers to a
 * normalized rect and scales the orthographic size by its height. It turns the camera off while
 * the top-left marker is inactive.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    /// <summary>
    /// Orthographic size the camera would have if the rect covered the whole screen height.
    /// </summary>
    public float fullSize = 1f;

    private Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 topLeft_Screen = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 bottomRight_Screen = sourceCamera.WorldToScreenPoint(bottomRight.position);
                // Dividing by the screen size gives viewport fractions. Screen y grows upward, so
                // bottomRight supplies the rect's lower edge and the height is top minus bottom.
                Rect rect = new Rect(topLeft_Screen.x / Screen.width, bottomRight_Screen.y / Screen.height, (bottomRight_Screen.x - topLeft_Screen.x) /
                Screen.width, (topLeft_Screen.y - bottomRight_Screen.y) / Screen.height);
                // With fullSize 1 and a rect half the screen tall, this gives 0.5.
                float orthSize = fullSize * rect.height;
                // Assigned only when the value has changed.
                if (rect != mCam.rect)
                {
                    mCam.rect = rect;
                }
                if (mCam.orthographicSize != orthSize)
                {
                    mCam.orthographicSize = orthSize;
                }
                mCam.enabled = true;
            }
            else
            {
                mCam.enabled = false;
            }
        }
    }
}
