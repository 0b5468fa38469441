/*
 * Reveals twelve track objects one after another, 0.2 seconds apart, by adding frame time to
 * appear every frame and activating each track whose threshold has passed; back() hides them all
 * and restarts the timer.
 */
using UnityEngine;

public class AnimateCanvas : MonoBehaviour
{
    public float appear;
    public GameObject track1;
    public GameObject track2;
    public GameObject track3;
    public GameObject track4;
    public GameObject track5;
    public GameObject track6;
    public GameObject track7;
    public GameObject track8;
    public GameObject track9;
    public GameObject track10;
    public GameObject track11;
    public GameObject track12;

    void Awake()
    {

    }

    void Update()
    {
        // appear is never capped, so it keeps growing; once it passes 2.4 all twelve tracks stay
        // active. Its starting value is whatever the field already holds, which the inspector can
        // set.
        appear = appear + Time.deltaTime;

        // The thresholds are separate checks rather than else-ifs, so after 0.5 seconds both
        // track1 and track2 are active, and every track already passed is activated again on each
        // frame.
        if (appear > 0.2f)
        {
            track1.SetActive(true);
        }
        if (appear > 0.4f)
        {
            track2.SetActive(true);
        }
        if (appear > 0.6f)
        {
            track3.SetActive(true);
        }
        if (appear > 0.8f)
        {
            track4.SetActive(true);
        }
        if (appear > 1f)
        {
            track5.SetActive(true);
        }
        if (appear > 1.2f)
        {
            track6.SetActive(true);
        }
        if (appear > 1.4f)
        {
            track7.SetActive(true);
        }
        if (appear > 1.6f)
        {
            track8.SetActive(true);
        }
        if (appear > 1.8f)
        {
            track9.SetActive(true);
        }
        if (appear > 2f)
        {
            track10.SetActive(true);
        }
        if (appear > 2.2f)
        {
            track11.SetActive(true);
        }
        if (appear > 2.4f)
        {
            track12.SetActive(true);
        }
    }
    public void back()
    {
        // Setting appear back to 0 makes Update reveal the tracks again from the first one.
        appear = 0f;
        track1.SetActive(false);
        track2.SetActive(false);
        track3.SetActive(false);
        track4.SetActive(false);
        track5.SetActive(false);
        track6.SetActive(false);
        track7.SetActive(false);
        track8.SetActive(false);
        track9.SetActive(false);
        track10.SetActive(false);
        track11.SetActive(false);
        track12.SetActive(false);
    }
}
