/*
 * Moves and tilts the player from a CNJoystick. Drag events shift local position inside the box
 * set by LowerBound and UpperBound and set a tilt from the drag; while no finger is down, Update
 * eases the tilt back toward level. On boss levels, detected in Start through
 * LevelActivationScript, horizontal drag orbits View around its ViewCenter child and vertical
 * movement also moves the camera pivot. Start writes Constant.IS_BOSS_LEVEL, which the drag
 * handler reads.
 */
using UnityEngine;
using AssemblyCSharp;

public class JoystickMovement : MonoBehaviour {
	public CNJoystick _Joystick;
	public Vector2 SpeedVector;
	public float RotationSpeed;
	public Transform LowerBound;
	public Transform UpperBound;
	/// <summary>
	/// Degrees of tilt per unit of drag: x comes from vertical drag and y from horizontal drag.
	/// </summary>
	public Vector2 RotationOffset;
	bool isTouching = false;
	/// <summary>
	/// Yaw held while isTurning is set; it is added to the drag yaw and kept by the reset in
	/// Update.
	/// </summary>
	public float RotationYOffsetForTurning;
	public bool isTurning;
	public GameObject View;
	public GameObject MainCamera;
	public GameObject MainCameraPivot;
	/// <summary>
	/// Assigned only on boss levels, where the drag handler's boss branches use it.
	/// </summary>
	Transform RotationPoint;
	GameObject BossObject;

	Quaternion InitialRotation;
	/// <summary>
	/// Degrees per second at which the tilt eases back.
	/// </summary>
	public float RotationResetSpeed = 20;

	// Use this for initialization
	void Start () 
	{
		InitialRotation = transform.localRotation;
		LevelActivationScript ParallaxContoller = GameObject.FindObjectOfType<LevelActivationScript> ();
		if (ParallaxContoller.IsBossLevel) {
			RotationPoint = View.transform.FindChild("ViewCenter");

			Constant.IS_BOSS_LEVEL = true;
		} else {
			Constant.IS_BOSS_LEVEL = false;
		}
	}
	
	void OnEnable () 
	{
		_Joystick.JoystickMovedEvent += JoystickMovedEventHandler;
		_Joystick.FingerTouchedEvent += TouchStarted;
		_Joystick.FingerLiftedEvent += TouchEnded;
	}
	
	void OnDisable () 
	{
		_Joystick.JoystickMovedEvent -= JoystickMovedEventHandler;
		_Joystick.FingerTouchedEvent -= TouchStarted;
		_Joystick.FingerLiftedEvent -= TouchEnded;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Eases each angle toward 0 without crossing it: values below 180 count as positive tilts
		// and are reduced, and values of 180 or more count as negative tilts and are raised toward
		// 360, where they snap to 0. E.g. x = 350 with speed 20 over a 0.05 s frame becomes 351.
		if(!isTouching)
		{
			// In turning mode only pitch eases back; yaw is forced to RotationYOffsetForTurning
			// and roll is cleared.
			if(true == isTurning)
			{
				Vector3 euler = transform.localRotation.eulerAngles;
				
				euler.z = 0.0f;
				if(euler.x < 180)
				{
					euler.x =  euler.x -( Time.deltaTime*RotationResetSpeed);
					if(euler.x < 0)
					{
						euler.x = 0;
					}
				}
				else
				{
					euler.x =  euler.x + (Time.deltaTime*RotationResetSpeed);
					if(euler.x > 360)
					{
						euler.x = 0;
					}
				}
				euler.y = RotationYOffsetForTurning ;
				
				transform.localRotation = Quaternion.Euler(euler);
			}
			else
			{
				Vector3 euler = transform.localRotation.eulerAngles;
				
				euler.z = 0.0f;
				if(euler.x < 180)
				{
					euler.x =  euler.x -( Time.deltaTime*RotationResetSpeed);
					if(euler.x < 0)
					{
						euler.x = 0;
					}
				}
				else
				{
					euler.x =  euler.x + (Time.deltaTime*RotationResetSpeed);
					if(euler.x > 360)
					{
						euler.x = 0;
					}
				}
				if(euler.y < 180)
				{
					euler.y =  euler.y -( Time.deltaTime*RotationResetSpeed);
					if(euler.y < 0)
					{
						euler.y = 0;
					}
				}
				else
				{
					euler.y =  euler.y + (Time.deltaTime*RotationResetSpeed);
					if(euler.y > 360)
					{
						euler.y = 0;
					}
				}
				transform.localRotation = Quaternion.Euler(euler);
				
			}
		}
	}
	
	/// <summary>
	/// Each axis moves only when the drag points toward a limit the position has not yet reached,
	/// so dragging back inward always works. The check comes before the step, so one step can carry
	/// the player slightly past a bound.
	/// </summary>
	void JoystickMovedEventHandler (Vector3 dragVector)
	{
		Vector3 pos = transform.localPosition;
		float horizontalMovement = 0, verticalMovement = 0, rotateMovement = 0;
		// On sea boss levels only vertical movement is computed; horizontal drag drives the orbit
		// further down.
		if(Constant.IS_BOSS_LEVEL && Constant.IsSeaLevel)
		{
			if(dragVector.y < 0)
			{
				if(pos.y > LowerBound.localPosition.y)
				{
					verticalMovement += SpeedVector.y * Time.deltaTime *(dragVector.y);
				}
			}
			if(dragVector.y > 0)
			{
				if(pos.y < UpperBound.localPosition.y)
				{
					verticalMovement += SpeedVector.y * Time.deltaTime *(dragVector.y);
				}
			}
			
		}
		else
		{
			if(dragVector.x < 0)
			{
				if(pos.x > LowerBound.localPosition.x)
				{
					horizontalMovement += SpeedVector.x * Time.deltaTime*(dragVector.x);
				}
			}
			
			if(dragVector.x > 0)
			{
				if(pos.x < UpperBound.localPosition.x)
				{
					horizontalMovement += SpeedVector.x * Time.deltaTime *(dragVector.x);
				}
			}
			
			if(dragVector.y < 0)
			{
				if(pos.y > LowerBound.localPosition.y)
				{
					verticalMovement += SpeedVector.y * Time.deltaTime *(dragVector.y);
				}
			}
			if(dragVector.y > 0)
			{
				if(pos.y < UpperBound.localPosition.y)
				{
					verticalMovement += SpeedVector.y * Time.deltaTime *(dragVector.y);
				}
			}
		}
		
		// Tilt is set fresh from the current drag rather than added up; e.g. RotationOffset (10,
		// 20) and drag (0.5, -1) give pitch -10 and yaw 10.
		Vector3 euler = Vector3.zero;
		if(isTurning)
		{
			euler.y = RotationOffset.y * dragVector.x + RotationYOffsetForTurning;
		}
		else
		{
			euler.y = RotationOffset.y * dragVector.x;
		}
		
		euler.x = RotationOffset.x * dragVector.y;
		
		transform.localRotation = Quaternion.Euler(euler);
		
		// Boss levels rotate View around the ViewCenter point instead of moving sideways: about
		// world forward at the player's z on land, and about world down at the player's y at sea.
		// Vertical movement goes to both the player and MainCameraPivot, so the camera keeps pace.
		if (Constant.IS_BOSS_LEVEL) {
			if(!Constant.IsSeaLevel)
			{
				rotateMovement = RotationSpeed * Time.deltaTime * ( dragVector.x);
				pos.y = pos.y + verticalMovement;
				MainCameraPivot.transform.localPosition = MainCameraPivot.transform.localPosition.IncrementY(verticalMovement);
				transform.localPosition = pos;
				
				View.transform.RotateAround (RotationPoint.position.SetZ (transform.position.z), Vector3.forward, rotateMovement);
			}
			else
			{
				
				rotateMovement = RotationSpeed * Time.deltaTime * ( dragVector.x);
				pos.y = pos.y + verticalMovement;
				MainCameraPivot.transform.localPosition = MainCameraPivot.transform.localPosition.IncrementY(verticalMovement);
				transform.localPosition = pos;
				
				View.transform.RotateAround (RotationPoint.position.SetY (transform.position.y), Vector3.down, rotateMovement);
				
			}
		}
		else
		{
			// Outside boss levels, both offsets are added straight to local position.
			if(Constant.IsSeaLevel)
			{
				pos.x = pos.x + horizontalMovement;
				pos.y = pos.y + verticalMovement;
				transform.localPosition = pos;
			}
			else
			{
				pos.x = pos.x + horizontalMovement;
				pos.y = pos.y + verticalMovement;
				transform.localPosition = pos;
			}
		}
	}
	
	/// <summary>
	/// Touch state decides whether Update eases the tilt back.
	/// </summary>
	void TouchStarted ()
	{
		isTouching = true;
	}
	
	void TouchEnded ()
	{
		isTouching = false;
	}
}
