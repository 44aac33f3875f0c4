/*
 * On the A key, copies a 74 by 62 region from mip 0 of source at (0, 0) into destination at (0,
 * 0), then shows destination in rawImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestCopy : MonoBehaviour
{
    public RawImage rawImage;
    public Texture2D source;
    public Texture2D destination;
    public  int x;
    public  int y;
    public  int dstx;
    public  int dsty;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            Graphics.CopyTexture(source, 0, 0, 0, 0, 74, 62, destination, 0, 0, 0, 0);
            rawImage.texture = destination;
        }
    }
}
