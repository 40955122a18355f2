/*
 * Drives a character's jump and camera cycling from the J and K keys or from the public press,
 * release and camera methods. A press sets the shared static isJump, and the next Update starts
 * the Jump clip and sets isUp. While both flags hold, the CharacterController is off and the
 * character steps along its local z each frame. A release waits out a Jump clip length before
 * clearing both flags.
 */
using UnityEngine;
using System.Collections;

public class PlayeManager : MonoBehaviour
{
    private Vector3 MoveDir = Vector3.zero;
    public float speed = 6.0f;
    public float gravity = 20.0f;
    public float jumpSpeed = 8.0f;
    public static bool isJump;
    private bool isUp;
    private int CamValue;
	// Use this for initialization
	void Start ()
    {
        isJump = false;
        // From level 3 on, the child mesh named polySurface1 gets the SecondDog material.
        if (GlobalGameHandler.LevelNo>= 3)
        {
            transform.Find("polySurface1").GetComponent<SkinnedMeshRenderer>().material = SecondDog;
        }
	}

    public Material SecondDog;

	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.K))
        {
            Debug.Log("Change Camera");
            ChangeCameraFun();
        }
        if (Input.GetKeyDown(KeyCode.J))
        {
           isJump = true;
            Debug.Log("jump");
        }
        if (Input.GetKeyUp(KeyCode.J))
        {
            StartCoroutine(JumpWait());
            Debug.Log("jumpFalse");
        }
        // This check comes before the one that sets isUp, so movement starts the frame after the
        // jump begins.
        if (isJump && isUp)
        {
            GetComponent<CharacterController>().enabled = false;
            // A zero timeScale holds the character still, and the step is a fixed amount per frame
            // that is not scaled by deltaTime.
            if(Time.timeScale != 0)           
                transform.Translate(0, 0, -1.4f);
            else
                transform.Translate(0,0,0);
        }
        else
        {
            GetComponent<CharacterController>().enabled = true;
        }
        if(isJump && !GlobalGameHandler.LevelPauseFlag && !isUp)
        {
            isUp = true;
            Debug.Log("Jump");
            transform.GetComponent<Animation>().CrossFade("Jump", 0.4f, PlayMode.StopAll);
            transform.GetComponent<Animation>().wrapMode = WrapMode.Once;
        }
        

    }

    IEnumerator JumpWait()
    {
        // The wait is one full Jump clip length counted from the release, not from when the jump
        // began.
        yield return new WaitForSeconds(transform.GetComponent<Animation>()["Jump"].length);
        GetComponent<Animation>().CrossFade("idle");
        isJump = false;
        isUp = false;
        Debug.Log("IsJump false");
    }

    IEnumerator Waiting()
    {
        yield return new WaitForSeconds(0.001f);
        CharacterController controller = GetComponent<CharacterController>();
        if (controller.isGrounded)
        {
            // With the defaults, Vector3.down times speed is (0,-6,0), then y is replaced by
            // jumpSpeed, so the move is (0,8,0) times deltaTime.
            MoveDir = Vector3.down;
            MoveDir *= speed;
            MoveDir.y = jumpSpeed;

            controller.Move(MoveDir * Time.deltaTime);
        }
        
        Debug.Log("Controller Move");
    }

    public void OnJumpPress(bool isJumpArgu)
    {
        isJump = isJumpArgu;
    }
    public void OnJumpRelease()
    {
        StartCoroutine(JumpWait());
    }

    public void ChangeCameraFun()
    {
        CamValue++;
        // CamValue starts at 0, so presses give 1, 2, then wrap to 0.
        if(CamValue >= 3)
        {
            CamValue = 0;
        }

        if (CamValue == 0)
        {
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
        }
        else if (CamValue ==1)
        {
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
        }
        else if(CamValue == 2)
        {
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget2");
        }
    }
}
