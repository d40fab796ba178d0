/*
 * Drives the player's hand object: FixedUpdate animates it with a rewind wobble, a weapon switch,
 * or the walk bob with attack swings and block lunges, checked in that order. Update reads keys 1
 * to 6, the Fire1 axis and the Horizontal axis to start switches, attacks and blocks and to turn
 * the hand. A switch sets switchtarget, ypos and switching together; FixedUpdate then sinks the
 * object below y -10, swaps both bear textures and currentweapon, and eases it back to ypos.
 * Health changes go through the manager's Gameplay hp and the HPbar component.
 */
using UnityEngine;
using System.Collections;

public class Bob : MonoBehaviour {

	//For arm tracking
	public float walkbob;
	private float basey;
	private float walkheight;
	private float walkspeed;
	private bool walking = true;

	//For attacks
	public bool attacking;
	public bool meleeattack;
	/// <summary>
	/// Multiplies attack speed; Swag sets it to 1.2, which shortens each swing and its time limit.
	/// </summary>
	private float speedmod = 1;
	private float attackbob;
	private float attackheight;
	private float attackspeed;
	/// <summary>
	/// Seconds an attack or block lasts, set to one period 2π/speed; claw at speed 15 gives about
	/// 0.419 s, or 2π/18 ≈ 0.349 s with speedmod 1.2.
	/// </summary>
	private float attacklimiter;

	//For block
	public bool blocking;
	private float blockheight = 3;
	private float blockspeed = 15;
	private bool allowedtoblock = true;

	//Weapon Config
	//1 - claw
	//2 - bat
	//3 - saw
	//4 - gun
	//5 - SHOTGUN!
	//6 - rocket
	public int currentweapon = 1;
	public float range;
	public int power;
	public float recharge;

	//Textures
	public Texture plain;
	public Texture plainflip;
	public Texture shotgun;
	public Texture shotgunflip;
	public Texture bat;
	public Texture batflip;
	public Texture rpg;
	public Texture rpgflip;
	public Texture saw;
	public Texture sawflip;
	public Texture gun;
	public Texture gunflip;

	//Egyptian stuff
	public bool rewinding;
	public GameObject YOLO;

	//Ease of use textures
	Texture[] normal;
	Texture[] flip;
	
	/// <summary>
	/// 1 while facing right (y rotation near 0), -1 while facing left (near 180).
	/// </summary>
	private int dir;
	private bool swagon;

	//Inter-object stuff
	public GameObject hpworker;
	public GameObject manager;

	public GameObject bearnormal;
	public GameObject bearflipped;

	/// <summary>
	/// Height the hand returns to after a switch; pastbottom is false while sinking and true while
	/// rising.
	/// </summary>
	float ypos;

	bool switching;
	bool pastbottom;
	int switchtarget;

	//mah cheaty
	public bool clawreset;

	bool invincible;


	//OH MY GOD THERE'S CHETO DOG UP THERE
	public void Swag()
	{
		// Guarded so repeated calls leave state alone; the camera's swag flag raises its speed to
		// 0.15.
		if (!swagon)
		{
			swagon = true;
			speedmod = 1.2f;
			manager.GetComponent<Gameplay>().camera.GetComponent<Cameramove>().swag = true;
		}
	}

	public void Swagoff()
	{
		if (swagon)
		{
			swagon = false;
			speedmod = 1;
			manager.GetComponent<Gameplay>().camera.GetComponent<Cameramove>().swag = false;
		}
	}


	//Health gaming
	public void hpdown(int cause)
	{
		// hp is lowered before the check, so going from 0 to -1 skips the HP bar and calls Drop
		// with cause instead.
		if (!invincible)
		{
				manager.GetComponent<AudioSource>().Play();
				manager.GetComponent<Gameplay>().hp--;
			if (manager.GetComponent<Gameplay>().hp >= 0)
			{
				hpworker.GetComponent<HPbar>().HPdown(manager.GetComponent<Gameplay>().hp);
			}
				else
				{
				YOLO.GetComponent<yolo>().Drop(cause);
				}
		}
	}

	public void hpup()
	{
		// Only raises hp from 6 or lower, so hpup never lifts it above 7.
		if (manager.GetComponent<Gameplay>().hp <= 6)
		{
			manager.GetComponent<Gameplay>().hp++;
			hpworker.GetComponent<HPbar>().HPup(manager.GetComponent<Gameplay>().hp);

		}
	}




	// Use this for initialization
	void Start () {

		rewinding = false;

		range = 2;
		power = 1;
		recharge = 0.2f;

		// Array order follows the weapon numbering, so index = weapon number − 1.
		normal = new Texture[6] {plain, bat, saw, gun, shotgun, rpg};
		flip = new Texture[6] {plainflip, batflip, sawflip, gunflip, shotgunflip, rpgflip};

		dir = 1;

		meleeattack = false;
		walkbob = 0;
		basey = transform.position.y;
		walkheight = 0.15f;
		walkspeed = 9;

		attackheight = 3;
		attackspeed = 15f;

	}
	
	void FixedUpdate () {

		if (rewinding)
		{
			// Rotate adds sway each step, so the wobble accumulates rather than being set as an
			// angle.
			walkbob += Time.deltaTime;
			float walkmod = walkheight*Mathf.Sin(walkbob * walkspeed);
			float sway = Mathf.Cos((walkbob * walkspeed)/2);

			transform.position += new Vector3(0,walkmod,0);
			transform.Rotate(0,0,sway);
		}

		else if (switching)
		{
			if (!pastbottom)
			{
				// Sinks one unit per physics step; the textures change only once the hand is below
				// y -10.
				transform.position -= new Vector3(0,1,0);
				if (transform.position.y < -10){

					pastbottom = true;

					bearnormal.renderer.material.mainTexture = normal[switchtarget-1];
					bearflipped.renderer.material.mainTexture = flip[switchtarget-1];


					//Fix the hand
					transform.localRotation = Quaternion.identity;

					currentweapon = switchtarget;


				}}
				else
				
				{

					// Closes 15% of the remaining gap each step: a gap of 10 moves 1.5, leaving
					// 8.5, and it snaps to ypos once within 0.15.
					transform.position += new Vector3(0,(ypos-transform.position.y)*.15f,0);

					if (Mathf.Abs(transform.position.y - ypos) < .15f)
					{

					transform.position = new Vector3(transform.position.x,ypos,transform.position.z);
					switching = false;

					// Set by Resettoclaw, so the game reset runs only after the hand is back in
					// place.
					if (clawreset)
					{
						manager.GetComponent<Gameplay>().Reset();
					}

					}
					
				}


		} else {

		if	(walking)
		{
			walkbob += Time.deltaTime;
			float walkmod = walkheight*Mathf.Sin(walkbob * walkspeed);
			// Sway swings 13 degrees each way at half the bob frequency.
			float sway = 13*Mathf.Cos((walkbob * walkspeed)/2);

			transform.position += new Vector3(0,walkmod,0);

			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, sway);
		}

			if (attacking)
		{
			attackbob += Time.deltaTime;

			if (currentweapon == 1 || currentweapon == 2)
			{
			// sin² with rate attackspeed/2*speedmod has period 2π/(attackspeed*speedmod), matching
			// attacklimiter, so one swing goes down and back; claw height 3 peaks at -24 degrees.
			float swing = -8*attackheight*Mathf.Pow(Mathf.Sin(attackbob * (attackspeed/2*speedmod)),2);
			float sway = 13*Mathf.Cos((walkbob * walkspeed)/2);

			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, sway + swing);
			}
			else if (currentweapon == 3)
			{
				// The saw oscillates ±27.5 degrees (5.5 × 5) over one full cosine cycle; weapons 4
				// to 6 get no rotation here and only the timer below ends them.
				float swing = 5.5f*attackheight*Mathf.Cos(attackbob * (attackspeed*speedmod));
				float sway = 13*Mathf.Cos((walkbob * walkspeed)/2);

			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, sway + swing);
			}

			if (attackbob > attacklimiter)
			{
				attacking = false;
			}


		}

		if (blocking)
		{
			attackbob += Time.deltaTime;

			// Block uses amplitude 3 and speed 15, lasting 2π/15 ≈ 0.419 s.
			float attackmod = 1*blockheight*Mathf.Sin(attackbob * blockspeed);

			transform.position += new Vector3(0,attackmod/8,0);
			transform.Rotate(0,0,attackmod);

			int mod = 0;

			// Facing right (y below 90) pushes the parent 0.15 left per step, facing left pushes
			// it right, so the block moves backward.
			if (transform.localRotation.eulerAngles.y < 90)
			{
				mod = 1;
			}
			else
			{
				mod = -1;
			}

			transform.parent.position -= new Vector3(mod*.15f,0,0);


			if (attackbob > attacklimiter)
			{
				blocking = false;
				// Blocking is disabled for one second after each block through blocktimeout.
				allowedtoblock = false;
				StartCoroutine(blocktimeout(1f));
			}


		}
		}	}

		IEnumerator blocktimeout(float timeout)
		{
			yield return new WaitForSeconds(timeout);
			allowedtoblock = true;
		}


	/// <summary>
	/// Opens the 0.2 s meleeattack window that Healthitem checks for hits.
	/// </summary>
	IEnumerator meleetime(float timetaken)
		{

		meleeattack = true;

		yield return new WaitForSeconds(timetaken);

		meleeattack = false;
		}
	
	/// <summary>
	/// Same setup as key 1, but without the ownership or current-weapon checks, and it flags
	/// clawreset.
	/// </summary>
	public void Resettoclaw()
	{
		print ("Claw");
		switchtarget = 1;
		
		ypos = transform.position.y;
		pastbottom = false;
		switching = true;

		range = 2;
		power = 1;
		recharge = 0.2f;
		
		attackheight = 3;
		attackspeed = 15f;

		clawreset = true;
	}


		/// <summary>
		/// weapontype is a 0-based index into weapons, so 1 unlocks the bat (weapon 2) and 2 the
		/// saw (weapon 3); only the first unlock switches, and other types just mark the weapon
		/// owned.
		/// </summary>
		public void enableweapon(int weapontype)
	{
		if (weapontype < manager.GetComponent<Gameplay>().weapons.Length)
		{
			if (!manager.GetComponent<Gameplay>().weapons[weapontype]){
			manager.GetComponent<Gameplay>().weapons[weapontype] = true;

			walking = false;
			attacking = false;

			if (weapontype == 1)
			{
				print ("Bat");
				switchtarget = 2;
				
				ypos = transform.position.y;
				pastbottom = false;
				switching = true;

				range = 4;
				power = 2;
				recharge = 0.4f;
				
				attackheight = 3.5f;
				attackspeed = 10f;
			}
			if (weapontype == 2)
			{
				switchtarget = 3;
				
				ypos = transform.position.y;
				pastbottom = false;
				switching = true;

				range = 3;
				power = 3;
				recharge = 0.6f;
				
				attackheight = 5f;
				attackspeed = 5f;

			}	
		}
		}
	}


	/// <summary>
	/// All input handling is skipped while the camera's yolo flag is set.
	/// </summary>
	void Update () {

		//Weapon setups

		if (!manager.GetComponent<Gameplay>().camera.GetComponent<Cameramove>().yolo)
		{

		if ((!switching && !attacking))
		{
			if (Input.GetKeyUp ("1")) {
				// Key n needs weapons[n-1] owned and a different current weapon.
				if (currentweapon != 1 && manager.GetComponent<Gameplay>().weapons[0])
				{
					print ("Claw");
					switchtarget = 1;
					
					ypos = transform.position.y;
					pastbottom = false;
					switching = true;

					range = 2;
					power = 1;
					recharge = 0.2f;
					
					attackheight = 3;
					attackspeed = 15f;
				}
			} else if (Input.GetKeyUp ("2")) {
				if (currentweapon != 2 && manager.GetComponent<Gameplay>().weapons[1])
				{
					print ("Bat");
					switchtarget = 2;
					
					ypos = transform.position.y;
					pastbottom = false;
					switching = true;

					range = 4;
					power = 2;
					recharge = 0.4f;
					
					attackheight = 3.5f;
					attackspeed = 10f;
				}
			} else if (Input.GetKeyUp ("3")) {
				if (currentweapon != 3 && manager.GetComponent<Gameplay>().weapons[2])
				{
					switchtarget = 3;
					
					ypos = transform.position.y;
					pastbottom = false;
					switching = true;

					range = 3;
					power = 3;
					recharge = 0.6f;
					
					attackheight = 5f;
					attackspeed = 5f;
				}
			} else if (Input.GetKeyUp ("4")) {
				if (currentweapon != 4 && manager.GetComponent<Gameplay>().weapons[3])
				{
					// Weapons 4 and 6 keep the range, power and swing values of the previous
					// weapon.
					switchtarget = 4;
					
					ypos = transform.position.y;
					pastbottom = false;
					switching = true;
				}
			} else if (Input.GetKeyUp ("5")) {
				if (currentweapon != 5 && manager.GetComponent<Gameplay>().weapons[4])
				{
					switchtarget = 5;
					
					ypos = transform.position.y;
					pastbottom = false;
					switching = true;

					range = 8;
					power = 3;
					recharge = 0.6f;
					
					attackheight = 5f;
					attackspeed = 5f;
				}
			} else if (Input.GetKeyUp ("6")) {
				if (currentweapon != 6 && manager.GetComponent<Gameplay>().weapons[5])
				{
					switchtarget = 6;
					
					ypos = transform.position.y;
					pastbottom = false;
					switching = true;
				}
			}
		}

		//Attacking
		if (Input.GetAxis("Fire1") > 0.1f && !attacking && !blocking && !switching)
		{
			print ("Fired");
			attackbob = 0;

			attacklimiter = (6.283185f)/(attackspeed*speedmod);
			walking = false;
			attacking = true;
			StartCoroutine(meleetime(.2f));

		}

		if (allowedtoblock)
		{
		if (Input.GetAxis("Fire1") < -0.1f && !attacking && !blocking && !switching)
		{
			print ("Dodge");
			attackbob = 0;
			
			attacklimiter = (6.283185f)/(blockspeed);
			walking = false;
			blocking = true;
			
		}
		}

		//Movement

		if (Mathf.Abs(Input.GetAxis("Horizontal")) >= 0.1f) {

			walking = true;

			if (Input.GetAxis("Horizontal") > 0) {

				float y = transform.rotation.eulerAngles.y;
				// Turning right eases 5% toward y 1 while y is above 3; after that dir becomes 1
				// and it settles on 0. Turning left mirrors this with 177, 179 and 180.
				if (y > 3 && dir != 1)
				{
					transform.localRotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, 1, transform.rotation.eulerAngles.z),0.05f);
					
				}
				else
				{
					
					dir = 1;
					transform.localRotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z),0.05f);
				}



			} else {

				float y = transform.rotation.eulerAngles.y;
				if (y < 177 && dir != -1)
				{
					transform.localRotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, 179, transform.rotation.eulerAngles.z),0.05f);

				}
				else
				{
					
					dir = -1;
					transform.localRotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, 180, transform.rotation.eulerAngles.z),0.05f);
				}
			}

		} else {
			walking = false;
		}

	}
	}
}
