using UnityEngine;


public class CandleController : MonoBehaviour
{
    public ParticleSystem flame;

    public ProgressBarController progression;

    // min value to stop flame
    public float minValue = 0.05f;

    void Start()
    {
        // Falls back to a bar on the same object; with none, Update does nothing.
        if (progression == null)
        {
            progression = GetComponent<ProgressBarController>();
        }
    }

    void Update()
    {
        if (progression != null)
        {

            // if the percentage value is equal or lower  minValue then put the flame off
            if (progression.Percentile <= minValue)
            {
                // Checking isPlaying means Stop and Play are called only on a change of state.
                if (flame.isPlaying)
                {
                    flame.Stop();
                }
            }
              // else put it on
            else if (!flame.isPlaying)
            {
                flame.Play();
            }
        }
    }
}
