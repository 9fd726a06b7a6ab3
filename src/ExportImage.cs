using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;

/// <summary>
/// Renders the certificate into targetTexture and writes that area to a PNG file on the desktop.
/// </summary>
public class ExportImage : MonoBehaviour
{
    int resWidth = 256;
    int resHeight = 256;

    public ExportImage snapCam;

    public GameObject certGameObject;
    public Image certImage;

    public RenderTexture targetTexture;
    public Camera mainCamera;


    /// <summary>
    /// Replaces the 256 defaults with the render texture's size, so the snapshot texture and the
    /// file name match it.
    /// </summary>
    private void Awake()
    {
        // Takes the resolution from the rendertexture.
        resWidth = targetTexture.width;
        resHeight = targetTexture.height;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            snapCam.CallTakeSnapshot();
        }
    }


    //Takes a screenshot of the certificate and saves it as a PNG file
    public void CallTakeSnapshot()
    {
        Texture2D newSnap = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);

        mainCamera.Render();

        // ReadPixels reads from the active render target, so targetTexture must be made active
        // before reading.
        RenderTexture.active = targetTexture;

        newSnap.ReadPixels(certGameObject.GetComponent<RectTransform>().rect, 1155, 892);

        byte[] bytes = newSnap.EncodeToPNG();
        Destroy(newSnap);

        File.WriteAllBytes(SnapshotName(), bytes);
        Debug.Log("Snap taken");

    }


    private string SnapshotName()
    {
        //Sets the directory of where the file will be when it's exported
        
        string giveDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        
        // The name has a per-second timestamp, so two snapshots taken within the same second get
        // the same path and the second one overwrites the first.
        return string.Format("{0}/snap_{1}x{2}_{3}.png", giveDirectory, resWidth, resHeight, System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }
}
