/*
 * Runs a pickup or hazard on a child object, using the first Player-tagged object and the Bob on
 * its parent. Type 1 costs health when the player's x is within 2. A bat hit during meleeattack
 * heals types 1 and 2, and a saw heal works on any type; each needs Bob.range. Once triggered, the
 * parent moves one unit per step, up for type 3 and down otherwise, and is destroyed after 2
 * seconds.
 */
using UnityEngine;

public class Healthitem : MonoBehaviour {

	//Type: 
	//1: ok drop slowdown
	//2: healthpickup
	//3: health for getting higher

	public int type;

	bool motion;

	bool bad;

	float dangerrange;

	bool up;

	GameObject player;

	// Use this for initialization
	void Start () {

		// Takes only the first tagged object found.
		foreach (GameObject tagged in GameObject.FindGameObjectsWithTag("Player"))
		{
			player = tagged;
			break;
		}
		if (type == 1)
		{
			bad= true;
			dangerrange = 2;
			up = false;
		}
		else if (type == 2)
		{
			up = false;
		}
		else if (type == 3)
		{
			up = true;
		}
	
	}
	
	void FixedUpdate () {

		if (motion)
		{
			if (up)
			{
				transform.parent.position += new Vector3(0,1,0);
			}
			else
			{
				transform.parent.position -= new Vector3(0,1,0);
			}
		}
	
	}
	void Update () {

		if (!motion)
		{
			if (bad)
			{
				// Setting motion here stops the heal check below from also firing this frame.
				if (Mathf.Abs(player.transform.position.x - transform.position.x) < dangerrange)
				{
					player.transform.parent.GetComponent<Bob>().hpdown(-1);
					motion = true;
					Destroy(transform.parent.gameObject, 2);

				}
			}
		}

		if (!motion)
		{
		if (Mathf.Abs(player.transform.position.x - transform.position.x) < player.transform.parent.GetComponent<Bob>().range)
		{
		
		if (player.transform.parent.GetComponent<Bob>().meleeattack)
		{

			// The bat skips type 3, while the saw heals every type.
			if (player.transform.parent.GetComponent<Bob>().currentweapon == 2)
			{
				if (type != 3)
				{
					motion = true;
					player.transform.parent.GetComponent<Bob>().hpup();
					player.transform.parent.GetComponent<Bob>().manager.GetComponent<AudioSource>().Play();
					Destroy(transform.parent.gameObject, 2);
				}
			}
			else if (player.transform.parent.GetComponent<Bob>().currentweapon == 3)
			{
				motion = true;
				player.transform.parent.GetComponent<Bob>().hpup();
				player.transform.parent.GetComponent<Bob>().manager.GetComponent<AudioSource>().Play();
				Destroy(transform.parent.gameObject, 2);
			}
		}
		}
		}
	
	}
}
