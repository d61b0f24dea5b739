/*
 * Drives a player character through a CharacterController. FixedUpdate turns it with the
 * horizontal axis, moves it along its forward direction by the vertical axis or by a timed forced
 * speed, applies gravity, and adds the movement of whatever it stands on. Update handles jumping
 * and a Q-key punch that tweens toward the object named Hero 1. Punched starts a hit animation by
 * its type string and a short backward AutoMove, which AutoMoveOver ends through Invoke.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class HeroPlayer : MonoBehaviour {

    public enum PlayerState
    {
        stand=0,
        walk=1,
    }
    public PlayerState state;
    public Animator animator;
    public float speed = 6.0F;
    private CharacterController controller;
    public Rigidbody rigibody;
    public float forwardVelocity;
    public float backSpeed = 1;
    public float gravity = 20.0F;
    private Vector3 moveDirection = Vector3.zero;
    private bool autoMove=false;
    private float automoveSpeed =5;
    public Transform body;
    public bool ishiter = true;

    private float nowSpeed;
    public Transform groundTransform;
    /// <summary>
    /// Per-step displacement of the ground under the player, added to Move without scaling by
    /// deltaTime.
    /// </summary>
    public Vector3 groundSpeed=Vector3.zero;
    private Vector3 oldGroundPositionSave=Vector3.zero;
    private bool isGround;
    private void Start()
    {
        animator = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
    }


    private void Update()
    {
        if (CrossPlatformInputManager.GetButtonDown("Jump") && isGround)
        {
            // Sets only the upward speed; FixedUpdate keeps y between steps while resetting x and
            // z.
            moveDirection.y = 5;
            animator.SetTrigger("Jump");
            Debug.Log("Jump");
        }

        if (Input.GetKeyDown(KeyCode.Q) && ishiter)
        {
            animator.SetTrigger("Punch");
            this.transform.DOLookAt(GameObject.Find("Hero 1").transform.position, 0.5f).SetUpdate(UpdateType.Fixed);
            // Ends 0.8 units from Hero 1 on this object's side, so it stops short instead of
            // overlapping.
            this.transform.DOMove(GameObject.Find("Hero 1").transform.position + (this.transform.position - GameObject.Find("Hero 1").transform.position).normalized*0.8f, 0.5f).SetUpdate(UpdateType.Fixed);
        }
        else
        {

        }
    }

    void FixedUpdate()
    {


        float vertical = CrossPlatformInputManager.GetAxis("Vertical");
        float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");

        if (vertical < 0)
        {
            // Flips the turning direction while the vertical axis is negative.
            horizontal = -horizontal;
        }
        
        moveDirection = new Vector3(0, moveDirection.y, 0);

        

        if (vertical > 0)
        {
            nowSpeed = vertical * speed;
        }
        else
        {
            // Vertical is negative here, so nowSpeed is negative: e.g. -1 × backSpeed 1 = -1,
            // against 0.5 × speed 6 = 3 forward.
            nowSpeed = vertical * backSpeed;
        }

        transform.Rotate(0, horizontal * 100 * Time.deltaTime, 0);

        if (!autoMove)
        {
            moveDirection += transform.forward * nowSpeed;
        }
        else
        {
            moveDirection += transform.forward * automoveSpeed;
        }


        if (isGround)
        {
            // isGround still holds the previous step's value here. While grounded, downward speed
            // is held at -1 before gravity is applied, so it doesn't build up; with gravity 20 and
            // a 0.02 s step, each Move then uses about -1.4.
            if(moveDirection.y <= -1)
            {
                moveDirection.y = -1;
            }
            
        }

        GroundDeal();
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime + groundSpeed);
        animator.SetFloat("Speed", nowSpeed);
        animator.SetFloat("HSpeed", moveDirection.y);
    }

    void GroundDeal()
    {
        if (controller.isGrounded)
        {
            if (isGround == false)
            {
                Debug.Log("DetectGournd");
                animator.SetBool("IsGround", controller.isGrounded);
                RaycastHit hit;
                // Only on landing, a 0.3-unit ray downward picks the collider to follow and
                // records its position as the baseline.
                if( Physics.Raycast(transform.position, -transform.up,out hit, 0.3f))
                {
                    groundTransform = hit.collider.transform;
                    oldGroundPositionSave = groundTransform.position;
                }
            }

            if (groundTransform)
            {
                // Ground movement since the previous step, so a moving platform carries the player
                // along.
                groundSpeed = groundTransform.position - oldGroundPositionSave;
                oldGroundPositionSave = groundTransform.position;
            }
       }
        else
        {
            if (isGround)
            {
                animator.SetBool("IsGround", controller.isGrounded);
            }

            groundSpeed = Vector3.zero;
        }
        isGround = controller.isGrounded;
    }

    void Punch(string type)
    {
        MasterAudio.PlaySound("Punch");
    }
    void Punched(string type)
    {
        if (type == "Small")
        {
            animator.SetTrigger("Hited");
            AutoMove(-0.5f, 0.2f);
        }

        if (type == "Big")
        {
            
            animator.SetTrigger("360SpinDeath");
            AutoMove(-0.5f, 1f);
        }
        MasterAudio.PlaySound("Hurted_Man");
    }

    public void AutoMove(float tmoveSpeed, float tkeepTime=0.1f)
    {
        autoMove = true;
        automoveSpeed = tmoveSpeed;
        // Cancelling first lets the latest call's duration win; e.g. a Big hit within 0.2 s of a
        // Small one still ends 1 s after the Big.
        this.CancelInvoke("AutoMoveOver");
        this.Invoke("AutoMoveOver", tkeepTime);
    }

    void AutoMoveOver()
    {
        autoMove = false;
    }
    void ChangeState(PlayerState newState)
    {

    }

}
