/*
 * Registers the three scenes by build index and builds each one's objects when it loads. StartUp
 * gives StartUpLoad an empty loading bar. Certificate lays out a 1155 by 892 certificate with a
 * back button and an exporter sized to match.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// The scenes of the build settings, in order: 0 StartUp, 1 Desktop, 2 Certificate.
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(0, "StartUp", StartUp);
        // A new DesktopScene is made on each load, so its fields start empty.
        EngineHost.RegisterScene(1, "Desktop", () => new DesktopScene().Build());
        EngineHost.RegisterScene(2, "Certificate", Certificate);
    }

    static void StartUp()
    {
        MainCamera();
        GameObject canvas = Canvas();
        Label("Loading Text", canvas, "Starting up...");
        Image bar = Panel("Loading Bar", canvas).GetComponent<Image>();
        bar.fillAmount = 0;
        Ui("StartUp", null).AddComponent<StartUpLoad>().loadingImage = bar;
    }

    static void Certificate()
    {
        Camera camera = MainCamera();
        GameObject canvas = Canvas();
        GameObject certificate = Panel("Certificate", canvas);
        Size(certificate, 1155, 892);
        Label("Certificate Text", certificate, "Certificate of Completion");
        Label("Export Hint", canvas, "Press Space to save the certificate to your desktop.");
        SceneLoader loader = Ui("Scene Loader", canvas).AddComponent<SceneLoader>();
        loader.sceneName = "Desktop";
        Btn("Back To Desktop", canvas, loader.LoadSceneName);
        ExportImage export = Ui("Exporter", null).AddComponent<ExportImage>();
        export.snapCam = export;
        export.certGameObject = certificate;
        export.certImage = certificate.GetComponent<Image>();
        // The texture is the same size as the certificate panel above.
        export.targetTexture = new RenderTexture(1155, 892, 24);
        export.mainCamera = camera;
    }
}
