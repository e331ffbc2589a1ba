/*
 * Asks parent objects to "Track" each frame while isOn. Each OnTarget starts Fire, which, when the
 * launcher is ready, spawns a Missile aimed at the given enemy and then blocks further shots for 1
 * / missileFrequency seconds. DropOff switches the launcher on and sends "Activate" upwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MissileLauncher : MonoBehaviour
{
    public Vector3 launchPosition = Vector3.zero;
    public float missileFrequency = 0.25f;
    public Missile missile;
    public bool isOn = true;
    private int state = 1;
    
    #pragma warning disable 168
    public virtual void OnTarget(GameObject enemy)
    {
        StartCoroutine(Fire(enemy));
    }

    public virtual void Update()
    {
        if (isOn)
            SendMessageUpwards("Track", null);
    }

    public virtual IEnumerator Fire(GameObject enemy)
    {
        if (state == 1)
        {
            #pragma warning disable 618
            Missile clone = (Missile)Instantiate(
                missile,
                transform.position + transform.TransformDirection(launchPosition),
                transform.rotation);
            clone.setTarget(enemy);
            #pragma warning restore 618

            state = 0;
            // At 0.25 this is 4 seconds, and calls that arrive meanwhile end without firing
            // instead of waiting in line.
            yield return new WaitForSeconds(1f / missileFrequency);
            state = 1;
        }
    }

    public virtual void DropOff()
    {
        isOn = true;
        SendMessageUpwards("Activate", null, SendMessageOptions.DontRequireReceiver);
    }
    #pragma warning restore 168
}
