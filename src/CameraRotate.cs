/*
 * Orbits the camera around the object tagged "Player" in response to mouse or touch drags. Start
 * fades the view in, and two seconds later SetPlayer finds the target and turns orbiting on. Each
 * Update turns the drag since the last frame into two offsets. The horizontal offset spins
 * _tempTransform around the target's vertical axis, and the vertical offset tilts this camera
 * within a pitch band. Both offsets are then halved, so motion decays.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour
{
	
	public float smooth = 0.03f;
	private Transform target;
	private float yVelocity = 0.0F;
	
	private float time1,time2;
	private float yVelocity1,yVelocity2,xVelocity;
	
	private bool isTap;
	public float speed ,yOffset;
	
	public float startCameraDis;
	public bool _rotateAround;
	public bool isSingleTouchEnabled;
	private float xDiff, yDiff ,xOffset;
	
	private float	touchRightLimit;
	private float   touchLeftLimit;
	
	public float distance = 5f;

	Vector3 initialPos = Vector3.zero;
	float response = 2.0F;
	
	private float tempXDiff;
	private float yOffset1;
	
	public Transform _tempTransform;
	public static CameraRotate mee;
	
	// Use this for initialization
	
	void Start()
	{
		Invoke ("SetPlayer", 2f);
		mee = this;
		touchLeftLimit =0f; 
		touchRightLimit = Screen.width;
		
		_rotateAround = false;
		
		iTween.CameraFadeAdd();     
		iTween.CameraFadeFrom(.5f, 1.0f);
	}
	
	void SetPlayer()
	{
		target = GameObject.FindWithTag("Player").transform;
		_rotateAround = true;
	}
	
	
	public void SetCameraDistance()
	{
		float angleX = 0f; 
		Vector3 p = target.position;
		// With angleX at zero, the camera sits 10 units above the target and startCameraDis behind
		// it along world -Z.
		p += Quaternion.Euler(0,angleX,0)*new Vector3(0,10,-startCameraDis); 
		
		transform.position = p;
		transform.LookAt(target);
	}
	
	void MoveTheCamera()
	{
		xOffset -=  180f;
	}
	
	void Update()
	{
		Vector3 pos = transform.localEulerAngles;
		// Pitch is read as 0 to 360, so a wrapped value like 350 is also clamped to 50.
		pos.x = Mathf.Clamp(pos.x, 0, 50);
		transform.localEulerAngles = pos;
		
		if(_rotateAround)
		{
			_tempTransform.transform.RotateAround(target.transform.position, Vector3.up, (xOffset * 20) * Time.deltaTime);
		
			
			// A negative yOffset1 raises pitch only while it is below 25, and a positive one
			// lowers it only above 15.
			if(yOffset1 < 0)
			{
				if(transform.localEulerAngles.x < 25)
				{
					transform.RotateAround(target.transform.position, transform.right, (-yOffset1 * 20) * Time.deltaTime);
				}
			}
			else  if(yOffset1 > 0)
			{
				if(transform.localEulerAngles.x > 15)
				{
					transform.RotateAround(target.transform.position, transform.right, (-yOffset1 * 20) * Time.deltaTime);
				}
			}

			if ( Input.GetMouseButton(0) )
			{
				if(Input.mousePosition.x > touchLeftLimit)
				{
					if(Input.mousePosition.x < touchRightLimit)
					{
						// Resetting initialPos on press makes the first difference zero instead of
						// a jump.
						if ( Input.GetMouseButtonDown (0)  )
						{  
							initialPos = Input.mousePosition;
							isSingleTouchEnabled = true;
						}
						
						if (Input.GetMouseButtonUp(0) && isSingleTouchEnabled)
						{
							isSingleTouchEnabled = false;
						}
					}
					else
					{
						isSingleTouchEnabled = false;
					}
				}
				else
				{
					isSingleTouchEnabled = false;
				}
			}
			else
			{
				isSingleTouchEnabled = false;
			}
		}
		
		if( isSingleTouchEnabled)
		{
			xDiff = Input.mousePosition.x - initialPos.x ;
			if(xDiff != 0f)
			{
				tempXDiff = xDiff;
			}
			yDiff = Input.mousePosition.y - initialPos.y ;
			initialPos = Input.mousePosition;
			
			if(Mathf.Abs(xDiff) > 0.01f)
			{
				// A 10-pixel drag gives xOffset 20, an orbit of 400 degrees per second.
				xOffset = xDiff * response;
			}
			
			if(Mathf.Abs(yDiff) > 0.01f)
			{
				yOffset1 = yDiff * response;
			}
			
			yOffset1 = Mathf.Clamp(yOffset1, -10f, 10f);
		}
		
		// Halving each frame (20, 10, 5) stops rotation a few frames after dragging ends.
		xOffset *= 0.5f;
		yOffset1 *= 0.5f;
		
		transform.LookAt(target);  
	}
	void LateUpdate()
	{  
	}
}
