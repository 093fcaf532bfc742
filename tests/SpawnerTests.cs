/*
 * Checks the spawner: the prototypes it clones, the configurator components that fill in position,
 * rotation, scale and sprite, and the emitters that spawn over time or in bursts. The constructor
 * builds an inactive spawner object holding prototypes a and b. Tests add the components they need
 * and activate the object only where frames must run, so fields are set before the engine wakes
 * the components. Spawned objects are counted by their (Clone) suffix. Frames are stepped with
 * fixed lengths so that the expected counts can be traced. The last test drives the example
 * scene's spawners through its settings.
 */
using System.Collections.Generic;
using PelsaLio.Spawner;
using UnityEngine;
using Xunit;

public class SpawnerTests : SceneTest {
    private GameObject spawnerObject;
    private SpawnerPrototypes prototypes;

    public SpawnerTests() {
        // The prototypes sit under this holder, which stays inactive, so they never act in the
        // scene themselves.
        GameObject holder = Make("Prototypes");
        spawnerObject = Make("Spawner");
        spawnerObject.AddComponent<Spawner>();
        prototypes = spawnerObject.AddComponent<SpawnerPrototypes>();
        foreach (string id in new string[] { "a", "b" }) {
            GameObject prototype = new GameObject(id);
            prototype.transform.parent = holder.transform;
            prototype.AddComponent<SpriteRenderer>();
            SpawnerPrototypes.Prototype entry = new SpawnerPrototypes.Prototype();
            entry.id = id;
            entry.prototype = prototype;
            prototypes.Prototypes.Add(entry);
        }
    }

    [Fact]
    public void ConfiguratorsPlaceTurnScaleAndDressEachObjectAndTheCallersParametersComeFirst() {
        SpawnerBoxPosition box = spawnerObject.AddComponent<SpawnerBoxPosition>();
        // From stays at the origin, so the box spans (0,0,0) to (2,4,0) and z is always 0.
        box.PositionFrom = Make("From").transform;
        box.PositioTo = Make("To").transform;
        box.PositioTo.position = new Vector3(2, 4, 0);
        // With rotation about Z only, the quaternion's x and y stay 0.
        spawnerObject.AddComponent<SpawnerRandomRotation>().RotateZ = true;
        SpawnerRandomScale scale = spawnerObject.AddComponent<SpawnerRandomScale>();
        scale.ScaleTo = new Vector3(2, 2, 2);
        SpawnerRandomSprite sprites = spawnerObject.AddComponent<SpawnerRandomSprite>();
        sprites.Sprites.Add(new Sprite());
        spawnerObject.SetActive(true);
        EngineHost.RunFrame(0.01f);
        Spawner spawner = spawnerObject.GetComponent<Spawner>();

        foreach (GameObject go in spawner.Spawn(20)) {
            Vector3 p = go.transform.position;
            Assert.True(p.x >= 0 && p.x <= 2 && p.y >= 0 && p.y <= 4 && p.z == 0);
            Assert.Equal(0f, go.transform.rotation.x);
            Assert.Equal(0f, go.transform.rotation.y);
            Assert.InRange(go.transform.localScale.x, 1f, 2f);
            Assert.Same(sprites.Sprites[0], go.GetComponent<SpriteRenderer>().sprite);
            // Clones are active even though their prototypes are not.
            Assert.True(go.activeInHierarchy);
        }

        // The caller's parameters win over the configurators: the point (9,9,9) lies outside the
        // box, and a scale of 3 lies outside 1 to 2.
        SpawnParameters parameters = new SpawnParameters();
        parameters.Position = new SpawnParameters.PointPosition(new Vector3(9, 9, 9));
        parameters.Scale = new SpawnParameters.ConstantScale(Vector3.one * 3);
        parameters.Prototype = new SpawnParameters.SinglePrototype(prototypes.Get("b"));
        GameObject chosen = spawner.Spawn(1, parameters)[0];
        Assert.Equal("b(Clone)", chosen.name);
        AssertVector(new Vector3(9, 9, 9), chosen.transform.position);
        AssertVector(Vector3.one * 3, chosen.transform.localScale);
    }

    [Fact]
    public void SpherePositionLiesOnTheShell() {
        SpawnerSpherePosition sphere = spawnerObject.AddComponent<SpawnerSpherePosition>();
        sphere.Position = spawnerObject.transform;
        spawnerObject.transform.position = new Vector3(1, 1, 1);
        sphere.R = 2;
        SpawnParameters parameters = new SpawnParameters();
        sphere.Configure(parameters);
        Vector3 offset = parameters.Position.GetPosition() - new Vector3(1, 1, 1);
        // The squared distance from the centre (1,1,1) must equal R² = 4.
        Assert.Equal(4f, offset.x * offset.x + offset.y * offset.y + offset.z * offset.z, 3);
    }

    [Fact]
    public void PrototypesByRandomIndexAndId() {
        // Get with an int picks by list position and with a string by id; an unknown id gives
        // null.
        Assert.Equal("b", prototypes.Get(1).name);
        Assert.Equal("a", prototypes.Get("a").name);
        Assert.Null(prototypes.Get("c"));
        HashSet<string> seen = new HashSet<string>();
        for (int i = 0; i < 50; i++) {
            seen.Add(prototypes.GetRandom().name);
        }
        // With the seed fixed by the base class, 50 draws hit both prototypes.
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void TimeEmitterSpawnsBaseIntensityTimesItsMultipliersAndCarriesTheFraction() {
        SpawnerTimeEmitter emitter = spawnerObject.AddComponent<SpawnerTimeEmitter>();
        emitter.BaseIntensity = 1;
        // Sets the field named intensity directly, with no setting message.
        EngineHost.SetField(emitter, "intensity", 1f);
        spawnerObject.SetActive(true);

        // The counts fit four spawns a second with the fraction carried over: 0.375 s gives 1.5,
        // so one clone and 0.5 kept, then 1.5 plus 0.5 gives two more, three in all.
        EngineHost.RunFrame(0.375f);
        Assert.Equal(1, Clones());
        EngineHost.RunFrame(0.375f);
        Assert.Equal(3, Clones());
    }

    [Fact]
    public void BurstEmitterSpawnsCountTimesItsMultiplierEachPeriodDividedByIntensity() {
        SpawnerBurstEmitter burst = spawnerObject.AddComponent<SpawnerBurstEmitter>();
        burst.Periodicity = 0.9f;
        burst.CountFrom = 10;
        burst.CountTo = 10;
        spawnerObject.SetActive(true);
        burst.Count = 0.25f;
        burst.Intensity = 1;
        for (int i = 0; i < 8; i++) {
            EngineHost.RunFrame(0.125f);
        }
        // Eight frames of 0.125 s make one second; 4 * 5 reads as four bursts of five clones.
        Assert.Equal(4 * 5, Clones());

        burst.Intensity = 0.5f;
        for (int i = 0; i < 8; i++) {
            EngineHost.RunFrame(0.125f);
        }
        // Halving the intensity leaves room for one burst of five in the next second.
        Assert.Equal(5 * 5, Clones());

        burst.Intensity = 0;
        for (int i = 0; i < 8; i++) {
            EngineHost.RunFrame(0.125f);
        }
        // Zero intensity stops the bursts.
        Assert.Equal(5 * 5, Clones());

        burst.Periodicity = 0.1f;
        burst.CountFrom = 1;
        burst.CountTo = 2;
        burst.Count = 0.5f;
        burst.Intensity = 0.5f;
        for (int i = 0; i < 20; i++) {
            EngineHost.RunFrame(0.125f);
        }
        // Twenty frames make 2.5 s; at one or two clones per burst, the range 21 to 40 allows for
        // the random count.
        Assert.InRange(Clones() - 5 * 5, 21, 40);
    }

    [Fact]
    public void SpawnerSettingsReachTheEmittersAndTheScale() {
        BuildExample();
        Example.ChangeSetting("LeavesIntensity", "100");
        Example.ChangeSetting("PetalsCount", "0");
        Example.ChangeSetting("LeavesScale", "100");
        // 100 maps to an intensity of 1 for the leaves, and 0 gives a petal count of 0.
        Assert.Equal(1f, Object.FindObjectOfType<SpawnerTimeEmitter>().Intensity);
        Assert.Equal(0f, Object.FindObjectOfType<SpawnerBurstEmitter>().Count);
        GameObject leaf = Object.FindObjectOfType<SpawnerTimeEmitter>().Spawner.Spawn();
        // A scale setting of 100 is expected to give leaves between 2 and 4 in size.
        Assert.InRange(leaf.transform.localScale.x, 2f, 4f);
    }
}
