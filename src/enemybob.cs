/*
 * Controls one enemy against the first object tagged "Player", measuring every gap along x from
 * its own child named "Plane". Update turns the enemy, applies the player's melee hits to hp and
 * deals this enemy's damage while an attack window is open; FixedUpdate moves it by aggression,
 * starts attacks, plays the bob and tilt animations and drifts the body away after death. Attacks
 * run through coroutines: delayedswing or delayedshot wait sleuth seconds, then open a meleeattack
 * or bullettime window that Update reads. The player's Bob component is always read from the
 * player's parent.
 */
using UnityEngine; 
using System.Collections;

public class enemybob : MonoBehaviour 
{
	private bool act;
	private GameObject player;
	private GameObject paper;
	public GameObject bang;
	public float bulletrange;

	/// <summary>
	/// Maxouthp widens this to 12 for type 10 and 15 for type 17.
	/// </summary>
	private float actproximity = 10f;

	private float walkbob;
	private float walkspeed;

	public float selfrange = 1f;
	/// <summary>
	/// Subtracted from the x gap in every range check, so a larger value lets hits connect from
	/// farther away.
	/// </summary>
	public float extradistance;

	public float maxhp;
	private float hp;

	public bool dead;

	public bool gunhaver;
	public float sleuth;
	/// <summary>
	/// Rest height of the gun in local space, recorded before Start hides it.
	/// </summary>
	private float ypos;

	public int type;

	private bool attacking;
	private int dir;
	private bool counts;

	private float xspeed = 0.05f;
	private bool moving;
	private bool lockedon;

	private float walkheight = 0.1f;

	private float attackbob;
	private float attackheight;
	private float attackspeed;
	private float attacklimiter;

    public float dph;
	public float speedmod;
	/// <summary>
	/// Cooldown flag for this enemy's own hits on the player; Selfhit restores it after 0.35 s.
	/// </summary>
	private bool othercounts = true;

	private bool meleeattack;
	private bool attackpending;
	private bool aiming;
	private bool bullettime;

	/// <summary>
	/// Negative runs from the player, 1 and 4 chase, 3 backs off when the player is 2 to 8 units to
	/// its left, and 0 and 2 stand still; only 1 and above start attacks, and a hit turns 0 into -1
	/// and 2 into 1.
	/// </summary>
	public int aggression = -1;
	
	void Start () 
	{
		if (gunhaver)
		{
			ypos = bang.transform.localPosition.y;
			// The gun starts 9 units below its rest spot and rises back toward ypos only while
			// aiming.
			bang.transform.position -= new Vector3(0,9,0);
		}
		dead = false;
		attacking = false;
		dir = 1;
		counts = true;
		walkbob = 0;
		walkspeed = xspeed * 200;
		attackheight = 3f;
		attackspeed = 10;
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");
		for (int i = 0; i < players.Length; i++) 
		{
			player = players[i];
			break;
		}
		foreach (Transform child in transform) 
		{
			if (child.name == "Plane")
			{
				paper = child.gameObject;
				break;
			}
		}
		
    }

    void FixedUpdate()
    {
		if (!dead)
		{
			// For aggression 4, lockedon is set in Update once the player comes within
			// actproximity and is never cleared. These enemies keep chasing after the player
			// leaves range.
			bool engaged = act;
			if (aggression == 4)
			{
				engaged = lockedon;

			}

			if (engaged)
			{
				if (aggression < 0)
				{
					int direction;
					if (player.transform.position.x-paper.transform.position.x > 0)
					{
						// Negative aggression steps away: a player to the right gives -1.
						direction = -1;
					}
					else
					{
						direction = 1;
					}
					moving = true;
					transform.position += new Vector3(xspeed*direction*speedmod,0,0);
				}
				else if (aggression == 1 || aggression == 4)
				{
					int direction;
					// Inside ±0.79 the enemy stops, holding position next to the player instead of
					// crossing it.
					if (player.transform.position.x - paper.transform.position.x < -0.79f)
					{
						direction = -1;
						moving = true;
					}
					else if (player.transform.position.x - paper.transform.position.x > 0.79f)
					{
						direction = 1;
						moving = true;
					}
					else
					{
						moving = false;
						direction = 0;
					}
					transform.position += new Vector3(xspeed * direction*speedmod, 0, 0);
				}
				else if (aggression == 3)
				{
					int direction;
					float distance = Mathf.Abs(player.transform.position.x - paper.transform.position.x);
					// With the player 2 to 8 units to the left the enemy steps right, away; closer
					// or farther it steps left with moving false, closing in without bobbing.
					// Player 5 left gives +1, player 1.5 left gives -1.
					if (player.transform.position.x - paper.transform.position.x < -0.79f)
					{
						if (distance > 2 && distance < 8)
						{
							direction = 1;
							moving = true;
						}
						else
						{
							direction = -1;
							moving = false;
						}
					}
					else if (player.transform.position.x - paper.transform.position.x > 0.79f)
					{
						direction = 1;
						moving = true;
					}
					else
					{
						moving = false;
						direction = 0;
					}
					transform.position += new Vector3(xspeed * direction*speedmod, 0, 0);
				}
			}
			if (!attacking && aggression >= 1 && !attackpending)
			{
				// Starts an attack when the gap, minus half of extradistance, minus bulletrange,
				// is below 0.8. For example, gap 5, extradistance 2 and bulletrange 3.5 give
				// 5-1-3.5=0.5, which triggers. attackpending stays true until the coroutine clears
				// it, so only one attack is pending at a time.
				if (Mathf.Abs(player.transform.position.x - paper.transform.position.x) - extradistance/2f - bulletrange < 0.8)
				{
					attackpending = true;
					if (!gunhaver)
                        StartCoroutine(delayedswing());
                    else
                        StartCoroutine(delayedshot());
                }
			}
			if (moving)
			{
				if (aggression < 3)
				{
					walkbob += Time.deltaTime;
					// With walkheight 0.1 and walkspeed 10 (xspeed 0.05 × 200), each step shifts y
					// by up to ±0.1 and tilts z by up to ±1 degree.
					float down = walkheight * Mathf.Sin(walkbob * walkspeed);
					float tilt = Mathf.Cos(walkbob * walkspeed / 2f);
					transform.position += new Vector3(0, down, 0);
					transform.Rotate(0, 0, tilt);
				}
				else if (aggression == 3)
				{
					float distance = Mathf.Abs(player.transform.position.x - paper.transform.position.x);
					// Aggression 3 only bobs when within 0.8 of the player.
					if (distance <0.8)
					{
						walkbob += Time.deltaTime;
						float down = walkheight * Mathf.Sin(walkbob * walkspeed);
						float tilt = Mathf.Cos(walkbob * walkspeed / 2f);
						transform.position += new Vector3(0, down, 0);
						transform.Rotate(0, 0, tilt);
					}
				}
				else if (aggression == 4)
				{
					walkbob += Time.deltaTime;
					// Aggression 4 bobs at half height and a tenth of the rate, subtracted rather
					// than added.
					float down = walkheight * 0.5f * Mathf.Sin(walkbob * walkspeed/10);
					float tilt = Mathf.Sin(walkbob * walkspeed / 2f);
					transform.position -= new Vector3(0, down, 0);
					transform.Rotate(0, 0, tilt);
				}
			}

			if (attacking)
			{
				attackbob += Time.deltaTime;
				float tilt = attackheight * Mathf.Sin(attackbob * attackspeed);
				// attacklimiter is 2π/attackspeed, about 0.63 s with attackspeed 10, so the lunge
				// runs one full sine cycle of ±3 degrees per step before attacking clears.
				transform.Rotate(0, 0, -tilt);
				if (attackbob>attacklimiter)
				{
					attacking = false;
				}
			}

			if (gunhaver && aiming)
			{
				if (type == 9)
				{
					// Each step closes a fixed fraction of the gap to ypos: 10% for type 9, 8% for
					// type 4, 7% otherwise; a gap of 9 becomes 8.1 after one step at 10%.
					bang.transform.localPosition += new Vector3(0, (ypos - bang.transform.localPosition.y) * 0.1f, 0);
				}
				else if (type == 4)
				{
					bang.transform.localPosition += new Vector3(0, (ypos - bang.transform.localPosition.y) * 0.08f, 0);
				}
				else
				{
					bang.transform.localPosition += new Vector3(0, (ypos - bang.transform.localPosition.y) * 0.07f, 0);
				}
			}
			else if (gunhaver)
			{
                // Outside aiming the gun eases 20% per step toward local y -10.
                bang.transform.localPosition += new Vector3(0, (-10f - bang.transform.localPosition.y) * 0.2f, 0);
            }
			
		}
		else
		{
			if (type == 5)
			{
				// Dead bodies drift 0.3 units per step, up for type 5 and down otherwise, until
				// the delayed Destroy removes them.
				transform.position += new Vector3(0, 0.3f, 0);
			}
			else
			{
				transform.position -= new Vector3(0, 0.3f, 0);
			}
		}
    }

	IEnumerator delayedshot()
	{
		aiming = true;
		yield return new WaitForSeconds(sleuth);
		aiming = false;
		attackbob = 0;
		attacklimiter = 2 * Mathf.PI / attackspeed;
		attacking = true;
		// The shot can hurt the player only during this 0.1 s bullettime window.
		StartCoroutine(guntime(0.1f));
		attackpending = false;
    }

    IEnumerator guntime(float timetaken)
    {
        bullettime = true;
        yield return new WaitForSeconds(timetaken);
        bullettime = false;
    }

    IEnumerator delayedswing()
    {
        yield return new WaitForSeconds(sleuth);
		// A blocking player cancels the swing. attackpending is cleared on both paths so a new
		// attack can start.
		if (!dead && !player.transform.parent.GetComponent<Bob>().blocking)
		{
            attackbob = 0;
            attacklimiter = 2 * Mathf.PI / attackspeed;
            attacking = true;
            // meleeattack stays on for 1 s while Selfhit's cooldown is 0.35 s, so one swing can
            // land more than once.
            StartCoroutine(meleetime(1f));
            attackpending = false;
        }
		else
		{
			attackpending = false;
		}
    }
    IEnumerator meleetime(float timetaken)
    {
        meleeattack = true;
        yield return new WaitForSeconds(timetaken);
        meleeattack = false;
    }

    // Update is called once per frame
    void Update () 
	{
		if (Mathf.Abs(player.transform.position.x-paper.transform.position.x) < actproximity)
		{
			lockedon = true;
			act = true;
		}
		else
		{
			act = false;
			moving = false;
		}
		// Turning Slerps 5% per frame toward yaw 179 until past 177 (or toward 1 until below 3),
		// then dir locks and the target becomes exactly 180 or 0; aggression above 0 faces one
		// way, the rest the opposite, and a gap of exactly 0.1 turns neither way.
		if (player.transform.position.x-paper.transform.position.x > 0.1f)
		{
			if (aggression > 0)
			{
				float angle = transform.rotation.eulerAngles.y;
				if (angle<177 && dir!=-1)
				{
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 179, transform.rotation.eulerAngles.z), 0.05f);
				}
				else
				{
					dir = -1;
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 180, transform.rotation.eulerAngles.z), 0.05f);
				}
			}
			else
			{
				float angle = transform.rotation.eulerAngles.y;
				if (angle>3 && dir!=1)
				{
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 1, transform.rotation.eulerAngles.z), 0.05f);
				}
				else
				{
					dir = 1;
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z), 0.05f);
				}
			}
		}
		else if (player.transform.position.x-paper.transform.position.x < 0.1f)
		{
			if (aggression > 0)
			{
				float angle = transform.rotation.eulerAngles.y;
				if (angle>3 && dir!=1)
				{
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 1, transform.rotation.eulerAngles.z), 0.05f);
				}
				else
				{
					dir = 1;
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z), 0.05f);
				}
			}
			else
			{
				float angle = transform.rotation.eulerAngles.y;
				if (angle<177 && dir!=-1)
				{
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 179, transform.rotation.eulerAngles.z), 0.05f);
				}
				else
				{
					dir = -1;
					transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, 180, transform.rotation.eulerAngles.z), 0.05f);
				}
			}
		}
		if (counts)
		{
			// Example: gap 3, extradistance 1 and Bob range 2.5 give 2 < 2.5, so the hit lands
			// while Bob's meleeattack is on.
			if (Mathf.Abs (player.transform.position.x - paper.transform.position.x) - extradistance < player.transform.parent.GetComponent<Bob>().range && player.transform.parent.GetComponent<Bob>().meleeattack)
			{
				hp -= player.transform.parent.GetComponent<Bob>().power;
				if (!dead)
					player.transform.parent.GetComponent<Bob>().manager.GetComponent<AudioSource>().Play();
				if (aggression == 0)
					aggression = -1;
				else if (aggression == 2)
					aggression = 1;
				print (hp + "/" + maxhp);
				// counts stays false for Bob's recharge seconds, so hp drops at most once per
				// recharge.
				counts = false;
				StartCoroutine(Anotherhit(player.transform.parent.GetComponent<Bob>().recharge));
				if (hp <= 0 && !dead)
				{
					// dead is set only here and only once, so the bonus for types 7, 13, 16 and 10
					// and the civmas count happen once per enemy.
					dead = true;
					if (type == 7)
					{
						player.transform.parent.GetComponent<Bob>().enableweapon(1);
					}
					else if (type == 13)
					{
						player.transform.parent.GetComponent<Bob>().enableweapon(2);
					}
					else if (type == 4 || type == 15 || type == 9 || type == 18)
					{
						
					}
					else if (type == 16 || type == 10)
					{
						player.transform.parent.GetComponent<Bob>().hpup();
					}
					player.transform.parent.GetComponent<Bob>().manager.GetComponent<Gameplay>().civmas++;
					// Destroy runs 2 s later, and during that time FixedUpdate drifts the body.
					Destroy(gameObject,2f);
				}
			}
		}
		bool striking = meleeattack;
		if (gunhaver)
		{
			striking = bullettime;
		}
		if (othercounts)
		{
			if (Mathf.Abs (player.transform.position.x - paper.transform.position.x) - extradistance < selfrange && striking && !player.transform.parent.GetComponent<Bob>().blocking && !dead)
			{
                // Calls hpdown once per whole or partial unit of dph: dph 2.5 counts 2.5, 1.5,
                // 0.5, giving three calls; 0 or less gives none.
                for (float damage = dph;damage>0;damage--)
                {
                    player.transform.parent.GetComponent<Bob>().hpdown(type);
                }
				othercounts = false;
				StartCoroutine(Selfhit(0.35f));
			}
		}
	}

	public void Maxouthp()
	{
		// Until this runs hp is zero, so any hit of positive power kills.
		hp = maxhp;
		if (type == 10)
		{
			actproximity = 12;
		}
		else if (type == 17)
		{
			actproximity = 15;
		}
	}

	IEnumerator Anotherhit(float secs)
	{
		yield return new WaitForSeconds(secs);
		counts = true;
	}
	IEnumerator Selfhit(float secs)
	{
		yield return new WaitForSeconds(secs);
		othercounts = true;
	}
}
