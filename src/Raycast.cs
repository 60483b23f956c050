/*
 * Casts a horizontal ray along the object's yaw each frame and moves point to the first hit.
 */
using System;
using UnityEngine;

public class Raycast : MonoBehaviour
{
    public GameObject point;
    RaycastHit hit;
    public Vector3 rayVector = new Vector3(1,0,1);

    void Update()
    {
        // Sin and cos of the yaw give a flat unit direction. A yaw of 90 gives x 1, z 0.
        rayVector.x = (float)Math.Sin(transform.eulerAngles.y * MathF.PI/180);
        rayVector.z = (float)Math.Cos(transform.eulerAngles.y * MathF.PI/180);
        Debug.DrawRay(transform.position, rayVector*50f, Color.red);
        if (Physics.Raycast(new Ray(transform.position, rayVector), out hit))
        {
            print(hit.distance);

            point.transform.position = hit.point;
        }
    }
}
