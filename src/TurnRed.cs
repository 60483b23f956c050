/*
 * Sets this object's mesh material colour to red every frame.
 */
using UnityEngine;


public class TurnRed : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        GetComponent<MeshRenderer>().material.color = Color.red;
    }
}
