/*
 * Passes a projectile's flight-complete event on to the SkillProjectile given through SetOwner.
 */
using UnityEngine;
using Games.LogicObject;

public class SkillEffectScript : MonoBehaviour
{
    private SkillProjectile owner;

	void Start ()
    {

	}

	void Update ()
    {

	}

    public void SetOwner(SkillProjectile skill) { owner = skill; }

    /// <summary>
    /// A null or destroyed sprite is ignored, and SetOwner must be called before this runs.
    /// </summary>
    public void OnProjectileFlyComplete(GameObject sprite)
    {
        if(sprite)
        {
            owner.OnProjectileFlyComplete(sprite);
        }
    }
}
