using UnityEngine;

public class Screen123 : MonoBehaviour
{


    /// <summary>
    /// Letterboxes the camera to a width-to-height ratio of 0.625 by shrinking its viewport and
    /// centering it.
    /// </summary>
    void Start()
    {
        float targetaspect = 0.625f;

        float windowaspect = (float)Screen.width / Screen.height;

        float scaleheight = windowaspect / targetaspect;

        Camera camera = GetComponent<Camera>();

        // At 1080x1920, windowaspect is 0.5625 and scaleheight 0.9, so the viewport height is 0.9
        // with bars of 0.05 at top and bottom.
        if (scaleheight < 1.0f)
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
            // At 1200x1600, scaleheight is 1.2, so the width is about 0.833 with bars of about
            // 0.083 at each side.
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
