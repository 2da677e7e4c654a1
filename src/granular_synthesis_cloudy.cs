using System.Collections;using System.Collections.Generic;using UnityEngine;
/// <summary>
/// Generative player. All thirteen AudioSources sit on this one GameObject, so every move of
/// transform.position relocates all of them, including voices that are still sounding.
/// </summary>
public class granular_synthesis_cloudy : MonoBehaviour {
	// beat counting variables
	int beatCount, pulseCount;
	int measureCount;
	// whether a bar has been completed whole or not 
	int fourBar, eightBar, twelveBar, sixteenBar, thirtyTwoBar, sixtyFourBar, oneTwentyEightBar;
	// variables to activate melody
	bool playMelody;
	int melodyCounter;

	/// <summary>
	/// Index into pitches that counts down. It is decremented before use, so the first pitch read
	/// is pitches[19].
	/// </summary>
	int pitchChooserDown = 20;
	/// <summary>
	/// Index into pitches that counts up. It is incremented before use, so the first pitch read is
	/// pitches[1].
	/// </summary>
	int pitchChooserUp;
	// main variables for audio sources
	public AudioSource aud1, aud2, aud3, aud4, aud5, aud6, aud7, aud8, aud9, aud10, aud11, aud12, aud13;
	// main variables for audio clips
	public AudioClip sound1, sound2, sound3, sound4, sound5, sound6, sound7, sound8, sound9, sound10;
	// variables to toggle sound sources on and off
	bool aud1Mute, aud2Mute, aud3Mute, aud4Mute, aud5Mute = true, aud6Mute, aud7Mute, aud8Mute, aud9Mute, aud10Mute, aud11Mute, aud12Mute, aud13Mute;
	// variables to randomize timing for sound playing
	int playTime1, playTime2, playTime3, playTime4, playTime5, playTime6, playTime7, playTime8, playTime9, playTime10,
		playTime11, playTime12, playTime13;

	/// <summary>
	/// Playback rates, with 1 as the clip's own pitch. Four steps per octave, and every fourth
	/// index doubles: index 8 is 0.5, 12 is 1, 16 is 2, 20 is 4.
	/// </summary>
	float[] pitches = new float[25];
	/// <summary>
	/// Octave-only rates from 1/8 up to 8. The callers use Random.Range(0, 5), which excludes the
	/// upper bound, so only indices 0..4 (1/8 to 2) are ever picked.
	/// </summary>
	float[] onlyRootPitches = new float[7];

	// timing at pitch variables--so this plays at that pitch at that time
	int[] pitchSet1_1 = new int[2];
	// timing variables
	int startTime1 = 1, startTime2 = 1, startTime3 = 1, startTime4 = 1, startTime5 = 1, startTime6 = 1,
	startTime7 = 1, startTime8 = 1, startTime9 = 1;
	// volume variables
	float volumeMax1, volumeMax2, volumeMax3, volumeMax4, volumeMax5, volumeMax6, volumeMax7, volumeMax8, volumeMax9;
	// count the times a sound is played
	int playCount1, playCount2, playCount3, playCount4, playCount5, playCount6, playCount7, playCount8,
		playCount9, playCount10, playCount11, playCount12, playCount13;
	// to get how many times a sound has played
	int desiredPlayTime1Count, playTime1Count;
	// to play the sound at only the first cue
	bool firstTime1 = true, firstTime2 = true, firstTime3 = true, firstTime4 = true, firstTime5 = true, firstTime6 = true,
	firstTime7 = true, firstTime8 = true, firstTime9 = true;
	int currentPitch1;

	// notated pattern variables
	int pattern1_1, pattern1_2, chance1, chance2, chance3, chance4, chance5, chance6, chance7, chance8, chance9;
	// variables to draw immediate graphics where points are choosen
	public GameObject cube;
	public GameObject particle;
	/// <summary>
	/// Only the newest instance is held here. Older cubes are found again by their "spawnedN-count"
	/// name.
	/// </summary>
	GameObject spawned;
	int soundCount, sound1Count, sound2Count, sound3Count, sound4Count, sound5Count, sound6Count, sound7Count, 
	sound8Count, sound9Count, sound10Count, sound11Count, sound12Count, sound13Count, spawnedCount, livingCount;
	public Vector3 playPointInSpace;
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound everywhere below, while the float
	/// overloads include it.
	/// </summary>
	float yPointHigh, yPointLow;
	// main start item
	void Start () {
	// setup array point values
		pitchSet1_1 [0] = 9;
		pitchSet1_1 [1] = 9;
	// generate 25 pitch steps--starting at third octave and going up to 8th octave
	pitches [0] = 0.125f; pitches [1] = 0.14030775f; pitches [2] = 0.15749012f; pitches [3] = 0.20825f;
	pitches [4] = 0.25f; pitches [5] = 0.2806155f; pitches [6] = 0.31498024f; pitches [7] = 0.4165f; pitches [8] = 0.5f;
	pitches [9] = 0.561231f; pitches [10] = 0.6299605f; pitches [11] = 0.8408965f; pitches [12] = 1f;
	pitches [13] = 1.122462f; pitches [14] = 1.259921f; pitches [15] = 1.681793f; pitches [16] = 2f;
	pitches [17] = 2.244924f; pitches [18] = 2.519842f; pitches [19] = 3.363586f; pitches [20] = 4.0f;
	pitches [21] = 4.489848f; pitches [22] = 5.039684f; pitches [23] = 6.727172f; pitches [24] = 8.0f;

		onlyRootPitches [0] = 1.0f / 8.0f; onlyRootPitches [1] = 1.0f / 4.0f;
		onlyRootPitches [2] = 1.0f / 2.0f; onlyRootPitches [3] = 1.0f; onlyRootPitches [4] = 2.0f;
		onlyRootPitches [5] = 4.0f; onlyRootPitches [6] = 8.0f;

	// gather audio clip source from file
	sound1 = (AudioClip)Resources.Load("Sounds/cloudy1-c#");
	sound2 = (AudioClip)Resources.Load("Sounds/cloudy-surf-c#+2+4+9+12");
	sound3 = (AudioClip)Resources.Load("Sounds/shorrtwave_2020-11-24");
	sound4 = (AudioClip)Resources.Load("Sounds/cloudy-surf-only");
	sound5 = (AudioClip)Resources.Load("Sounds/cloudy-surf-c#-only");
	sound6 = (AudioClip)Resources.Load("Sounds/cloudy-surf-d#-only");
	sound7 = (AudioClip)Resources.Load("Sounds/cloudy-surf-f-only");
	sound8 = (AudioClip)Resources.Load("Sounds/cloudy-surf-a#-only");
	sound9 = (AudioClip)Resources.Load("Sounds/cloudy-piano-c#-only");
	sound10 = (AudioClip)Resources.Load("Sounds/Rimshot_808_PL");

	// dynamically create sound sources
	aud1 = this.gameObject.AddComponent<AudioSource>();
	aud2 = this.gameObject.AddComponent<AudioSource>();
	aud3 = this.gameObject.AddComponent<AudioSource>();
	aud4 = this.gameObject.AddComponent<AudioSource>();
	aud5 = this.gameObject.AddComponent<AudioSource>();
	aud6 = this.gameObject.AddComponent<AudioSource>();
	aud7 = this.gameObject.AddComponent<AudioSource>();
	aud8 = this.gameObject.AddComponent<AudioSource>();
	aud9 = this.gameObject.AddComponent<AudioSource>();
	aud10 = this.gameObject.AddComponent<AudioSource>();
	aud11 = this.gameObject.AddComponent<AudioSource>();
	aud12 = this.gameObject.AddComponent<AudioSource>();
	aud13 = this.gameObject.AddComponent<AudioSource>();

	// choose the audio clip for the source
	aud1.clip = sound5;
	// turn playonawake off
	aud1.playOnAwake = false;
	// set the max distance and min distance to the same large value so they are the same vol for each wherever the person is
	aud1.maxDistance = 5555;
	aud1.minDistance = 5555;
	// set the audio source loop to false
	aud1.loop = false;
	// start the volume at low nuimber to avoid spikes
	aud1.volume = 0.0f;
	// control poor quality/bad acoustic/ambience sound effects built-into unity--need to set to 0 to do asynchronous timing
	aud1.dopplerLevel = 0.0f;
	// turn 2d sound off so you hear the sound in relation to where you are in the virtual environment
	aud1.spatialBlend = 1;

	aud2.clip = sound6;
	aud2.playOnAwake = false;
	aud2.maxDistance = 5555;
	aud2.minDistance = 5555;
	aud2.loop = false;
	aud2.volume = 0.0f;
	aud2.dopplerLevel = 0.0f;
	aud2.spatialBlend = 1;

	aud3.clip = sound7;
	aud3.playOnAwake = false;
	aud3.maxDistance = 5555;
	aud3.minDistance = 5555;
	aud3.loop = false;
	aud3.volume = 0.0f;
	aud3.dopplerLevel = 0.0f;
	aud3.spatialBlend = 1;

	aud4.clip = sound8;
	aud4.playOnAwake = false;
	aud4.maxDistance = 5555;
	aud4.minDistance = 5555;
	aud4.loop = false;
	aud4.volume = 0.0f;
	aud4.dopplerLevel = 0.0f;
	aud4.spatialBlend = 1;

	aud5.clip = sound3;
	aud5.playOnAwake = false;
	aud5.maxDistance = 5555;
	aud5.minDistance = 5555;
	aud5.loop = false;
	aud5.volume = 0.0f;
	aud5.dopplerLevel = 0.0f;
	aud5.spatialBlend = 1;

	aud6.clip = sound4;
	aud6.playOnAwake = false;
	aud6.maxDistance = 5555;
	aud6.minDistance = 5555;
	aud6.loop = false;
	aud6.volume = 0.0f;
	aud6.dopplerLevel = 0.0f;
	aud6.spatialBlend = 1;

	aud7.clip = sound1;
	aud7.playOnAwake = false;
	aud7.maxDistance = 5555;
	aud7.minDistance = 5555;
	aud7.loop = false;
	aud7.volume = 0.0f;
	aud7.dopplerLevel = 0.0f;
	aud7.spatialBlend = 1;

	aud8.clip = sound9;
	aud8.playOnAwake = false;
	aud8.maxDistance = 5555;
	aud8.minDistance = 5555;
	aud8.loop = false;
	aud8.volume = 0.0f;
	aud8.dopplerLevel = 0.0f;
	aud8.spatialBlend = 1;

	aud9.clip = sound9;
	aud9.playOnAwake = false;
	aud9.maxDistance = 5555;
	aud9.minDistance = 5555;
	aud9.loop = false;
	aud9.volume = 0.0f;
	aud9.dopplerLevel = 0.0f;
	aud9.spatialBlend = 1;

	aud10.clip = sound9;
	aud10.playOnAwake = false;
	aud10.maxDistance = 5555;
	aud10.minDistance = 5555;
	aud10.loop = false;
	aud10.volume = 0.0f;
	aud10.dopplerLevel = 0.0f;
	aud10.spatialBlend = 1;

	aud11.clip = sound9;
	aud11.playOnAwake = false;
	aud11.maxDistance = 5555;
	aud11.minDistance = 5555;
	aud11.loop = false;
	aud11.volume = 0.0f;
	aud11.dopplerLevel = 0.0f;
	aud11.spatialBlend = 1;

	aud12.clip = sound1;
	aud12.playOnAwake = false;
	aud12.maxDistance = 5555;
	aud12.minDistance = 5555;
	aud12.loop = false;
	aud12.volume = 0.0f;
	aud12.dopplerLevel = 0.0f;
	aud12.spatialBlend = 1;

	aud13.clip = sound10;
	aud13.playOnAwake = false;
	aud13.maxDistance = 5555;
	aud13.minDistance = 5555;
	aud13.loop = false;
	aud13.volume = 0.0f;
	aud13.dopplerLevel = 0.0f;
	aud13.spatialBlend = 1;
	aud13.volume = 0.9f;
		// Starts the 0.8 s beat loop only after every source has been created and configured,
		// because the loop plays aud9 to aud12 directly.
		StartCoroutine(BeatMeter());

		}
	
	// Update is called once per frame
	void Update () {

		// use keyboard to turn sounds on & off--for forming composition
		if (Input.GetKeyUp(KeyCode.Alpha1)) {
			// GetKeyUp fires once on release, so holding a key flips the mute only one time.
			if (aud1Mute == false) {
				aud1Mute = true; Debug.Log("Sound1 Off");
			} else { aud1Mute = false; Debug.Log("Sound1 On"); }
		}
		if (Input.GetKeyUp(KeyCode.Alpha2)) {
			if (aud2Mute == false) {
				aud2Mute = true; Debug.Log("Sound2 Off");
			} else { aud2Mute = false; Debug.Log("Sound2 On"); }
		}
		if (Input.GetKeyUp(KeyCode.Alpha3)) {
			if (aud3Mute == false) {
				aud3Mute = true; Debug.Log("Sound3 Off");
			} else { aud3Mute = false; Debug.Log("Sound3 On"); }
		}
		if (Input.GetKeyUp(KeyCode.Alpha4)) {
			if (aud4Mute == false) {
				aud4Mute = true; Debug.Log("Sound4 Off");
			} else { aud4Mute = false; Debug.Log("Sound4 On"); }
		}
		// aud5 starts muted. Voice 1 unmutes it after its sixth trigger, and this key can flip it
		// either way afterwards.
		if (Input.GetKeyUp(KeyCode.Alpha5)) {
			if (aud5Mute == false) {
				aud5Mute = true; Debug.Log("Sound5 Off");
			} else { aud5Mute = false; Debug.Log("Sound5 On"); }
		}
		if (Input.GetKeyUp(KeyCode.Alpha6)) {
			if (aud6Mute == false) {
				aud6Mute = true; Debug.Log("Sound6 Off");
			} else { aud6Mute = false; Debug.Log("Sound6 On"); }
		}
		if (Input.GetKeyUp(KeyCode.Alpha7)) {
			if (aud7Mute == false) {
				aud7Mute = true; Debug.Log("Sound7 Off");
			} else { aud7Mute = false; Debug.Log("Sound7 On"); }
		}
		if (Input.GetKeyUp(KeyCode.Alpha8)) {
			if (aud8Mute == false) {
				aud8Mute = true; Debug.Log("Sound8 Off");
			} else { aud8Mute = false; Debug.Log("Sound8 On"); }
		}
		if (Input.GetKeyUp(KeyCode.Alpha9)) {
			if (aud9Mute == false) {
				aud9Mute = true; Debug.Log("Sound9 Off");
			} else { aud9Mute = false; Debug.Log("Sound9 On"); }
		}

		// if none of these sounds is playing play them and create coordinates for small molecules and spawn them and destroy the previous ones
			if (aud1.isPlaying == false && aud2.isPlaying == false && aud3.isPlaying == false && aud4.isPlaying == false &&
			aud6.isPlaying == false && aud7.isPlaying == false && aud8.isPlaying == false) {
			// create play point for first sound
			playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// All voices share the single play point chosen above, so their cubes for this
				// round land at the same place.
				if (aud1Mute == false) {
					aud1.volume = Random.Range(0.35f, 0.75f);
					// The first trigger plays at the clip's own pitch. Later triggers pick an
					// octave from 1/8 to 2 and then play with 59 in 100 odds, because
					// Random.Range(0, 100) > 40 passes for 41..99.
					if (firstTime1 == true) {
						aud1.pitch = 1.0f; aud1.Play(); 
					} else { aud1.pitch = onlyRootPitches[Random.Range(0, 5)];  };
					if (firstTime1 == false && Random.Range(0, 100) > 40) { aud1.Play(); };
				firstTime1 = false; playCount1++;
					// The sixth trigger of voice 1 (playCount1 = 6) unmutes the aud5 grain voice,
					// whether or not aud1 actually played this round.
					if (playCount1 > 5) { aud5Mute = false; };
				// update sound count so we can spawn+destroy sequentially
				sound1Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned1-"+(sound1Count);
				// The cube from this voice's previous trigger is found by its name and removed, so
				// each voice shows one cube at a time. When the count is 0 there is no "-0"
				// object, and Find returns nothing.
				Destroy(GameObject.Find("spawned1-" + (sound1Count-1).ToString()));
				}
				if (aud2Mute == false) {
					aud2.volume = Random.Range(0.35f, 0.75f);
					if (firstTime2 == true) {
						aud2.pitch = 1.0f; aud2.Play(); 
					} else { aud2.pitch = onlyRootPitches[Random.Range(0, 5)]; };
					if (firstTime2 == false && Random.Range(0, 100) > 40) { aud2.Play(); };
				firstTime2 = false; playCount2++;
				// update sound count so we can spawn+destroy sequentially
				sound2Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned2-"+(sound2Count);
				Destroy(GameObject.Find("spawned2-" + (sound2Count-1).ToString()));
				}
				if (aud3Mute == false) {
					aud3.volume = Random.Range(0.35f, 0.75f);
				if (firstTime3 == true) {
						aud3.pitch = 1.0f; aud3.Play();
					} else{ aud3.pitch = onlyRootPitches[Random.Range(0, 5)]; };
					if (firstTime3 == false && Random.Range(0, 100) > 40) { aud3.Play(); };
				firstTime3 = false; playCount3++;
				// update sound count so we can spawn+destroy sequentially
				sound3Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned3-"+(sound3Count);
				Destroy(GameObject.Find("spawned3-" + (sound3Count-1).ToString()));
				}
				if (aud4Mute == false) {
					aud4.volume = Random.Range(0.35f, 0.75f);
					if (firstTime4 == true) {
						aud4.pitch = 1.0f; aud4.Play(); 
					} else { aud4.pitch = onlyRootPitches[Random.Range(0, 5)]; }; 
					if (firstTime4 == false && Random.Range(0, 100) > 40) { aud4.Play(); };
				firstTime4 = false; playCount4++;
				// update sound count so we can spawn+destroy sequentially
				sound4Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned4-"+(sound4Count);
				Destroy(GameObject.Find("spawned4-" + (sound4Count-1).ToString()));
				}

			// Unlike voices 1 to 4, this voice always plays. After the first time it picks
			// pitches[11..14], the four steps just below and at the original pitch.
			if (aud6Mute == false) {
				aud6.volume = Random.Range(0.35f, 0.75f);
				if (firstTime6 == true) {
					aud6.pitch = 1.0f;
					} else { aud6.pitch = pitches[Random.Range(11, 15)]; }; aud6.Play();
				firstTime6 = false; playCount6++;
				// update sound count so we can spawn+destroy sequentially
				sound6Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned6-"+(sound6Count);
				Destroy(GameObject.Find("spawned6-" + (sound6Count-1).ToString()));
				}
			if (aud7Mute == false) {
				// aud7 and aud8 later range over pitches[4..24], which is a quarter speed up to 8
				// times speed.
				aud7.volume = Random.Range(0.85f, 0.95f);
				if (firstTime7 == true) { aud7.pitch = 1.0f;
				} else { aud7.pitch = pitches[Random.Range(4, pitches.Length)]; }; aud7.Play();
				firstTime7 = false; playCount7++;
				// update sound count so we can spawn+destroy sequentially
				sound7Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned7-"+(sound7Count);
				Destroy(GameObject.Find("spawned7-" + (sound7Count-1).ToString()));
				}
			if (aud8Mute == false) {
				aud8.volume = Random.Range(0.5f, 0.75f);
				if (firstTime8 == true) { aud8.pitch = 1.0f; 
				} else { aud8.pitch = pitches[Random.Range(4, pitches.Length)]; }; aud8.Play();
				firstTime8 = false; playCount8++;
				// update sound count so we can spawn+destroy sequentially
				sound8Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned8-"+(sound8Count);
				Destroy(GameObject.Find("spawned8-" + (sound8Count-1).ToString()));
				}
			// graphics
			// also particle effect at play point
			if (particle) { Instantiate(particle, transform.position, Quaternion.identity); }
		}
 		// if the fifth track is not playing and not muted..
		if (aud5.isPlaying == false && aud5Mute == false) {
			// set starting volume
				aud5.volume = 0;
				// set maximum volume
				volumeMax5 = Random.Range(0.2f, 0.75f);
				// initialize and create the 'startTime5' time to start sound playing...
				if (firstTime5 == true) { // set the start time 
					// On the first grain the read starts near the beginning of the clip. After
					// that, each grain starts 4410 to 44099 samples after the previous start, so
					// the voice walks forward through the clip.
					startTime5 = 1;
				} else { startTime5 = startTime5 + Random.Range(4410, 44100); }
				// create random playtime
				playTime5 = Random.Range(44100, 441000);//1beat-10beats
				// The grain length is drawn before this check, and the check leaves at least
				// playTime5 samples past the grain's end. With a 1,000,000-sample clip and
				// playTime5 = 300,000, any start above 400,000 falls back to 1.
				if (startTime5 + playTime5 > aud5.clip.samples - playTime5) { startTime5 = 1; };
				// set sample time from which to start
				aud5.timeSamples = startTime5;
				// set the pitch
				aud5.pitch = pitches[Random.Range(8, 16)];
				// graphics
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// play audio
				aud5.Play();
				// Cleared only after the start point has been used, so the next grain takes the
				// advancing branch.
				firstTime5 = false;
				// count the times played
				playCount5++;
				// update drawing count so we can spawn+destroy sequentially
				sound5Count++;
				// aud5 is excluded from the round trigger above, so its long grains never hold
				// back voices 1 to 8.
				soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				// There is no Destroy of the previous name here. The cube is removed in the
				// playback block below when the grain reaches its end sample.
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned5-"+(sound5Count);
			
		}
		// The per-frame ramp runs only while aud5 sounds. It steps 0.01 each frame, so fade speed
		// depends on frame rate, not on the sample count.
		if (aud5.isPlaying == true) {
			// ramp volume up during audio playback
			if (aud5.timeSamples <= startTime5 + (playTime5 * 0.5f) && aud5.volume < volumeMax5) { aud5.volume = aud5.volume + 0.01f; }
			// ramp volume down during audio playback
			if (aud5.timeSamples > startTime5 + (playTime5 * 0.5f)) { aud5.volume = aud5.volume - 0.01f; }
			// stop playback at a random point
			if (aud5.timeSamples >= startTime5 + playTime5) {
					// Stopped by position rather than clip end, so each grain lasts playTime5
					// samples of the clip.
					aud5.Stop();
					aud5.volume = 0;
				// sound5Count has not changed since this grain's cube was named, so this removes
				// the current cube.
				Destroy(GameObject.Find("spawned5-" + sound5Count.ToString()));
			}
		}
	} // end update

	/* begin metronome-like structure */
	IEnumerator BeatMeter() {
			// Runs for the lifetime of the object. WaitForSecondsRealtime ignores Time.timeScale,
			// so the beat keeps going even when game time is paused or scaled.
			while (true) {
			// wait .8 seconds
			yield return new WaitForSecondsRealtime(0.8f);
			beatCount++;
			Debug.Log("beat" + beatCount); // report beat count
			// measureCount goes up on every fourth beat, and the bar counters are tested against
			// it on every beat.
			if (beatCount % 4 == 0) { measureCount++; };
			if (measureCount % 4 == 0) { fourBar++; }; if (measureCount % 8 == 0) { eightBar++; };
			if (measureCount % 12 == 0) { twelveBar++; }; if (measureCount % 16 == 0) { sixteenBar++; };
			if (measureCount % 32 == 0) { thirtyTwoBar++; }; if (measureCount % 64 == 0) { sixtyFourBar++; };
			if (measureCount % 128 == 0) { oneTwentyEightBar++; };
			// The bounds are checked once at the top of each beat. Several voices below can move
			// the same index within one beat, so the 17 and 19 voices also wrap pitchChooserUp
			// from 24 back to 1, as this check and the next step would.
			if (pitchChooserDown < 4) { pitchChooserDown = 20; };
			if (pitchChooserUp > 23) { pitchChooserUp = 0; };

			// para2
			if (beatCount % 21 == 0) {
				pitchChooserDown = pitchChooserDown - 1;
				aud9.pitch = pitches[pitchChooserDown]; 
				aud9.volume = Random.Range(0.45f, 0.8f); aud9.Play();
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount9++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound9Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned9-"+(sound9Count);
				Destroy(GameObject.Find("spawned9-" + (sound9Count-1).ToString()));
				}
			// Beats that are also multiples of 14 are skipped. For example beat 168 (24 × 7, also
			// 14 × 12) does not sound.
			if (beatCount % 24 == 0 && beatCount % 14 != 0) {
				pitchChooserDown = pitchChooserDown - 1;
				aud10.pitch = pitches[pitchChooserDown];
				aud10.volume = Random.Range(0.45f, 0.8f); aud10.Play();
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount10++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound10Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned10-"+(sound10Count);
				Destroy(GameObject.Find("spawned10-" + (sound10Count-1).ToString()));
				}
			// Beats that are also multiples of 14 or 16 are skipped. Beat 27 plays, while beat 432
			// (27 × 16) does not.
			if (beatCount % 27 == 0 && beatCount % 14 != 0 && beatCount % 16 != 0) {
				pitchChooserDown = pitchChooserDown - 1;
				aud11.pitch = pitches[pitchChooserDown];
				aud11.volume = Random.Range(0.45f, 0.8f); aud11.Play();
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount11++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound11Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned11-"+(sound11Count);
				Destroy(GameObject.Find("spawned11-" + (sound11Count-1).ToString()));
				}
			// Replays voices 9 to 11 together at whatever pitches they last had, once the
			// descending index has passed below 17.
			if (beatCount % 33 == 0 && pitchChooserDown < 17) {
				// Volumes are drawn from a narrower range than the solo triggers, so the chord is
				// not louder than they are.
				aud9.volume = Random.Range(0.45f, 0.65f); aud10.volume = Random.Range(0.45f, 0.65f); aud11.volume = Random.Range(0.45f, 0.65f); 
				aud9.Play(); aud10.Play(); aud11.Play();
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount9++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound9Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned9-"+(sound9Count);
				Destroy(GameObject.Find("spawned9-" + (sound9Count-1).ToString()));
				// The three cubes share one rotation, and each gets its own point.
				// transform.position ends at the last of these three points.
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount10++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound10Count++; soundCount++;
				// graphics
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned10-"+(sound10Count);
				Destroy(GameObject.Find("spawned10-" + (sound10Count-1).ToString()));
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount11++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound11Count++; soundCount++;
				// graphics
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned11-"+(sound11Count);
				Destroy(GameObject.Find("spawned11-" + (sound11Count-1).ToString()));
			}
			// para3
			if (beatCount % 15 == 0) {
				// Voices 15, 17 and 19 all drive aud12 and share pitchChooserUp. A beat divisible
				// by more than one of them (such as 255 = 15 × 17) raises the pitch more than once
				// and restarts the clip.
				pitchChooserUp = pitchChooserUp + 1;
				aud12.pitch = pitches[pitchChooserUp];
				aud12.volume = Random.Range(0.45f, 0.8f); aud12.Play();
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount12++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound12Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned12-"+(sound12Count);
				Destroy(GameObject.Find("spawned12-" + (sound12Count-1).ToString()));
				}
			// Restarting aud12 cuts off any note it is still holding from the previous trigger.
			if (beatCount % 17 == 0) {
				pitchChooserUp = pitchChooserUp % 24 + 1;
				aud12.pitch = pitches[pitchChooserUp];
				aud12.volume = Random.Range(0.45f, 0.8f); aud12.Play();
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount12++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound12Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned12-"+(sound12Count);
				Destroy(GameObject.Find("spawned12-" + (sound12Count-1).ToString()));
				}
			if (beatCount % 19 == 0) {
				pitchChooserUp = pitchChooserUp % 24 + 1;
				aud12.pitch = pitches[pitchChooserUp];
				aud12.volume = Random.Range(0.45f, 0.8f); aud12.Play();
				playPointInSpace = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0); transform.position = playPointInSpace;
				// count how many times sound has been played
				playCount12++;
				// update sound count so we can spawn+destroy sequentially because it pings every beat
				sound12Count++; soundCount++;
				// graphics
				Quaternion spawnRotation = Quaternion.Euler(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
				spawned = Instantiate(cube, playPointInSpace, spawnRotation); spawned.name = "spawned12-" + (sound12Count);
				Destroy(GameObject.Find("spawned12-" + (sound12Count - 1).ToString()));
			}
		} //end beatMeter
		}
} // end class
