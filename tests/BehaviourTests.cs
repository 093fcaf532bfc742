using PelsaLio.ULWP.Behaviours;
using PelsaLio.ULWP.Camera;
using UnityEngine;
using Xunit;

public class BehaviourTests : SceneTest {
    [Fact]
    public void LifeTimeDestroysOnTheFirstFrameAfterIt() {
        GameObject go = Make("Leaf");
        EngineHost.SetField(go.AddComponent<LifeTime>(), "lifeTime", 1f);
        go.SetActive(true);
        EngineHost.RunFrame(0.5f);
        EngineHost.RunFrame(0.5f);
        Assert.True(go != null);
        EngineHost.RunFrame(0.25f);
        Assert.True(go == null);
    }

    [Fact]
    public void OutOfPlaneDestroysPastTheValueOnlyOnItsSide() {
        GameObject more = Make("More");
        DestroyOnOutOfPlane plane = more.AddComponent<DestroyOnOutOfPlane>();
        plane.Plane = DestroyOnOutOfPlane.EPlane.X;
        plane.WorkType = DestroyOnOutOfPlane.EWorkType.MORE;
        plane.Value = 2;
        GameObject less = Make("Less");
        less.AddComponent<DestroyOnOutOfPlane>();
        more.SetActive(true);
        less.SetActive(true);
        more.transform.position = new Vector3(2, -20, 0);
        less.transform.position = new Vector3(9, -10, 0);
        EngineHost.RunFrame(0.1f);
        Assert.True(more != null && less != null);
        more.transform.position = new Vector3(2.5f, 0, 0);
        less.transform.position = new Vector3(0, -10.5f, 0);
        EngineHost.RunFrame(0.1f);
        Assert.True(more == null && less == null);
    }

    [Fact]
    public void OutOfBoxTakesItsCornersFromTransformsAndDestroysOutside() {
        GameObject go = Make("Petal");
        DestroyOnOutOfBox box = go.AddComponent<DestroyOnOutOfBox>();
        Transform to = Make("To").transform;
        to.position = new Vector3(1, 1, 1);
        EngineHost.SetField(box, "TransformTo", to);
        box.PointFrom = new Vector3(-1, -1, -1);
        go.SetActive(true);
        EngineHost.RunFrame(0.1f);
        Assert.True(go != null);
        go.transform.position = new Vector3(0, 0, 1.5f);
        EngineHost.RunFrame(0.1f);
        Assert.True(go == null);
    }

    private static void AssertRotation(Vector3 euler, Quaternion actual) {
        Quaternion expected = Quaternion.Euler(euler);
        Assert.Equal(expected.z, actual.z, 4);
        Assert.Equal(expected.w, actual.w, 4);
    }

    [Fact]
    public void RotationTurnsBySpeedTimesDeltaTime() {
        GameObject go = Make("Leaf");
        go.AddComponent<Rotation>().RotationSpeed = new Vector3(0, 0, 90);
        go.SetActive(true);
        EngineHost.RunFrame(0.5f);
        EngineHost.RunFrame(0.25f);
        AssertRotation(new Vector3(0, 0, 67.5f), go.transform.rotation);
    }

    [Theory]
    [InlineData(PendulumRotation.EWorkType.LINEAR, 0.25f, 45f)]
    [InlineData(PendulumRotation.EWorkType.LINEAR, 0.75f, 45f)]
    [InlineData(PendulumRotation.EWorkType.SIN, 0.25f, 90f)]
    public void PendulumSwingsAroundItsStartRotation(PendulumRotation.EWorkType workType, float time, float angle) {
        GameObject go = Make("Petal");
        go.transform.Rotate(new Vector3(0, 0, 10));
        PendulumRotation pendulum = go.AddComponent<PendulumRotation>();
        EngineHost.SetField(pendulum, "rotationTo", new Vector3(0, 0, 90));
        EngineHost.SetField(pendulum, "workType", workType);
        go.SetActive(true);
        EngineHost.RunFrame(time);
        AssertRotation(new Vector3(0, 0, 10 + angle), go.transform.rotation);
    }

    [Fact]
    public void ParallaxFollowsTheScrollingAroundItsStart() {
        GameObject go = Make("Background");
        go.transform.position = new Vector3(1, 1, 1);
        EngineHost.SetField(go.AddComponent<ParallaxBehaviour>(), "shift", new Vector3(2, 4, 6));
        CameraController.Scrolling = new Vector3(0.5f, 0.5f, 0.5f);
        go.SetActive(true);
        EngineHost.RunFrame(0.1f);
        AssertVector(new Vector3(1, 1, 1), go.transform.position);
        CameraController.Scrolling = new Vector3(1, 0, 0.5f);
        EngineHost.RunFrame(0.1f);
        AssertVector(new Vector3(2, -1, 1), go.transform.position);
    }
}
