/*
 * Bundles four strategies that a spawner asks, object by object, for a world position, an Euler
 * rotation, a scale and the GameObject to clone. Each property holds an abstract base with one
 * getter. The nested subclasses either return a fixed value or draw a new random one on every
 * call, so one instance shared by a whole batch can still give each object its own placement. A
 * null property means that aspect is unset, and the caller falls back elsewhere.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.Spawner {
    public class SpawnParameters {

        public APosition Position { get; set; }
        public ARotation Rotation { get; set; }
        public AScale Scale { get; set; }
        public APrototype Prototype { get; set; }

        public SpawnParameters() { }


        #region position
        /// <summary>
        /// GetPosition is called once per spawned object, so a subclass that samples randomly
        /// yields a different point each time.
        /// </summary>
        public abstract class APosition {
            public abstract Vector3 GetPosition();
        }

        public class PointPosition : APosition {
            protected Vector3 position;

            public PointPosition(Vector3 position) {
                this.position = position;
            }

            public override Vector3 GetPosition() {
                return position;
            }
        }


        /// <summary>
        /// Reads the transform's position at every call rather than at construction, so a moving
        /// target is followed.
        /// </summary>
        public class TransformPosition : APosition {
            protected Transform transform;

            public TransformPosition(Transform transform) {
                this.transform = transform;
            }

            public override Vector3 GetPosition() {
                return transform.position;
            }
        }


        public class BoxPosition : APosition {
            /// <summary>
            /// basePosition is one corner of an axis-aligned box, and boxSize is the signed offset
            /// to the opposite corner.
            /// </summary>
            protected Vector3 basePosition;
            protected Vector3 boxSize;

            public BoxPosition(Vector3 point1, Vector3 point2) {
                init(point1, point2);
            }

            /// <summary>
            /// The corner positions are copied here, so moving the transforms later does not change
            /// this box.
            /// </summary>
            public BoxPosition(Transform point1, Transform point2) {
                init(point1.position, point2.position);
            }

            protected void init(Vector3 point1, Vector3 point2) {
                basePosition = point1;
                boxSize = point2 - point1;
            }

            /// <summary>
            /// Each axis gets its own Random.value draw. With corners (0,0,0) and (2,4,0), x falls
            /// in 0..2, y in 0..4 and z stays 0. Swapped corners give a negative size but still
            /// span the same box.
            /// </summary>
            public override Vector3 GetPosition() {
                return new Vector3(basePosition.x + UnityEngine.Random.value * boxSize.x, basePosition.y + UnityEngine.Random.value * boxSize.y, basePosition.z + UnityEngine.Random.value * boxSize.z);
            }
        }


        public class SpherePosition : APosition {
            protected float radius;
            protected Vector3 position;

            public SpherePosition(Vector3 position, float radius) {
                this.position = position;
                this.radius = radius;
            }

            /// <summary>
            /// The centre is copied from the transform once, unlike TransformPosition.
            /// </summary>
            public SpherePosition(Transform transform, float radius) {
                this.position = transform.position;
                this.radius = radius;
            }

            /// <summary>
            /// onUnitSphere returns a point on the surface, so every result lies exactly radius
            /// away from the centre, never inside the sphere.
            /// </summary>
            public override Vector3 GetPosition() {
                return position + UnityEngine.Random.onUnitSphere * radius;
            }
        }
        #endregion position


        #region rotation

        /// <summary>
        /// Returns Euler angles in degrees, which Spawner applies with Transform.Rotate.
        /// </summary>
        public abstract class ARotation {
            public abstract Vector3 GetRotation();
        }

        public class ConstantRotation : ARotation {
            protected Vector3 rotation;

            public ConstantRotation(Vector3 rotation) {
                this.rotation = rotation;
            }

            public override Vector3 GetRotation() {
                return rotation;
            }
        }


        public class RandomRotation : ARotation {
            protected Vector3 startRotation;
            protected Vector3 size;

            /// <summary>
            /// Keeps rot1 as the start and the per-axis span to rot2; the span may be negative.
            /// </summary>
            public RandomRotation(Vector3 rot1, Vector3 rot2) {
                startRotation = rot1;
                size = rot2 - rot1;
            }

            public override Vector3 GetRotation() {
                // Uses the same per-axis sampling as BoxPosition. From (0,0,0) to (0,0,360) it
                // gives a random z angle between 0 and 360 while x and y stay 0.
                return new Vector3(startRotation.x + UnityEngine.Random.value * size.x, startRotation.y + UnityEngine.Random.value * size.y, startRotation.z + UnityEngine.Random.value * size.z);
            }

        }

        #endregion


        #region scale
        /// <summary>
        /// Spawner assigns the result to localScale, replacing the prototype's own scale.
        /// </summary>
        public abstract class AScale {
            public abstract Vector3 GetScale();
        }

        public class ConstantScale : AScale {
            protected Vector3 scale;

            public ConstantScale(Vector3 scale) {
                this.scale = scale;
            }

            public override Vector3 GetScale() {
                return scale;
            }
        }

        public class RandomScale : AScale {
            protected Vector3 startScale;
            protected Vector3 size;

            public RandomScale(Vector3 scaleFrom, Vector3 scaleTo) {
                startScale = scaleFrom;
                size = scaleTo - scaleFrom;
            }

            /// <summary>
            /// Each axis is drawn separately, so from (1,1,1) to (2,2,2) a result such as
            /// (1.3,1.9,1.1) is possible; the scale is not uniform across axes.
            /// </summary>
            public override Vector3 GetScale() {
                return new Vector3(startScale.x + UnityEngine.Random.value * size.x, startScale.y + UnityEngine.Random.value * size.y, startScale.z + UnityEngine.Random.value * size.z);
            }

        }
        #endregion

        #region prototype


        public abstract class APrototype {
            public abstract GameObject GetPrototype();
        }

        public class SinglePrototype : APrototype {
            protected GameObject prototype;

            public SinglePrototype(GameObject prototype) {
                this.prototype = prototype;
            }
            public override GameObject GetPrototype() {
                return prototype;
            }
        }

        public class RandomFromListPrototype : APrototype {
            /// <summary>
            /// The caller's list is held by reference, so later changes to it affect which
            /// prototypes can be chosen.
            /// </summary>
            protected List<GameObject> prototypes;

            public RandomFromListPrototype(List<GameObject> prototypes) {
                this.prototypes = prototypes;
            }

            public override GameObject GetPrototype() {
                // The int overload of Random.Range excludes its maximum, so the index runs from 0
                // to Count - 1.
                return prototypes[UnityEngine.Random.Range(0, prototypes.Count)];
            }
        }

        public class RandomFromProviderPrototype : APrototype {
            protected IPtototypesProvider prototypesProvider;

            public RandomFromProviderPrototype(IPtototypesProvider prototypesProvider) {
                this.prototypesProvider = prototypesProvider;
            }
            /// <summary>
            /// Asks the provider anew on each call, so changes to what the provider offers are seen
            /// at once.
            /// </summary>
            public override GameObject GetPrototype() {
                return prototypesProvider.GetRandom();
            }
        }
        #endregion

    }
}
