/*
 * Each frame, after Update, places this object above the target at height 10.
 */
using UnityEngine;

public class Minimap : MonoBehaviour {

    public Transform target;

    private void LateUpdate()
    {
        transform.position = new Vector3(target.position.x, 10, target.position.z);
    }
}
