/*
 * Plays the ring, count, count-end and start clips as one-shots through a single audio source, so
 * the sounds can overlap.
 */
using UnityEngine;

public class cs_SEManager : MonoBehaviour {

    public AudioSource as_;

    public AudioClip ac_ring;

    public AudioClip ac_count;

    public AudioClip ac_countEnd;

    public AudioClip ac_Start;


    public void void_ring() {
        as_.PlayOneShot(ac_ring);
    }

    public void void_count() {
        as_.PlayOneShot(ac_count);
    }

    public void void_countEnd() {
        as_.PlayOneShot(ac_countEnd);
    }

    public void void_start() {
        as_.PlayOneShot(ac_Start);
    }
}
