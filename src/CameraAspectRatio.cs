/*
 * Letterboxes or pillarboxes the attached camera once at start, so its viewport keeps a 16:9 shape
 * inside any window.
 */
using UnityEngine;

public class CameraAspectRatio : MonoBehaviour
{
    void Start()
    {
        float targetaspect = 16.0f / 9.0f;
        float windowaspect = (float) Screen.width / (float) Screen.height;
        float scaleheight = windowaspect / targetaspect;
        Camera camera = GetComponent<Camera>();
        // A 4:3 window gives 1.333 / 1.778 = 0.75, so the view is 75% tall with bars of 0.125
        // above and below. A 21:9 window gives 1.3125, so the width is 1 / 1.3125 ≈ 0.762, centred
        // at x ≈ 0.119.
        if(scaleheight < 1.0f)
        {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else
        {
            float scalewidth = 1.0f / scaleheight;
            Rect rect = camera.rect;
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }
    }
}
