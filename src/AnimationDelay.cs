/*
 * Plays the Animation on this object after the inspector-set delay, by scheduling the call through
 * GlobalTimer in Awake instead of playing it at load.
 */
using UnityEngine;

public class AnimationDelay : MonoBehaviour
{
    public float delay;
    private void Awake()
    {
        Animation ani = GetComponent<Animation>();
        GlobalTimer.Instance.AddTimer(delay, ()=>
        {
            ani.Play();
        });
    }
}
