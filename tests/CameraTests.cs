using System.Collections.Generic;
using LostPolygon.uLiveWallpaper;
using PelsaLio.ULWP.Camera;
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest {
    private GameObject rig;
    private Camera camera;

    /// <summary>
    /// A camera at (0, 0, -10) and a controller whose scroller travels 4 by 2.
    /// </summary>
    public CameraTests() {
        camera = Make("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.gameObject.SetActive(true);
        rig = Make("Camera Controller");
        CameraController controller = rig.AddComponent<CameraController>();
        PositionScroller scroller = rig.AddComponent<PositionScroller>();
        EngineHost.SetField(scroller, "range", new Vector3(4, 2, 0));
        EngineHost.SetField(controller, "defaultScroller", scroller);
    }

    private void Start() {
        rig.SetActive(true);
        CameraController.Scroller = rig.GetComponent<PositionScroller>();
    }

    [Fact]
    public void TiltMovesTheCameraThroughTheScroller() {
        Input.gyro.enabled = false;
        rig.AddComponent<Accelerometer>();
        Start();
        Assert.True(Input.gyro.enabled);
        Input.acceleration = new Vector3(0.6f, -0.8f, 0);
        EngineHost.RunFrame(0.2f);
        AssertVector(new Vector3(0.8f, 0.35f, 0.5f), CameraController.Scrolling);
        AssertVector(new Vector3(1.2f, -0.3f, -10), camera.transform.position);
    }

    [Fact]
    public void AutomaticMovementDriftsAndTurnsAtTheEdges() {
        AutomaticMovement drift = rig.AddComponent<AutomaticMovement>();
        EngineHost.SetField(drift, "speed", new Vector2(0.25f, -0.5f));
        drift.ChangeDirection = true;
        Start();
        EngineHost.RunFrame(1);
        AssertVector(new Vector3(0.75f, 0, 0), CameraController.Scrolling);
        AssertVector(new Vector3(1, -1, -10), camera.transform.position);
        EngineHost.RunFrame(1);
        AssertVector(new Vector3(1, 0.5f, 0), CameraController.Scrolling);
        EngineHost.RunFrame(1);
        AssertVector(new Vector3(0.75f, 1, 0), CameraController.Scrolling);
    }

    private class Probe : CameraControllerBehaviourBase {
        public List<string> Calls = new List<string>();

        public override void OnRegister() { Calls.Add("register"); }
        public override void OnUnregister() { Calls.Add("unregister"); }
        public override void OnReset() { Calls.Add("reset"); }
        public override void OnUpdate() { Calls.Add("update"); }
        public override void OnLateUpdate() { Calls.Add("late"); }
        public override void OnDesiredSizeChanged(int desiredWidth, int desiredHeight) { Calls.Add(desiredWidth + "x" + desiredHeight); }
    }

    [Fact]
    public void ControllerDrivesItsBehavioursAndANewScrollerResetsTheCamera() {
        Probe probe = rig.AddComponent<Probe>();
        Start();
        EngineHost.RunFrame(0.1f);
        LiveWallpaper.RaiseDesiredSizeChanged(1080, 1920);
        probe.enabled = false;
        EngineHost.RunFrame(0.1f);
        Assert.Equal("register|reset|update|late|1080x1920|unregister", string.Join("|", probe.Calls));

        CameraController.Scrolling = new Vector3(1, 1, 1);
        EngineHost.RunFrame(0.1f);
        PositionScroller orthographic = rig.AddComponent<PositionScroller>();
        EngineHost.SetField(orthographic, "orthographic", true);
        CameraController.Scroller = orthographic;
        Assert.True(camera.orthographic);
        AssertVector(new Vector3(0, 0, -10), camera.transform.position);
        AssertVector(new Vector3(0.5f, 0.5f, 0.5f), CameraController.Scrolling);

        CameraTests reloaded = new CameraTests();
        reloaded.rig.SetActive(true);
        CameraController.Scrolling = new Vector3(1, 1, 0.5f);
        EngineHost.RunFrame(0.1f);
        AssertVector(new Vector3(2, 1, -10), reloaded.camera.transform.position);
    }
}
