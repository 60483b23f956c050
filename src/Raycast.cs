using System;
using UnityEngine;

public static class MathExtensions
{
    public static float ToFloat(this double value) => (float)value;

}

public class Raycast : MonoBehaviour
{
    const float PI = 3.1415926535897931F;

    public GameObject point;
    RaycastHit hit;
    public Vector3 rayVector = new Vector3(1,0,1);

    void Update()
    {
        // Builds a flat unit direction from the yaw alone, so pitch and roll never tilt the ray;
        // yaw 90 gives (1,0,0).
        rayVector.x = Math.Sin(transform.eulerAngles.y * PI/180).ToFloat();
        rayVector.z = Math.Cos(transform.eulerAngles.y * PI/180).ToFloat();
        Debug.DrawRay(transform.position, rayVector*50f, Color.red);
        if (Physics.Raycast(new Ray(transform.position, rayVector), out hit))
        {
            print(hit.distance);

            // point stays where it last was when the ray hits nothing.
            point.transform.position = hit.point;
        }
    }
}
