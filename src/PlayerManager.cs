/*
 * Runs one player's level: on wake it enables the character chosen by GlobalGameHandler.playerNo,
 * points the joystick, the static Target and the matching health bar at it, and each frame it
 * updates the HUD, watches for level success or death, and sets the follow camera on either Target
 * or BuutonFunctionHandler.CarObject. UI buttons call RobotKick, FlyController and the fly
 * press/release handlers, which start timed coroutines that turn attack colliders on and off and
 * re-enable the buttons. RobotTransformation swaps Target to the Transformer object and, through
 * WaitForControl and then ChangeTarget, hands control to the car or robot setup after about eight
 * seconds. Target and IsJump are static, so other scripts read the same values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
	public GameObject femaleBodyguard01, femaleBodyguard02;
	public GameObject maleBodyguard01, maleBodyguard02;
	public GameObject Transformer;

	public GameObject carSittingButton;
	public GameObject CarControl;
	public GameObject RobotControl;
	/// <summary>
	/// Copied from Target each unpaused frame in Update.
	/// </summary>
	private Vector3 TargetPosition;
	private Quaternion TargetRotation;
	/// <summary>
	/// Starts true in Awake; RobotTransformation flips it on every call, and ChangeTarget reads the
	/// flipped value to pick the car or robot setup.
	/// </summary>
	private bool IsCar;

	public Image healthbar;
	public Image healthbar2;
	public Button Kick;
	public Button jump;
	public Button Punch;
	public GameObject PunchCol, KickCol, secondKick;
	public GameObject PunchCol1, KickCol1, secondKick1;
	public GameObject PunchCol2, KickCol2, secondKick2;
	public GameObject PunchCol3, KickCol3, secondKick3;
	public GameObject hand;
	/// <summary>
	/// While true, Update lifts Target 10 units per second; RobotKick(2) sets it and waitForMoveEnd
	/// clears it.
	/// </summary>
	public static bool IsJump;
	/// <summary>
	/// The object every movement, attack and camera step acts on; it starts as the chosen bodyguard
	/// and becomes Transformer once RobotTransformation runs.
	/// </summary>
	public static GameObject Target;
	Vector3 moveDirection;
	public EasyJoystick easyJoystick;
	public Text coinCountText;

	public Button flyModeExit;
	public Button flyModeEnter;

	/// <summary>
	/// isup and isdown are held by the fly buttons; isOver makes the level-complete and death
	/// checks in Update start their coroutines only once.
	/// </summary>
	bool isup, isdown, isFly, isOver;
	public Button upButton;
	public Button downButton;
	void Awake()
	{
		// Everything starts hidden so that only the character chosen below is active.
		RobotControl.SetActive (false);
		maleBodyguard02.SetActive (false);
		maleBodyguard01.SetActive (false);
		femaleBodyguard01.SetActive (false);
		femaleBodyguard02.SetActive (false);
		Transformer.SetActive (false);
		healthbar.fillAmount = 1;
		healthbar2.fillAmount = 1;
		GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameStart;
		// Players 0 and 3 show the bar group above healthbar2, players 1 and 2 the one above
		// healthbar; the group is the image's grandparent object. Any other playerNo enables no
		// character and leaves Target unchanged.
		if (GlobalGameHandler.playerNo == 0) {
			healthbar2.gameObject.transform.parent.parent.gameObject.SetActive(true);
			healthbar.gameObject.transform.parent.parent.gameObject.SetActive(false);
			maleBodyguard01.SetActive (true);
			easyJoystick.XAxisTransform = maleBodyguard01.transform;
			easyJoystick.YAxisTransform = maleBodyguard01.transform;
			Target = maleBodyguard01;
		} else if (GlobalGameHandler.playerNo == 1) {
			healthbar2.gameObject.transform.parent.parent.gameObject.SetActive(false);
			healthbar.gameObject.transform.parent.parent.gameObject.SetActive(true);
			maleBodyguard02.SetActive (true);
			easyJoystick.XAxisTransform = maleBodyguard02.transform;
			easyJoystick.YAxisTransform = maleBodyguard02.transform;
			Target = maleBodyguard02;
		} else if (GlobalGameHandler.playerNo == 2) {
			healthbar2.gameObject.transform.parent.parent.gameObject.SetActive(false);
			healthbar.gameObject.transform.parent.parent.gameObject.SetActive(true);
			femaleBodyguard01.SetActive (true);
			easyJoystick.XAxisTransform = femaleBodyguard01.transform;
			easyJoystick.YAxisTransform = femaleBodyguard01.transform;
			Target = femaleBodyguard01;
		} else if (GlobalGameHandler.playerNo == 3) {
			healthbar2.gameObject.transform.parent.parent.gameObject.SetActive(true);
			healthbar.gameObject.transform.parent.parent.gameObject.SetActive(false);
			femaleBodyguard02.SetActive (true);
			easyJoystick.XAxisTransform = femaleBodyguard02.transform;
			easyJoystick.YAxisTransform = femaleBodyguard02.transform;
			Target = femaleBodyguard02;
		}
		easyJoystick.enableXaxis = false;
		IsCar = true;
		GlobalGameHandler.PizzaNo = 0;
		GlobalGameHandler.LevelPauseFlag = false;
	}
	void Start ()
	{
		IsJump = false;
		hand.SetActive (true);
		StartCoroutine (HandControl ());
	}
	void Update()
	{
		// PlayerPrefs.GetInt returns 0 when no "Coins" key is stored.
		coinCountText.text = PlayerPrefs.GetInt ("Coins").ToString ();

		if (IsJump)
		{
			// Lifts at 10 units per second, so a 1.5 second jump raises Target about 15 units on
			// top of the 10-unit jump in RobotKick.
			moveDirection = transform.TransformDirection (Vector3.up) * 10.0f;

			Target.transform.position += moveDirection * Time.deltaTime;
		}

		if (GlobalGameHandler.LevelPauseFlag == false && GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameStart) {
			TargetPosition = Target.transform.position;
			TargetRotation = Target.transform.rotation;
			if (Input.GetKeyDown (KeyCode.T)) {
				RobotTransformation ();
			}
			try {
				// damage_player is treated as a percentage: a value of 75 gives a fill of 0.75.
				healthbar.fillAmount = GlobalGameHandler.damage_player * 0.01f;
				healthbar2.fillAmount = GlobalGameHandler.damage_player * 0.01f;
			} catch{
			}
			// Both end checks set isOver before starting their coroutine, so neither can start
			// twice or both in one level.
			if (GlobalGameHandler.LevelTargetCount == 0 && isOver == false) {
				isOver = true;
				StartCoroutine (waitforLevel ());
			}
			if (GlobalGameHandler.damage_player <= 0 && isOver == false) {
				// Without a car, the "Main Player" object plays its death animation; with one, the
				// car's first child is shown instead.
				if (BuutonFunctionHandler.CarObject == null) {
					GameObject.Find ("Main Player").GetComponent<Animator> ().Play ("DeathBack");
					Debug.Log ("isOver = " + isOver);
				} else {
					BuutonFunctionHandler.CarObject.transform.GetChild (0).gameObject.SetActive (true);
				}
				isOver = true;
				StartCoroutine (CheckLevel ());
			}
			// On foot the camera follows Target closely; once a car is chosen it follows the car
			// from farther back and follows its velocity.
			if (RCCCarChange.selectScreen == false) {
				GetComponent<EVP.VehicleCameraController> ().target = Target.transform;
				GetComponent<EVP.VehicleCameraController> ().targetFixedPosition = Target.transform;
				GetComponent<RCCCarCamera> ().enabled = false;
				GetComponent<RCCCarChange> ().enabled = true;
				GetComponent<RCCCamManager> ().enabled = false;
				GetComponent<EVP.VehicleCameraController> ().enabled = true;
				GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.distance = 7.55f;
				GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.height = 6.31f;
				GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.viewHeightRatio = 0.68f;
				GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = false;
			} else {

				// If CarObject is null, reading its transform throws, and the catch leaves the
				// camera settings as they were.
				try {

					GetComponent<EVP.VehicleCameraController> ().target = BuutonFunctionHandler.CarObject.transform;
					GetComponent<EVP.VehicleCameraController> ().targetFixedPosition = BuutonFunctionHandler.CarObject.transform;
					GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.distance = 15.25f;
					GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.height = 5.03f;
					GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.viewHeightRatio = 0.5f;
					GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = true;
				} catch {
				}
				// Once a level flag is set, this return also skips the fly up/down movement at the
				// end of Update.
				if (GlobalGameHandler.LevelSuccessFlag || GlobalGameHandler.LevelOverFlag || GlobalGameHandler.LevelTimesUpFlag) {
				return;
				}
				GetComponent<RCCCarChange> ().CarContorlEnabled ();
				carSittingButton.SetActive (false);
			}
		}

		// Up moves 10 and down 5 units per second along Target's own up axis.
		if (isup) {
			Debug.Log ("up");
			Target.transform.position += Target.transform.TransformDirection (Vector3.up*10 * Time.deltaTime);
		}
		if (isdown) {
			Debug.Log ("down");
			Target.transform.position += Target.transform.TransformDirection (Vector3.down*5 * Time.deltaTime);
		}
	}
	public void RobotTransformation()
	{
		// The camera is enabled only when starting from car mode, since SetPostionCar turned it
		// off.
		if (IsCar) {
			GetComponent<EVP.VehicleCameraController> ().enabled = true;
		}
		Transformer.transform.position = Target.transform.position;
		Transformer.transform.rotation = Target.transform.rotation;
		// Keeps the current yaw and roll but forces a 90 degree pitch on the Transformer.
		Transformer.transform.rotation = Quaternion.Euler(new Vector3 (90, Transformer.transform.eulerAngles.y, Transformer.transform.eulerAngles.z));
		Transformer.SetActive (true);
		RobotControl.SetActive (false);
		CarControl.SetActive (false);
		// Gets IsCar before the toggle below, so the animation matches the old form while
		// ChangeTarget later uses the new one.
		StartCoroutine (WaitForControl (IsCar));
		IsCar = !IsCar;

		Target = Transformer;
		GetComponent<EVP.VehicleCameraController> ().target = Transformer.transform.GetChild (0);
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.rotationDamping = 3;
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.distance = 5.41f;
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.height = 1.05f;
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = false;
		GetComponent<EVP.VehicleCameraController> ().targetFixedPosition = Transformer.transform;
	}
	/// <summary>
	/// Index 0 is kick, 1 punch, 2 jump attack and 3 special attack; each path plays an animation
	/// and schedules waitForMoveEnd, which undoes the collider and button changes made here.
	/// </summary>
	public void RobotKick(int i)
	{
		Debug.Log ("Target =" + Target);
		if (i == 0)
		{
			Debug.Log ("I m here in i = 0 :)");
			// Kick colliders turn on 0.26 s into the move and everything resets at 0.8 s; the
			// punch below uses 0.26 s and 0.5 s.
			StartCoroutine (waitForKick (0.26f));
			Target.GetComponent<Animator> ().Play ("Kick");
			StartCoroutine (waitForMoveEnd (0.8f));
		}
		else if (i == 1)
		{
			Debug.Log ("I m here in i = 1 :)");
			GlobalGameHandler.isAttackedDoneOnce = false;
			StartCoroutine (waitForPunch (0.26f));
			Target.GetComponent<Animator> ().Play ("Punch");
			StartCoroutine (waitForMoveEnd (0.5f));
		}
		else if (i == 2)
		{
			Debug.Log ("I m here in i = 2 :)");
			// The CharacterController is turned off so the direct position jump and the IsJump
			// lift are not blocked; waitForMoveEnd turns it back on.
			Target.GetComponent<CharacterController> ().enabled = false;
			Target.transform.position += new Vector3 (0, 10, 0.05f);
			// All eight kick colliders are live for the whole jump attack, from now until the
			// reset 1.5 s later.
			KickCol.GetComponent<BoxCollider> ().enabled = true;
			secondKick.GetComponent<BoxCollider> ().enabled = true;
			KickCol1.GetComponent<BoxCollider> ().enabled = true;
			secondKick1.GetComponent<BoxCollider> ().enabled = true;
			KickCol2.GetComponent<BoxCollider> ().enabled = true;
			secondKick2.GetComponent<BoxCollider> ().enabled = true;
			KickCol3.GetComponent<BoxCollider> ().enabled = true;
			secondKick3.GetComponent<BoxCollider> ().enabled = true;
			IsJump = true;
			Target.GetComponent<Animator> ().Play ("Attack");
			StartCoroutine (waitForMoveEnd (1.5f));
		}
		else if (i == 3)
		{	
			Debug.Log ("I m here in i = 3 :)");
			// Only player 1 enables punch colliders for the special attack, 0.8 s in; other
			// players rely on FireSpecialAttack alone.
			if (GlobalGameHandler.playerNo == 1) {
				Debug.Log ("I m in if :)");
				GlobalGameHandler.isAttackedDoneOnce = false;
				GlobalGameHandler.isSpecialAttackNinja = true;
				StartCoroutine (waitForPunch (0.8f));
			}
			Target.GetComponent<RobotController> ().FireSpecialAttack ();
			StartCoroutine (waitForMoveEnd (1.2f));
		}
		// The buttons stay disabled until the scheduled waitForMoveEnd runs, which blocks a second
		// attack mid-move.
		Kick.interactable = false;
		Punch.interactable = false;
		jump.interactable = false;

	}
	IEnumerator waitForKick(float delay)
	{
		yield return new WaitForSeconds (delay);
		KickCol.GetComponent<BoxCollider> ().enabled = true;
		KickCol1.GetComponent<BoxCollider> ().enabled = true;
		KickCol2.GetComponent<BoxCollider> ().enabled = true;
		KickCol3.GetComponent<BoxCollider> ().enabled = true;
	}
	IEnumerator waitForPunch(float delay)
	{
		yield return new WaitForSeconds (delay);
		PunchCol.GetComponent<BoxCollider> ().enabled = true;
		PunchCol1.GetComponent<BoxCollider> ().enabled = true;
		PunchCol2.GetComponent<BoxCollider> ().enabled = true;
		PunchCol3.GetComponent<BoxCollider> ().enabled = true;
	}
	/// <summary>
	/// Clears all twelve hit colliders whichever attack started, so overlapping moves always end
	/// with every hitbox off.
	/// </summary>
	IEnumerator waitForMoveEnd(float delay)
	{
		yield return new WaitForSeconds (delay);
		IsJump = false;
		Kick.interactable = true;
		Punch.interactable = true;
		jump.interactable = true;
		Target.GetComponent<CharacterController> ().enabled = true;

		PunchCol.GetComponent<BoxCollider> ().enabled = false;
		PunchCol1.GetComponent<BoxCollider> ().enabled = false;
		PunchCol2.GetComponent<BoxCollider> ().enabled = false;
		PunchCol3.GetComponent<BoxCollider> ().enabled = false;
		KickCol.GetComponent<BoxCollider> ().enabled = false;
		KickCol1.GetComponent<BoxCollider> ().enabled = false;
		KickCol2.GetComponent<BoxCollider> ().enabled = false;
		KickCol3.GetComponent<BoxCollider> ().enabled = false;
		secondKick.GetComponent<BoxCollider> ().enabled = false;
		secondKick1.GetComponent<BoxCollider> ().enabled = false;
		secondKick2.GetComponent<BoxCollider> ().enabled = false;
		secondKick3.GetComponent<BoxCollider> ().enabled = false;
	}
	/// <summary>
	/// Called by ChangeTarget when the new form is the car: car controls on, radar tracks Target,
	/// follow camera off, Transformer hidden.
	/// </summary>
	public	void SetPostionCar()
	{
		CarControl.SetActive (true);
		GetComponent<RadarSystem> ().Player = Target;
		GetComponent<EVP.VehicleCameraController> ().enabled = false;
		Transformer.SetActive (false);
	}
	/// <summary>
	/// Robot form: turns the follow camera on with a close, low setup around Target and turns on
	/// the robot controls.
	/// </summary>
	public	void SetPostionRobot()
	{
		GetComponent<EVP.VehicleCameraController> ().enabled = true;
		GetComponent<EVP.VehicleCameraController> ().target = Target.transform;
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.rotationDamping = 1;
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.distance = 2.95f;
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.height = 2.11f;
		GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = false;
		GetComponent<EVP.VehicleCameraController> ().targetFixedPosition = Target.transform;
		RobotControl.SetActive (true);
		GetComponent<RadarSystem> ().Player = Target;
		Transformer.SetActive (false);
	}
	/// <summary>
	/// Waits 2 s, plays the car-to-robot animation when IsCars is true or "Transformation1"
	/// otherwise, then starts ChangeTarget.
	/// </summary>
	IEnumerator WaitForControl(bool IsCars)
	{
		yield return new WaitForSeconds(2.0f);
		if (IsCars) {
			Transformer.GetComponent<Animator> ().enabled = true;
			Transformer.GetComponent<Animator> ().Play ("Transformation");
		}
		else {
			Transformer.GetComponent<Animator> ().enabled = true;
			Transformer.GetComponent<Animator> ().Play ("Transformation1");
		}
		StartCoroutine (ChangeTarget ());
	}
	IEnumerator ChangeTarget()
	{
		// The animator is stopped after 4 s of animation, then 2 s later the car or robot setup
		// runs: 8 s from the transformation call in total.
		yield return new WaitForSeconds(4.0f);
		Transformer.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds(2.0f);
		if (IsCar)
		{
			SetPostionCar ();
		}
		else
		{
			SetPostionRobot ();
		}
	}

	IEnumerator CheckLevel ()
	{
		// Death leaves 3 s for the animation or car effect before LevelOverFlag is raised.
		yield return new WaitForSeconds (3f);
		GlobalGameHandler.LevelOverFlag = true;
	}
	public void FlyControlUpPress(){
		isup = true;
	}
	public void FlyControlUpRelease(){
		isup = false;
	}
	public void FlyControlDownPress(){
		isdown = true;
	}
	public void FlyControlDownRelease(){
		isdown = false;
	}
	/// <summary>
	/// Status 1 lands and 0 takes off; any other value changes nothing. Each branch sets the
	/// joystick gravity and speed values and GlobalGameHandler.isPlayerFlying to match.
	/// </summary>
	public void FlyController(int status){
		if (status == 1) {
			Target.GetComponent<Animator> ().Play ("Land");
			isFly = false;
			easyJoystick.xAxisGravity = 100;
			easyJoystick.yAxisGravity = 100;
			easyJoystick.speed.x = 80;
			easyJoystick.speed.y = 15;
			GlobalGameHandler.isPlayerFlying = false;
			StartCoroutine (waitForFly (false));
		} else if (status == 0) {
			Debug.Log ("Flying");
			isFly = true;
			Target.GetComponent<Animator> ().Play ("Fly");
			easyJoystick.xAxisGravity = 0;
			easyJoystick.yAxisGravity = 0;
			easyJoystick.speed.x = 60;
			easyJoystick.speed.y = 50;
			GlobalGameHandler.isPlayerFlying = true;
			StartCoroutine (waitForFly (true));
		}
	}
	IEnumerator waitForFly(bool isfly){
		// Branches on the isFly field just set by FlyController: flying hides the attack buttons
		// and shows the exit and up/down buttons, landing does the reverse. isFly is cleared after
		// 3 s or 2 s.
		if (isFly) {
			Kick.gameObject.SetActive (false);
			Punch.gameObject.SetActive (false);
			jump.gameObject.SetActive (false);
			flyModeExit.gameObject.SetActive (true);
			flyModeEnter.gameObject.SetActive (false);
			upButton.gameObject.SetActive (true);
			downButton.gameObject.SetActive (true);			
			yield return new WaitForSeconds (3f);
			isFly = false;
		} else {
			Kick.gameObject.SetActive (true);
			Punch.gameObject.SetActive (true);
			jump.gameObject.SetActive (true);
			flyModeExit.gameObject.SetActive (false);
			flyModeEnter.gameObject.SetActive (true);
			upButton.gameObject.SetActive (false);
			downButton.gameObject.SetActive (false);
			yield return new WaitForSeconds (2f);
			isFly = false;
		}
	}
	IEnumerator waitforLevel()
	{
		yield return new WaitForSeconds (3);
		// The count is checked again after 3 s, and the flag is only set if it is still unset.
		if (GlobalGameHandler.LevelTargetCount <= 0 && GlobalGameHandler.LevelSuccessFlag == false) {
			GlobalGameHandler.LevelSuccessFlag = true;
		}
	}
	IEnumerator HandControl()
	{
		// The hand object shown in Start is hidden 10 s later.
		yield return new WaitForSeconds (10);
		hand.SetActive (false);
	}
}
