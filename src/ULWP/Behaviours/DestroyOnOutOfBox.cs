/*
 * Destroys its object once its position leaves the axis-aligned box from PointFrom (minimum
 * corner) to PointTo (maximum corner).
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class DestroyOnOutOfBox : MonoBehaviour
	{
		public Vector3 PointFrom;
		public Vector3 PointTo;

		[SerializeField] protected Transform TransformFrom;
		[SerializeField] protected Transform TransformTo;

		// Use this for initialization
		void Start()
		{
			// Assigned transforms override the points and are read only here, so moving them later
			// doesn't move the box.
			if (TransformFrom != null)
			{
				PointFrom = TransformFrom.position;
			}
			if (TransformTo != null)
			{
				PointTo = TransformTo.position;
			}
		}

		// Update is called once per frame
		void Update()
		{
			Vector3 position = transform.position;
			// Comparisons are strict: with PointTo.y 5, a y of 5 survives and a y of 5.01 is
			// destroyed.
			if (position.y < PointFrom.y ||
				position.y > PointTo.y||
				position.x < PointFrom.x ||
				position.x > PointTo.x ||
				position.z < PointFrom.z ||
				position.z > PointTo.z)
			{
				Destroy(gameObject);
			}
		}
	}
}
