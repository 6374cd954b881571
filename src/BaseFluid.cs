/*
 * Drives a short-lived fluid drop that moves along its local up axis each frame. When its life
 * counter reaches the limit, HitObject either spawns a ring of splash copies and destroys the
 * drop, or starts a fade. While fading, the body, the Rim child and the light ease down each frame
 * until the body's alpha drops below 0.05, and then the object is destroyed. Subclasses call the
 * base Awake and then override the tuning fields.
 */
using UnityEngine;

public class BaseFluid : MonoBehaviour 
{
	protected float lifeCounterMax = 3.0f;
	protected int numberOfSplashes = 4;
	public int sortingOrderModifier = 1;

	protected float fadeSpeedMod = 2.0f;
	protected float fadeIncrementMod = 5.0f;

	protected float moveSpeed = 3.0f;
	public bool shouldMove = true;

	public Vector3 spawnPos;

	protected bool isFadingOut;
	protected GameObject RimGO;
	protected GameObject LightGO;
	protected Light lightComponent;
	protected GameObject splashGO;

	protected float lifeCounter;

	public virtual void Awake()
	{
		// Awake needs children named Rim and Light, and the Light child needs a Light component.
		RimGO = transform.FindChild ("Rim").gameObject;
		LightGO = transform.FindChild ("Light").gameObject;
		lightComponent = LightGO.GetComponent<Light> ();
	}

	public virtual void Update()
	{
		if (shouldMove)
		{
			transform.Translate (new Vector3 (0, moveSpeed, 0)*Time.deltaTime);
		}

		lifeCounter += Time.deltaTime;

		// Past the limit this runs every frame; for a fading drop that only sets the flag again.
		if (lifeCounter >= lifeCounterMax)
		{
			HitObject ();
		}

		if (isFadingOut)
		{
			var color = GetComponent<Renderer> ().material.color;
			// Eases toward a divided by fadeIncrementMod. With the defaults and a 0.02 s frame,
			// alpha 1 becomes 1 - 0.8*0.04 = 0.968.
			color.a = Mathf.Lerp (color.a, color.a / fadeIncrementMod, Time.deltaTime * fadeSpeedMod);
			GetComponent<Renderer> ().material.color = color;

			color = RimGO.GetComponent<Renderer> ().material.color;
			color.a = Mathf.Lerp (color.a, color.a / fadeIncrementMod, Time.deltaTime * fadeSpeedMod);
			RimGO.GetComponent<Renderer> ().material.color = color;

			lightComponent.intensity = Mathf.Lerp (lightComponent.intensity, (lightComponent.intensity / fadeIncrementMod), Time.deltaTime * fadeSpeedMod);

			if (GetComponent<Renderer> ().material.color.a < 0.05)
			{
				Destroy (this.gameObject);	
			}
		}
	}

	protected virtual void FadeOut()
	{
		isFadingOut = true;
	}

	protected virtual void HitObject()
	{
		// With no splash prefab, or a count of zero, the drop fades instead of bursting.
		if (splashGO && numberOfSplashes > 0)
		{
			for (int i = 1; i <= numberOfSplashes; i++)
			{
				GameObject splashPrefab;
				// Integer division: with 4 splashes the angles are 90, 180, 270 and 360; with 3
				// they are 120, 240 and 360.
				float rotationPosZ = (360 / numberOfSplashes) * i;
				splashPrefab = Instantiate (splashGO) as GameObject;
				splashPrefab.transform.SetParent (transform.parent, true);
				splashPrefab.transform.position = transform.position;
				// Each later splash gets a higher sorting order, so it draws over the earlier
				// ones.
				splashPrefab.GetComponent<SpriteRenderer> ().sortingOrder = i * sortingOrderModifier;	
				// The splash prefab needs a SpriteRenderer and a BaseFluid-derived component for
				// these calls.
				splashPrefab.GetComponent<BaseFluid> ().spawnPos = transform.position;
				splashPrefab.transform.localEulerAngles = new Vector3 (0, 0, rotationPosZ);
			}

			Destroy (this.gameObject);
		}
		else
		{
			FadeOut ();
		}
	}
}
