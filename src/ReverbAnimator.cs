/*
 * Sweeps an audio reverb zone through changing settings. Each frame, five values step by a fixed
 * amount, reverse direction when they reach a bound, and are written to the zone. Steps are per
 * frame, not per second, so the sweep speed follows the frame rate.
 */
using UnityEngine;


public class ReverbAnimator : MonoBehaviour
{
    private AudioReverbZone reverbZone;
    private float incHF = 0.01f;
    private float rzHF = 0.1f;
    private float incDT = 0.001f;
    private float rzDT = 0.5f;
    private int incR = 1;
    private int rzR = 10;
    private int rzReflections;
    private int incReflections = 9;
    private float rzReflectionDelay;
    private float incReflectionDelay = 0.0001f;
    // Use this for initialization

    void  Start (){
        reverbZone = gameObject.GetComponent<AudioReverbZone>();
        reverbZone.enabled = true;
        // The User preset lets the custom values written in Update apply, and the very large
        // distances keep the listener inside the zone.
        reverbZone.reverbPreset = AudioReverbPreset.User;
        reverbZone.minDistance = 100000;
        reverbZone.maxDistance = 200000;

    }
	// Update is called once per frame
	void Update () {
	
      rzHF += incHF;
      // Starting at 0.1 and rising by 0.01, the ratio takes about 190 frames to reach 2 before the
      // step flips and it falls back.
      if (rzHF <= 0.1f)
      {
          incHF *= -1;
      }

      if (rzHF >= 2)
      {
          incHF *= -1;

      }

      reverbZone.decayHFRatio = rzHF;

      rzDT += incDT;
      if (rzDT <= 0.1f)
      {
          incDT *= -1;
      }

      if (rzDT >= 15)
      {
          incDT *= -1;
      }
      reverbZone.decayTime = rzDT;


      rzR += incR;
      if (rzR <= 9)
      {
          incR *= -1;
      }

      if (rzR >= 1000)
      {
          incR *= -1;
      }
      reverbZone.reverb = rzR;

      rzReflections += incReflections;
      if (rzReflections <= -10000)
      {
          incReflections *= -1;
      }

      if (rzReflections >= 1000)
      {
          incReflections *= -1;
      }
      reverbZone.reflections = rzReflections;

      rzReflectionDelay += incReflectionDelay;

      if (rzReflectionDelay <= 0f)
      {
          incReflectionDelay *= -1;
       }

      if (rzReflectionDelay >= 0.3f)
      {
          incReflectionDelay *= -1;
       }

      reverbZone.reflectionsDelay = rzReflectionDelay;

    }
}
