/*
 * Moves the camera rig sideways: Update sets walking to -1, 0 or 1 from input, and FixedUpdate
 * steps it by camspeed*walking. Past x/7 = 75 it watches x/7 mod 75 crossing 25 and calls Gameplay
 * Switchup or Switchdown. Rewind slides it left to x -21, then resets the player, HP bar and
 * highestpoint and calls Resettoclaw.
 */
using UnityEngine;

public class Cameramove : MonoBehaviour {

	int walking;

	public GameObject player;
	public GameObject manager;
	public GameObject hpbar;

	public bool swag;

	public bool yolo;

	public bool rewind;

	float previousx;

	/// <summary>
	/// Largest multiple of 15 of x/7 reached; Switchup is told change only when this rises.
	/// </summary>
	public float highestpoint;

	private float currentmax = 1;

	public float camspeed = 0.1f;

	// Use this for initialization
	void Start () {

		yolo = false;

		highestpoint = 0;
		rewind = false;
	
	}
	
	void FixedUpdate () {

		if (rewind)
		{
			// Moves 3 units per step, then clamps exactly to -21.
			transform.position -= new Vector3(3, 0, 0);

			if (transform.position.x < -21)
			{
				transform.position = new Vector3(-21, transform.position.y, transform.position.z);
				player.GetComponent<Bob>().attacking = false;
				player.GetComponent<Bob>().rewinding = false;
				rewind = false;
				yolo = false;
				walking = 0;

				hpbar.GetComponent<HPbar>().Resethealth();

				player.transform.localPosition = new Vector3 (-1.578444f,-1.188284f,9.203812f);
				player.transform.localRotation = Quaternion.identity;
					
				player.transform.parent.GetComponent<Cameramove>().highestpoint = 0;

				player.GetComponent<Bob>().Resettoclaw();
			}

		}
		else
		{

			if (walking != 0)
			{
		transform.position += new Vector3(camspeed*walking,0,0);
			}

		}
	
	}
	void Update () {

		// Tile checks begin only beyond x = 525.
		if (transform.position.x / 7 > 75)
		{
		float oldmod = previousx / 7 % 75;
		float mod = transform.position.x / 7 % 75;

		// Forward crossing: x/7 going from 100 (mod 25) to 100.5 (mod 25.5) calls Switchup.
		if ((oldmod <= 25) && (mod > 25) && (mod < 40))
		{

			bool firsthalf = true;
			bool change = false;

			// firsthalf, which moves tiles 0 to 74, is false in the first half of each 150 cycle.
			// For example, x/7 = 176 gives 26 both ways, while 101 gives 101 and 26.
			if (((transform.position.x / 7) % 150) == ((transform.position.x/7) % 75))
			{
				firsthalf = false;
			}

			// x/7 = 176 floors to 11 × 15 = 165.
			float point = Mathf.Floor((transform.position.x / 7) / 15)*15;

			if (point > highestpoint)
			{
			highestpoint = point;

			change = true;
			}

			manager.GetComponent<Gameplay>().Switchup(firsthalf,change);
		}
		else if ((oldmod > 25) && (mod <= 25) && (mod > 15))


		{
			
			bool firsthalf = true;
			if (((transform.position.x / 7) % 150) == ((transform.position.x/7) % 75))
			{

				print (transform.position.x + ", oldpos = " + previousx);
				print (oldmod + ", new modulo" + mod);


				firsthalf = false;
			}
			manager.GetComponent<Gameplay>().Switchdown(firsthalf);
		}


		// previousx updates only past x/7 = 75, so the first check compares against its earlier
		// value.
		previousx = transform.position.x;
		}

		if (!rewind)
		{
			if (!yolo)
			{
		if (Input.GetAxis("Horizontal") >= 0.1f)
		{
			walking = 1;
		}
		else if (Input.GetAxis("Horizontal") <= -0.1f && transform.position.x > -20.5)
		{
			walking = -1;
		}
		else
		{
			walking = 0;
				}
			}
		}

		// Shift gives 5, swag 0.15, otherwise 0.1.
		if (Input.GetKey(KeyCode.LeftShift))
		{
			camspeed = 5;
		}
		else if(!swag)
		{
		camspeed = 0.1f;
		}
		else
		{
			camspeed = 0.15f;
		}


	}
}
