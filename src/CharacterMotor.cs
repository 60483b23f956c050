/*
 * Moves and turns the object from held keys and plays a walk or run clip. Update calls Move every
 * frame, and each step scales by Time.deltaTime, so the speeds are per second.
 */
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public float walkSpeed;
    public float runSpeed;
    public float speedRotate;
    public Animation animations;
    void Start()
    {
        
    }

    void Update()
    {
        Move();
    }

    void Move(){
        // Shift is excluded here so that Z with Shift takes only the run branch below.
        if (Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.LeftShift))
        {
            transform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);
            animations.Play("walk");
        }
         if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(Vector3.back * walkSpeed * Time.deltaTime);
            animations.Play("walk");
        }
         if (Input.GetKey(KeyCode.Z) && Input.GetKey(KeyCode.LeftShift))
        {
            transform.Translate(Vector3.forward * runSpeed * Time.deltaTime);
            animations.Play("run");
        }
        // D and Q turn about the vertical axis at speedRotate degrees per second.
        if (Input.GetKey(KeyCode.D))
        {
            transform.Rotate(0, speedRotate * Time.deltaTime, 0);
            animations.Play("walk");
        }
        if (Input.GetKey(KeyCode.Q))
        {
            transform.Rotate(0, - speedRotate * Time.deltaTime, 0);
            animations.Play("walk");
        }
    }
}
