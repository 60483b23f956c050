/*
 * Keeps this object 5 units above and 10 behind the player in world space, with a fixed tilt.
 */
using UnityEngine;

public class FixeOnPlayer : MonoBehaviour
{
    public GameObject player;
    void Update()
    {
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 5f, player.transform.position.z - 10f);
        transform.eulerAngles = new Vector3(13.292f, 0f, 0f);
    }
}
