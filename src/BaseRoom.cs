/*
 * Shared behaviour for every room: Awake snaps the room to the origin, finds the GameHandler, and
 * sets dust and trash from the weekday, theme, time and weather. Start refreshes HUD texts,
 * ambiences and the window light animator. SetLightState picks lighting from the game clock and
 * weather. SetLightVariables then either applies it at once or stores targets that Update eases
 * toward each frame. Subclasses must set trashOneDay and trashTwoDay before calling base.Awake,
 * and CreatePlayer must run before PlacePlayer or the player-check helper.
 */
using LitJson;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Networking.Types;
using myNamespace;

public class BaseRoom : MonoBehaviour {
	//reference
	public GameObject player;
	public PlayerAnimationHandler PAH;
	public PlayerInput PI;
	public GameHandler GH;

	//variables for TutorialTexts
	public GameObject HallwayTextCoord;
	public GameObject KitchenTextCoord;
	public GameObject BathroomTextCoord;
	public GameObject LivingroomTextCoord;
	public GameObject FrontdoorTextCoord;

	/// <summary>
	/// Given on the 0..255 scale as Color32 and converted to Unity's 0..1 Color; they end up as
	/// window light colors or lerp targets.
	/// </summary>
	public Color windowEveningColor = new Color32 (142, 187, 219, 255);
	public Color windowMorningColor = new Color32 (221, 192, 145, 255);
	public Color windowNightColor = new Color32 (70, 95, 184, 255);
	public Color windowDayColor = new Color32 (180, 223, 231, 255);
	public Color windowDayRainColor = new Color32 (170, 170, 170, 255);

	//Dust particle color
	public GameObject DustAreaGO;
	protected Color dustDayColor = new Color (255, 255, 255, 200);
	protected Color dustNightColor = new Color (0, 60, 227, 200);
	/// <summary>
	/// Set while a dust color fade runs; while true, ToggleDust leaves the emission untouched.
	/// </summary>
	protected bool isFadingDust;

	//windowlight color
	public GameObject windowLight;
	public GameObject windowGO;
	public GameObject worldLight;
	public GameObject artificialLight;
	/// <summary>
	/// When true, Update eases the lights toward the stored end values every frame; nothing in this
	/// class clears it, so later SetLightVariables calls only retarget the blend.
	/// </summary>
	protected bool animateLight;
	protected Color endWindowLightCol;
	/// <summary>
	/// Read from the window Light in Awake, so the scene's authored intensity becomes the clear
	/// daytime target unless a subclass overwrites it.
	/// </summary>
	protected float	windowDayIntensity;
	protected float windowMorningIntensity = 8;
	protected float windowNightIntensity = 8;
	protected float windowRainIntensity = 4.3f;
	protected float endWindowLightIntensity;
	/// <summary>
	/// Captured in Awake; clear daytime restores it, and every other lighting band drives the world
	/// light to 0.
	/// </summary>
	protected float worldLightOriginalIntensity;
	protected float endWorldLightIntensity;
	/// <summary>
	/// Each frame the lights move by Time.deltaTime * 0.6 of the remaining gap, about 1% at 60 fps,
	/// which gives an easing approach rather than a fixed-length fade.
	/// </summary>
	protected float lightAnimTimeMod = 0.6f;

	//Spider volume
	public SpiderVolume SpiderVolumeRef;

	//Trash objects
	public GameObject trashOne_GO;
	public GameObject trashTwo_GO;
	protected WeekDay trashOneDay;
	protected WeekDay trashTwoDay = WeekDay.WEDNESDAY;

	public Transform[] doorArrowArrayRef;
	public Transform continueCoord;

	/// <summary>
	/// Set last in Start, after ambiences, lights and narration checks have run.
	/// </summary>
	public bool initDone = false;

	/// <summary>
	/// Both intensities are cached before anything changes the lights, because SetLightState later
	/// uses them as targets.
	/// </summary>
	public virtual void Awake() {
		if (worldLight) {
			this.worldLightOriginalIntensity = this.worldLight.GetComponent<Light> ().intensity;
		}
		if (windowLight) {
			this.windowDayIntensity = this.windowLight.GetComponent<Light> ().intensity;
		}
		this.transform.position = new Vector3 (0, 0, 0);
		// Requires an object named GameHandler carrying that component; every other method here
		// dereferences GH.
		GH = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		// Clears existing dust particles and sets emission for the current time and weather.
		CheckDust (true, false);
		if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			// Relies on WeekDay enum order: trash shows from its day up to, but not including,
			// SUNDAY.
			if(GH.currentWeekday >= this.trashOneDay && GH.currentWeekday < WeekDay.SUNDAY){
				if (this.trashOne_GO != null)
					this.trashOne_GO.SetActive (true);
			}
			if(GH.currentWeekday >= this.trashTwoDay && GH.currentWeekday < WeekDay.SUNDAY){

				if (this.trashTwo_GO != null)
					this.trashTwo_GO.SetActive (true);
			}
		}
	}
	public virtual void Start() {
		if(GH.WrapperRef && GH.WrapperRef.GameHUDScript) {
			this.GH.WrapperRef.GameHUDScript.UpdateRoomTexts();
		}
		// A scared player whose spider chance is off records a room-flee phobia event on entering.
		if(GH.PlayerHandlerRef.GetScared() && !GH.EventChanceRef.GetCanGetSpider()) {
			GH.StatRef.StatChangePhobEvent(EventPhobiaType.FLEE_THE_ROOM, EventSeverityLevel.NONE);
		}

		// Only the kitchen keeps the flies loop running; Kitchen.Start decides whether to replay
		// it.
		if(this.name != "Kitchen") {
			this.GH.SoundRef.StopAmbience(Ambiences.FLIES);
		}
		this.UpdateWindowLightAnimation();
		this.UpdateWindowAmbiences();
		if(SpiderVolumeRef){
		}
		GH.SoundRef.SFXRef.StopSpiderAmbiences ();
		// The humming narration check skips the hallway and runs only in normal gameplay with no
		// ending.
		if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.NONE && this.transform.name != "Hallway" && GH.CurrentState == myNamespace.GameState.GAME) {
			GH.CheckRMHummingNarration();
		}
		this.initDone = true;
	}

	/// <summary>
	/// Window rooms first follow the weather (rain loop on or off), then the time of day: night
	/// plays the night ambience and clear daytime the day ambience. Other combinations leave
	/// current ambiences alone.
	/// </summary>
	public void UpdateWindowAmbiences(bool fadeAmb = false) {
		if(this.windowLight != null) {
			if(this.GH.GetWeather() == Weathers.CALM_CLEAR) {
				this.GH.SoundRef.StopAmbience(Ambiences.RAIN, true);
			}
			else if(this.GH.GetWeather() == Weathers.RAIN) {
				this.GH.SoundRef.PlayAmbience(Ambiences.RAIN, fadeAmb, 2f);
			}
			if(this.GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT) {
				this.GH.SoundRef.PlayAmbience(Ambiences.NIGHT);
			}
			else if(this.GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY && this.GH.GetWeather() == Weathers.CALM_CLEAR) {
				this.GH.SoundRef.PlayAmbience(Ambiences.DAY);
			}

		}
		else {
			// Rooms without a window fade out rain and day sounds; the night ambience is not
			// touched here.
			this.GH.SoundRef.StopAmbience(Ambiences.RAIN, true, 1f);
			this.GH.SoundRef.StopAmbience(Ambiences.DAY, true, 1f);
		}
	}

	public void UpdateWindowLightAnimation() {
		if(this.windowLight != null) {
			// Both triggers are reset first so a trigger left unconsumed by an earlier call cannot
			// fire after the new one.
			this.windowLight.GetComponent<Animator>().ResetTrigger("Rain");
			this.windowLight.GetComponent<Animator>().ResetTrigger("Clear");
			if(this.GH.GetWeather() == Weathers.CALM_CLEAR) {
				this.windowLight.GetComponent<Animator>().SetTrigger("Clear");
			}
			else if(this.GH.GetWeather() == Weathers.RAIN) {
				this.windowLight.GetComponent<Animator>().SetTrigger("Rain");
			}
		}
	}

	public virtual void SetTutorialTexts() {
		Debug.Log("Base SetTutorialTexts is running, it shouldn't!");
	}

	/// <summary>
	/// Eases the r, g and b channels and both intensities toward the SetLightVariables targets;
	/// alpha keeps the current value because col2 starts as a copy.
	/// </summary>
	public virtual void Update () {
		if(this.animateLight == true) {

			Color col = this.windowLight.GetComponent<Light>().color;
			Color col2 = col;
			float worldLightIntensity = this.worldLight.GetComponent<Light>().intensity;
			float windowLightIntensity = this.windowLight.GetComponent<Light>().intensity;

			col2.b = Mathf.Lerp(col.b, this.endWindowLightCol.b, Time.deltaTime * this.lightAnimTimeMod);
			col2.g = Mathf.Lerp(col.g, this.endWindowLightCol.g, Time.deltaTime * this.lightAnimTimeMod);
			col2.r = Mathf.Lerp(col.r, this.endWindowLightCol.r, Time.deltaTime * this.lightAnimTimeMod);
			worldLightIntensity = Mathf.Lerp(worldLightIntensity, this.endWorldLightIntensity, Time.deltaTime * this.lightAnimTimeMod);
			windowLightIntensity = Mathf.Lerp(windowLightIntensity, this.endWindowLightIntensity, Time.deltaTime * this.lightAnimTimeMod);

			if(this.windowLight) {
				this.windowLight.GetComponent<Light>().color = col2;
				this.windowLight.GetComponent<Light>().intensity = windowLightIntensity;
			}
			if(this.worldLight) {
				this.worldLight.GetComponent<Light>().intensity = worldLightIntensity;
			}
		}
	}

	/// <summary>
	/// GoToRoom triggers call these; only the hallway switch passes "Entrance" as the second name.
	/// </summary>
	public void GoToHallway() {
		this.GH.SwitchRoom("Hallway", "Entrance", true);
	}

	public void GoToLivingRoom() {
		this.GH.SwitchRoom("LivingRoom", "Hallway" , true);
	}

	public void GoToKitchen() {
		this.GH.SwitchRoom("Kitchen", "Hallway", true);
	}

	public void GoToBathroom() {
		this.GH.SwitchRoom("BathRoom", "Hallway", true);
	}

	/// <summary>
	/// Loads the player prefab from Resources, caches its animation and input handlers, and parents
	/// it under this room.
	/// </summary>
	public void CreatePlayer() {
		player = Instantiate(Resources.Load("Prefabs/Player_And_Handlers/Player")) as GameObject;
		PAH = player.GetComponent<PlayerAnimationHandler>();
		PI = player.GetComponent<PlayerInput>();
		player.transform.parent = transform;
	}
	/// <summary>
	/// Finds a spawn object named "Spawn" plus the previous room (coming from "Hallway" finds
	/// "SpawnHallway"). It copies that object's position and its SpawnPoint facing; without a match
	/// the player lands at the origin.
	/// </summary>
	public void PlacePlayer(string lastVisited) {
		GameObject newSpawnPoint = GameObject.Find("Spawn" + lastVisited);
		if(newSpawnPoint) {
			player.transform.position = newSpawnPoint.transform.position;
			player.GetComponent<PlayerAnimationHandler>().currentDirection = newSpawnPoint.GetComponent<SpawnPoint>().SetDirection;
		}
		else {
			Debug.LogWarning("NO SPAWNPOINT FOUND. PLACING PLAYER AT 0,0");
			player.transform.position = new Vector3(0, 0, 0);
		}
	}

	/// <summary>
	/// Bands are checked from the highest threshold down. From 75600 up, and from 0 below 21600, it
	/// is night. From 61200 it uses the MORNING window state, from 36000 day, and from 21600
	/// morning. For example, 50000 in clear weather gives the day color, the cached world intensity
	/// and the day window intensity. Only the night bands can enable artificial lights, and only
	/// with allowArtificialLights. A negative time, or a weather other than clear or rain in the
	/// middle bands, changes nothing.
	/// </summary>
	public virtual void SetLightState(bool animate = true, bool allowArtificialLights = true) {
		if(GH.currentTime >= 75600.0f) {
			if(allowArtificialLights)
				SetLightVariables(animate, true, WindowAnimState.NIGHT, this.windowNightColor, 0f, this.windowNightIntensity);
			else
				SetLightVariables(animate, false, WindowAnimState.NIGHT, this.windowNightColor, 0f, this.windowNightIntensity);
		}
		else if(GH.currentTime >= 61200.0f) {
			if(GH.GetWeather() == Weathers.CALM_CLEAR) {
				SetLightVariables(animate, false, WindowAnimState.MORNING, this.windowMorningColor, 0f, this.windowMorningIntensity);
			}
			else if(GH.GetWeather() == Weathers.RAIN) {
				SetLightVariables(animate, false, WindowAnimState.MORNING, this.windowDayRainColor, 0f, this.windowRainIntensity);
			}
		}
		else if(GH.currentTime >= 36000.0f) {
			if(GH.GetWeather() == Weathers.CALM_CLEAR) {
				SetLightVariables(animate, false, WindowAnimState.DAY, this.windowDayColor, this.worldLightOriginalIntensity, this.windowDayIntensity);
			}
			else if(GH.GetWeather() == Weathers.RAIN) {
				SetLightVariables(animate, false, WindowAnimState.DAY, this.windowDayRainColor, 0f, this.windowRainIntensity);
			}
		}
		else if(GH.currentTime >= 21600.0f) {
			if(GH.GetWeather() == Weathers.CALM_CLEAR) {
				SetLightVariables(animate, false, WindowAnimState.MORNING, this.windowMorningColor, 0f, this.windowMorningIntensity);
			}
			else if(GH.GetWeather() == Weathers.RAIN) {
				SetLightVariables(animate, false, WindowAnimState.MORNING, this.windowDayRainColor, 0f, this.windowRainIntensity);
			}
		}
		else if(GH.currentTime >= 0.0f) {
			if(allowArtificialLights)
				SetLightVariables(animate, true, WindowAnimState.NIGHT, this.windowNightColor, 0f, this.windowNightIntensity);
			else
				SetLightVariables(animate, false, WindowAnimState.NIGHT, this.windowNightColor, 0f, this.windowNightIntensity);
		}
	}
	/// <summary>
	/// An Animator on the artificial light gets TurnOn or TurnOff with both triggers reset first;
	/// without one, the Light component is toggled. With shouldAnimate the values become targets
	/// for Update; otherwise they are written at once, which needs windowLight and worldLight
	/// assigned.
	/// </summary>
	public void SetLightVariables(bool shouldAnimate, bool enableArtificialLight, WindowAnimState windowState, Color windowColor, float worldIntensity, float windowIntensity) {
		Animator anim = null;
		if (this.artificialLight != null) {
			anim = this.artificialLight.GetComponent<Animator> ();
		}

		if (anim != null) {
			this.artificialLight.GetComponent<Animator> ().ResetTrigger ("TurnOff");
			this.artificialLight.GetComponent<Animator> ().ResetTrigger ("TurnOn");
			if (enableArtificialLight == true) {
				this.artificialLight.GetComponent<Animator> ().SetTrigger ("TurnOn");
			} else {
				this.artificialLight.GetComponent<Animator> ().SetTrigger ("TurnOff");
			}
		} else if (this.artificialLight != null) {
			this.artificialLight.GetComponent<Light> ().enabled = enableArtificialLight;
		}
		UpdateWindowSprite();
		if (shouldAnimate) {
			this.endWindowLightCol = windowColor;
			this.endWindowLightIntensity = windowIntensity;
			this.endWorldLightIntensity = worldIntensity;
			this.animateLight = true;
		} else {
			this.windowLight.GetComponent<Light> ().color = windowColor;
			this.windowLight.GetComponent<Light> ().intensity = windowIntensity;
			this.worldLight.GetComponent<Light> ().intensity = worldIntensity;
		}
	}

	/// <summary>
	/// MORNING and EVENING share the morning sprite, and LATE_EVENING and NIGHT share the night
	/// sprite; weathers other than clear or rain leave the sprite as is.
	/// </summary>
	public void UpdateWindowSprite() {
		if(windowGO != null) {
			if(GH.GetWeather() == Weathers.CALM_CLEAR) {
				if(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING) {
					windowGO.GetComponent<BaseWindowTD>().UpdateWindowSprite(BaseWindowTD.WindowState.CLEAR_MORNING);
				}
				else if(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY) {
					windowGO.GetComponent<BaseWindowTD>().UpdateWindowSprite(BaseWindowTD.WindowState.CLEAR_DAY);
				}
				else if(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT) {
					windowGO.GetComponent<BaseWindowTD>().UpdateWindowSprite(BaseWindowTD.WindowState.CLEAR_NIGHT);
				}
			}
			else if(GH.GetWeather() == Weathers.RAIN) {
				if(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING) {
					windowGO.GetComponent<BaseWindowTD>().UpdateWindowSprite(BaseWindowTD.WindowState.RAIN_MORNING);
				}
				else if(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY) {
					windowGO.GetComponent<BaseWindowTD>().UpdateWindowSprite(BaseWindowTD.WindowState.RAIN_DAY);
				}
				else if(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT) {
					windowGO.GetComponent<BaseWindowTD>().UpdateWindowSprite(BaseWindowTD.WindowState.RAIN_NIGHT);
				}
			}
		}
	}

	/// <summary>
	/// Dust emits only in clear MORNING or EVENING; every other case turns emission off. With
	/// removeParticles, live particles are also wiped so they vanish at once instead of dying out.
	/// </summary>
	public void CheckDust(bool removeParticles = false, bool changeColorInstantly = false) {
		if(this.DustAreaGO != null) {
			if(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING) {
				if(this.GH.GetWeather() == Weathers.CALM_CLEAR) {
					ToggleDust(true, changeColorInstantly);
				}
				else {
					if(removeParticles)
						this.DustAreaGO.GetComponent<ParticleSystem>().Clear();
					ToggleDust(false, changeColorInstantly);
				}
			}
			else {
				if(removeParticles)
					this.DustAreaGO.GetComponent<ParticleSystem>().Clear();
				ToggleDust(false, changeColorInstantly);
			}
		}
	}

	/// <summary>
	/// Only toggles emission and does nothing while isFadingDust is set.
	/// </summary>
	public void ToggleDust(bool isDay, bool changeColorInstantly = false) {
		if(this.DustAreaGO && !isFadingDust) {
			ParticleSystem.EmissionModule em = DustAreaGO.GetComponent<ParticleSystem>().emission;
			em.enabled = isDay;

		}
	}

	private void ChangeDustColorInstantly(Color newColor) {
	}

	private IEnumerator ChangeDustColorFade(Color newColor) {
		isFadingDust = true;
		ParticleSystem particleFX = DustAreaGO.GetComponent<ParticleSystem>();
		ParticleSystem.Particle[] particlesArray = new ParticleSystem.Particle[particleFX.particleCount];
		particleFX.GetParticles(particlesArray);

		float countFX = 0;
		float countFXTime = 1f;
		particleFX.startColor = newColor;

		while(countFX <= countFXTime) {
			for(int i = 0; i < particlesArray.Length; i++) {
				Color32 Temp = particlesArray[i].startColor;
				Temp = new Color32((byte)(newColor.r < Temp.r ? Temp.r - 1 : Temp.r + 1), (byte)(newColor.g < Temp.g ? Temp.g - 1 : Temp.g + 1), (byte)(newColor.b < Temp.b ? Temp.b - 1 : Temp.b + 1), (byte)(newColor.a < Temp.a ? Temp.a - 1 : Temp.a + 1));
				particlesArray[i].startColor = Temp;
			}
			countFX += .01f;
			yield return new WaitForSeconds(.01f);
		}
		isFadingDust = false;
		yield return null;
	}

	/// <summary>
	/// Refreshes ambiences, the window light animator and the window sprite together, only for
	/// rooms with a window object.
	/// </summary>
	public void UpdateWindowLooksAndSounds(bool fadeAmb = false) {
		if(this.windowGO != null) {
			this.UpdateWindowAmbiences(true);
			this.UpdateWindowLightAnimation();
			this.UpdateWindowSprite();
		}
	}

	/// <summary>
	/// Empty here; Hallway overrides it to walk the player in through the front door.
	/// </summary>
	public virtual void ReturnFromWork() {

	}

	public void PlayFliesAmb() {
		GH.SoundRef.PlayAmbience(Ambiences.FLIES);
	}

	public void StopFliesAmb() {
		GH.SoundRef.StopAmbience(Ambiences.FLIES);
	}

	/// <summary>
	/// A component that is absent counts as ready; only a missing player, or an existing component
	/// whose initDone is still false, returns false.
	/// </summary>
	public bool CheckPlayerExistsAndInitialized() {
		if(player == null)
			return false;
		if(player.GetComponent<PlayerInput>() != null && !player.GetComponent<PlayerInput>().initDone)
			return false;
		if(player.GetComponent<PlayerAnimationHandler>() != null && !player.GetComponent<PlayerAnimationHandler>().initDone)
			return false;
		if(player.GetComponent<PlayerMoodHandler>() != null && !player.GetComponent<PlayerMoodHandler>().initDone)
			return false;
		return true;
	}

}
