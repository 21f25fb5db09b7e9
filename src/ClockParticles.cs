/*
 * Plays the attached particle system when the progress bar reports a value at or just under a
 * multiple of 60. It does this through an OnValueChange subscription made in Start.
 */
using UnityEngine;


[RequireComponent(typeof(ParticleSystem))]
public class ClockParticles : MonoBehaviour
{
    public ProgressBarController progressor;

    private ParticleSystem clockParticles;

    void Start()
    {
        clockParticles = GetComponent<ParticleSystem>();

        progressor.OnValueChange += OnValueChange;
    }

    void OnValueChange(float newValue)
    {
        if (!clockParticles.isPlaying)
        {
            // For example, 120 leaves remainder 0 and 119.5 leaves 59.5, so both trigger; 90
            // leaves 30 and does not.
            if (newValue % 60 == 0 || newValue % 60 > 59)
            {
                clockParticles.Play();
            }
        }
    }
}
