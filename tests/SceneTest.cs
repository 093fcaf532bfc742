using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static: each test starts from a cleared scene and a still device.
/// </summary>
public abstract class SceneTest {
    protected SceneTest() {
        EngineHost.ClearScene();
        Input.touches = null;
        Input.acceleration = Vector3.zero;
        UnityEngine.Random.InitState(3);
    }

    /// <summary>
    /// The example's scene, after the phone has answered listSettings.
    /// </summary>
    protected static void BuildExample() {
        Example.BuildScene();
        Example.RunFrames(2, 1 / 30f);
    }

    /// <summary>
    /// An inactive object, so that its fields are set before Awake, as scene loading does.
    /// </summary>
    protected static GameObject Make(string name) {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static int Clones() {
        int count = 0;
        foreach (Transform t in Object.FindObjectsOfType<Transform>()) {
            if (t.name.EndsWith("(Clone)")) {
                count++;
            }
        }
        return count;
    }

    protected static void AssertVector(Vector3 expected, Vector3 actual) {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
