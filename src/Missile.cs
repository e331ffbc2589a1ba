/*
 * Drives a rigidbody projectile forward every physics step and, once setTarget gives it an enemy,
 * turns its yaw toward that enemy by at most homingRate degrees per second. It explodes after 2
 * seconds or on its first collision. A collision also stuns a PlayerMovement, and a Carrier drops
 * its load, which is then pushed away from the contact point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class Missile : MonoBehaviour
{
    public float power = 1000;
    public float missileSpeed = 30f;
    /// <summary>
    /// Defaults to 0, which clamps every turn to zero, so the missile flies straight even with a
    /// target.
    /// </summary>
    public float homingRate;
    public GameObject explosion;
    private GameObject enemy;

    public virtual void Awake()
    {
        // The same force is added again every FixedUpdate, so missileSpeed acts as a force, not a
        // set velocity.
        rigidbody.AddForce(transform.forward * missileSpeed);

        StartCoroutine(TimeoutDeath());
    }

    public virtual IEnumerator TimeoutDeath()
    {
        yield return new WaitForSeconds(2);
        Explode();
    }
    
    public virtual void Explode()
    {
        #pragma warning disable 618
        Instantiate(explosion, transform.position, transform.rotation);
        #pragma warning restore 618
        Destroy(gameObject);
    }

    public virtual void OnCollisionEnter(Collision collisionInfo)
    {
        #pragma warning disable 168, 219
        GameObject collidedWith = collisionInfo.gameObject;

        #pragma warning disable 618
        if (collidedWith.GetComponent(typeof(PlayerMovement)))
        {
            PlayerMovement player = (PlayerMovement)collidedWith.GetComponent(typeof(PlayerMovement));
            player.StartCoroutine(player.Stun());
        }

        if (collidedWith.GetComponent(typeof(Carrier)))
        {
            // DropOff's result is taken as a plain object and resolved to a rigidbody only if it
            // is a GameObject or a Component.
            object carried = ((Carrier)collidedWith.GetComponent(typeof(Carrier))).DropOff();
            Rigidbody carriedBody = RigidbodyOf(carried);
            if (carriedBody)
            {
                Vector3 hitPoint = collisionInfo.contacts[0].point;
                // Pushes with strength power from the contact point, falling off over a 5 unit
                // radius, with a 0.1 upward lift.
                carriedBody.AddExplosionForce(power, hitPoint, 5, 0.1f);
            }
        }
        #pragma warning restore 618

        Explode();
    }

    /// <summary>
    /// Any other type, or null, gives null, and Unity's bool check also treats a destroyed object
    /// as absent.
    /// </summary>
    private static Rigidbody RigidbodyOf(object carried)
    {
        GameObject carriedObject = carried as GameObject;
        if (carriedObject)
            return carriedObject.rigidbody;

        Component carriedComponent = carried as Component;
        if (carriedComponent)
            return carriedComponent.rigidbody;

        return null;
    }

    public virtual void setTarget(GameObject other)
    {
        enemy = other;
    }

    public virtual void FixedUpdate()
    {
        #pragma warning disable 618
        rigidbody.AddForce(transform.forward * missileSpeed);

        if (enemy == null)
            return;

        Vector3 toEnemy = enemy.transform.position - transform.position;
        // Yaw in degrees measured from +z toward +x, like eulerAngles.y: a target offset of (1, 0,
        // 1) gives 45.
        float targetAngle = Mathf.Atan2(toEnemy.x, toEnemy.z) * 180 / Mathf.PI;
        float currentAngle = transform.eulerAngles.y;
        // Takes the shortest signed turn: from 350 to 45 the result is 55, not -305.
        float delta = Mathf.DeltaAngle(currentAngle, targetAngle);

        // clamp homing power
        float d = Mathf.Clamp(delta,
            Time.deltaTime * -homingRate,
            Time.deltaTime * homingRate);

        // Example: homingRate 90 with a 0.02 s step limits the turn to ±1.8 degrees, so the 55
        // degree turn above takes about 31 steps.
        transform.Rotate(0, d, 0);
        #pragma warning restore 618
    }
}
