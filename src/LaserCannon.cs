/*
 * Cycles a cannon through states: 1 ready, 2 charging, 3 charged, 0 firing cooldown. Each OnTarget
 * call from ready spawns a charge effect, waits chargeTime, then fires a Laser and holds state 0
 * for 1 / laserFrequency seconds before returning to ready. OffTarget cancels a charge in
 * progress, and during state 0 tracking and cancelling are both ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LaserCannon : MonoBehaviour
{
    public Vector3 launchPosition = Vector3.zero;
    public float laserFrequency = 1;
    public float chargeTime = 2;
    public Laser laser;
    public GameObject charge;
    private int state = 1;
    private GameObject chargeEffect;

    #pragma warning disable 168
    public virtual void Update()
    {
        if (state != 0)
            SendMessageUpwards("Track", null);
    }

    public virtual IEnumerator OnTarget()
    {
        if (state == 0)
            yield break;

        if (state == 1)
        {
            state = 2;
            Charge();
            // Example: OffTarget at 1 s and a new OnTarget that starts a new effect leave state at
            // 2, so the first coroutine waking at 2 s sees a different effect and stops, and only
            // the second one fires, at 3 s.
            GameObject thisCharge = chargeEffect;
            yield return new WaitForSeconds(chargeTime);
            // Only reaches 3 if OffTarget did not cancel this charge during the wait.
            if (state == 2 && chargeEffect == thisCharge)
                state = 3;
        }

        if (state == 2)
            yield break;

        if (state == 3)
        {
            state = 0;
            Fire();
            // With laserFrequency 1 the cooldown is 1 second, and with 0 the division gives
            // infinity, so the wait never ends and the cannon stays in state 0.
            yield return new WaitForSeconds(1f / laserFrequency);
            state = 1;
        }
    }
    #pragma warning restore 168

    public virtual void OffTarget()
    {
        // Ignored during cooldown so it cannot return the cannon to ready before the wait ends.
        if (state == 0)
            return;
        state = 1;
        if (chargeEffect)
            Destroy(chargeEffect);
    }

    public virtual void Charge()
    {
        chargeEffect = (GameObject)Instantiate(charge, transform.position, transform.rotation);
        // Parented so the effect moves with the cannon, with launchPosition then applied in local
        // space.
        chargeEffect.transform.parent = transform;
        chargeEffect.transform.localPosition = launchPosition;

        if (transform.audio != null)
            transform.audio.Play();
    }

    public virtual void Fire()
    {
        #pragma warning disable 618
        // Spawned with the cannon's rotation, which the Laser's Awake turns into its beam
        // direction.
        Instantiate(
            laser,
            transform.position + transform.TransformDirection(launchPosition),
            transform.rotation);
        #pragma warning restore 618

        if (chargeEffect)
            Destroy(chargeEffect);
    }
}
