/*
 * Drives touch-controlled lightning. Each frame it reads the touches, moves the object to the
 * first touch in world space, and aims every child bolt's end. With one finger the end goes to a
 * random point circling that touch; with two or more it goes to the second touch. Mode records
 * which case ran last, so the Sparkles2 hooks fire only on a change. SetLigtningState switches the
 * audio, sparkles and bolts together when touching starts or stops.
 */
using UnityEngine;
using System;
using DigitalRuby.LightningBolt;

public class LightningController : MonoBehaviour {
	public float Width = 0.2f;
	public float R = 1;
	public float AngleSpeed = 10.0f;

	public AudioSource BuzzAudio;
	public ParticleSystem Sparkles1;
	public ParticleSystem Sparkles2;

	protected float[] angles;

	/// <summary>
	/// Starts true, so nothing is toggled until the first frame without touches, which switches
	/// everything off.
	/// </summary>
	protected bool lightningEnabled = true;

	public enum EMode {
		SINGLE,
		DOUBLE,
		NONE
	}

	protected LightningBoltScript[] bolts;
	[HideInInspector]
	public EMode Mode = EMode.NONE;
	protected class TouchPoint
	{
		public float x;
		public float y;

		public TouchPoint(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public Vector3 Position
		{
			get
			{
				return new Vector3(x, y, 0);
			}
		}
	}

	public LightningBoltScript[] GetBolts(bool includeInactive)
	{
		return GetComponentsInChildren<LightningBoltScript>(includeInactive);
	}

	protected void SetLigtningState(bool active)
	{
		// Acts only on a change, so calling it every frame is cheap and the stop hook runs once
		// per release.
		if (lightningEnabled != active)
		{
			lightningEnabled = active;
			BuzzAudio.enabled = active;
			var emission = Sparkles1.emission;
			emission.enabled = active;
			foreach (var bolt in GetBolts(true))
			{
				bolt.gameObject.SetActive(active);
			}
			if(!active)
			{
				onLightningStop();
			}
		}
	}

	protected Vector3 TouchToWorldPosition(Vector2 touch)
	{
		// The z of 10 is the distance from the main camera at which the screen point is projected.
		return Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y, 10));
	}

	// Use this for initialization
	void Start () {
		angles = new float[GetBolts(true).Length];
		bolts = GetBolts(true);
		for(int i = 0; i < angles.Length; i++)
		{
			// Random start angle in radians, roughly 0 to 2π, one per bolt; angles and bolts share
			// indices.
			angles[i] = UnityEngine.Random.Range(0, 6.28318f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		var points = getTouchPoints();
		if (points != null)
		{
			SetLigtningState(true);
			foreach (var bolt in bolts)
			{
				bolt.GetComponent<LineRenderer>().widthMultiplier = Width;
			}
			var touch1 = TouchToWorldPosition(points[0].Position);
			transform.position = touch1;
			if (points.Length == 1)
			{
				if(Mode != EMode.SINGLE)
				{
					Mode = EMode.SINGLE;
					onSingleLightingStart();
				}
				for(int i = 0; i < angles.Length; i++)
				{

					// Random walk: with AngleSpeed 10 and a 0.02 s frame the angle moves by up to
					// ±0.2 radians, and the end lands 75–100% of R from the touch.
					angles[i] += UnityEngine.Random.Range(-1f, 1f) * AngleSpeed * Time.deltaTime;
					bolts[i].EndObject.transform.position = touch1 + new Vector3(Mathf.Sin(angles[i]), Mathf.Cos(angles[i]), 0) * R * UnityEngine.Random.Range(0.75f, 1f);
				}
			}
			else if(points.Length > 1)
			{
				if (Mode != EMode.DOUBLE){
					Mode = EMode.DOUBLE;
					onDoubleLightningStart();
				}
				var touch2 = TouchToWorldPosition(points[1].Position);
				for(int i = 0; i < angles.Length; i++)
				{
					bolts[i].EndObject.transform.position = touch2;
				}
				Sparkles2.transform.position = touch2;
			}
		}
		else
		{
			Mode = EMode.NONE;
			SetLigtningState(false);
		}
	}

	protected TouchPoint[] getTouchPoints()
	{
	 
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			TouchPoint[] points = new TouchPoint[touches.Length];
			for (int i = 0; i < touches.Length; i++)
			{
				points[i] = new TouchPoint(touches[i].position.x, touches[i].position.y);
			}
			return points;
		}
		// Null, never an empty array, means no touches, so callers may read points[0] after a null
		// check.
		return null;
	}
	protected void onLightningStop()
	{
		enabledEmission(Sparkles2, false);
	}

	protected void onSingleLightingStart()
	{
		enabledEmission(Sparkles2, false);
	}

	protected void onDoubleLightningStart()
	{
		enabledEmission(Sparkles2, true);
	}

	protected void enabledEmission(ParticleSystem particleSystem, bool enabled)
	{
		var emission = particleSystem.emission;
		emission.enabled = enabled;
	}
}
