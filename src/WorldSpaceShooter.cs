/*
 * Spawns a copy of the projectile prefab at this object's position and rotation, parents it here,
 * then waits shootDelaySeconds, looping forever; re-enabling restarts the loop.
 */
using UnityEngine;
using System.Collections;

public class WorldSpaceShooter : MonoBehaviour {

    public WorldSpaceMessagesCSharp projectile;
    private bool hasStarted;
    public float shootDelaySeconds = 1f;

    void Start() {
        StartCoroutine(ShootProjectile());
        hasStarted = true;
    }

    /// <summary>
    /// Unity runs OnEnable before Start on first enable, so hasStarted stops that call from
    /// starting a second loop.
    /// </summary>
    public void OnEnable() {
        if (hasStarted)
            Start();
    }

    public IEnumerator ShootProjectile() {
        while (true) {

            yield return new WaitForEndOfFrame();
                
            WorldSpaceMessagesCSharp c = Instantiate(projectile, transform.position, transform.rotation);
            c.gameObject.transform.parent = this.transform;

            yield return new WaitForSeconds(shootDelaySeconds);
        }
    }

}
