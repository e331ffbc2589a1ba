/*
 * Draws a short-lived beam along one fixed world direction and each frame shortens it to the first
 * collider a raycast finds within 50 units. On every frame of contact it stuns a struck
 * PlayerMovement and calls DropOff on a struck Carrier, and it destroys itself 0.4 seconds after
 * Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(LineRenderer))]
public class Laser : MonoBehaviour
{
    private LineRenderer lineRenderer;
    private Vector3 dir;

    public virtual void Awake()
    {
        #pragma warning disable 618
        // Computed once from the spawn rotation and not normalized: for an unrotated object it is
        // (0, -1, 20), so the beam drops 1 unit over 20 forward and is about 20 units long.
        dir = transform.TransformDirection(Vector3.forward * 20 + Vector3.down);
        #pragma warning restore 618
        lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
        lineRenderer.SetPosition(0, transform.position);
        #pragma warning disable 618
        lineRenderer.SetPosition(1, transform.position + dir);
        #pragma warning restore 618

        StartCoroutine(TimeoutDeath());
    }

    public virtual IEnumerator TimeoutDeath()
    {
        yield return new WaitForSeconds(0.4f);
        
        Destroy(gameObject);
    }
    
    public virtual void Update()
    {
        RaycastHit hit;

        #pragma warning disable 618
        if (Physics.Raycast(transform.position, dir, out hit, 50))
        {
            GameObject hitObject = hit.collider.gameObject;
            // Because dir is about 20 units long, the 0.1 factor draws the end about 2 units past
            // the hit point.
            lineRenderer.SetPosition(1, hit.point + dir * 0.1f);

            if (hitObject.GetComponent(typeof(PlayerMovement)))
            {
                PlayerMovement player = (PlayerMovement)hitObject.GetComponent(typeof(PlayerMovement));
                // Started on the player's own component, so the stun keeps running after this
                // laser is destroyed.
                player.StartCoroutine(player.Stun());
            }

            if (hitObject.GetComponent(typeof(Carrier)))
            {
                ((Carrier)hitObject.GetComponent(typeof(Carrier))).DropOff();
            }
        }
        else
        {
            lineRenderer.SetPosition(1, transform.position + dir);
        }
        #pragma warning restore 618
    }
}
