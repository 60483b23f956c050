/*
 * Drives a rolling ball from the keyboard. Update runs Move, which turns and translates the object
 * and starts or stops the matching roll clips, then jump, which adds vertical impulses to the
 * Rigidbody. Any collision sets isGrounded, and starting a jump clears it, so a new jump needs
 * contact first.
 */
using UnityEngine;


public class MoveBall : MonoBehaviour
{
    public float moveSpeed;
    public float speedRotate;
    public float speedRotateAnimation;
    public float jumpHeight;
    public Animation animations;
    public Rigidbody rb;
    public float gravitySpeed;
    bool isJumping;
    bool isGrounded;
    float jumpTime;
    void Start()
    {

    }

    void Update()
    {
         Move();
         jump();
    }
    void Move(){
        if(Input.GetKey(KeyCode.D))
        {
            transform.Rotate(Vector3.up * speedRotate * Time.deltaTime);
            // Turning clips play only while neither Z nor S is held, so rolling forward or back
            // takes visual priority.
            if(!Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.S)){
                animations.Play("Rotation Left");
            }
        }else{
            animations.Stop("Rotation Left");
        }
         if(Input.GetKey(KeyCode.Q))
        {
            transform.Rotate(Vector3.down * speedRotate * Time.deltaTime);
            if(!Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.S)){
                animations.Play("Rotation Right");
            }
        }else{
                animations.Stop("Rotation Right");
        }
        if(Input.GetKey(KeyCode.Z))
        {
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
            animations.Play("Rotation Foward");
        }else{
            animations.Stop("Rotation Foward");
        }
        if(Input.GetKey(KeyCode.S))
        {
            transform.Translate(Vector3.back * moveSpeed * Time.deltaTime);
            animations.Play("Rotation Back");
        }else{
            animations.Stop("Rotation Back");
        }
        speedAnimationRotation();
    }

    void speedAnimationRotation(){
        // Clip speed scales with moveSpeed. For example, speedRotateAnimation 2 and moveSpeed 5
        // give 2*5/10 = 1, which is normal speed.
        animations["Rotation Foward"].speed = speedRotateAnimation * moveSpeed/10;
        animations["Rotation Back"].speed = speedRotateAnimation * moveSpeed/10;
        animations["Rotation Right"].speed = speedRotateAnimation * moveSpeed/10;
        animations["Rotation Left"].speed = speedRotateAnimation * moveSpeed/10;
    }

    void jump(){
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded){
            isJumping = true;
            isGrounded = false;
        }else if (Input.GetKeyUp(KeyCode.Space)){
             isJumping = false;
             jumpTime = 0;
            }

        // While jumping, an upward impulse is added each frame until vertical speed reaches 200.
        // Otherwise a downward impulse is added until falling speed reaches 100.
        if (isJumping && rb.velocity.y < 200)
        {
           rb.AddForce(0f, jumpHeight * Time.deltaTime, 0f, ForceMode.Impulse);
           jumpTime += Time.deltaTime;
        }
        else  if (rb.velocity.y > (-100))
              {
                  rb.AddForce(0f, -gravitySpeed * Time.deltaTime, 0f, ForceMode.Impulse);
              }

        // Caps the boost at 0.1 s. At 60 frames per second that is about six frames of upward
        // impulse.
        if (jumpTime >= 0.1)
        {
            isJumping = false;
            jumpTime = 0f;
        }
    }
    

        void OnCollisionEnter(Collision other)
    {
        isGrounded = true;
        print(other.gameObject.name);
    }
}
