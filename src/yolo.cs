/*
 * Runs the game-over panel: Start lifts it 10 units above its rest height, and Drop, called with a
 * cause code, fills in the civmas count, the distance in miles and the killer and tip texts, then
 * lets FixedUpdate ease it down. While it is down, Update raycasts from the mouse and acts on
 * Fire1 over the object named "pussyout", "Rewind" or "tweetit". Rewind clears down, so the panel
 * rises again and the next Drop is accepted.
 */
using UnityEngine; 

public class yolo : MonoBehaviour 
{
	/// <summary>
	/// Rest height, recorded in Start before the panel is lifted.
	/// </summary>
	private float ypos;
	public bool down;
	public GameObject civsmass;
	public GameObject mileswalked;
	public GameObject rewind;
	public GameObject progresstweet;
	public GameObject pussyout;
	public GameObject demo;
	public GameObject protipline1;
	public GameObject protipline2;
	public GameObject killedby;

	public GameObject manager;
	public GameObject player;

	/// <summary>
	/// Copies of the texts Drop writes; killername gets a leading space, or "n " for cause 5.
	/// </summary>
	public string killername;
	public string civvieskilled;
	public string milestraversed;

    // Use this for initialization
    void Start () 
	{
		down = false;
		ypos = transform.position.y;
		transform.position += new Vector3(0,10,0);
    }

    public void Drop(int dropreason)
    {
		// Only the first Drop applies until Rewind sets down back to false.
		if (!down)
		{
			down = true;
			manager.GetComponent<Gameplay>().camera.GetComponent<Cameramove>().yolo = true;
			int civs = manager.GetComponent<Gameplay>().civmas;
			string civstext = civs.ToString();
			civvieskilled = civstext;
			civsmass.GetComponent<TextMesh>().text = civstext;
			// The parent's x is scaled by 3/7 and 0.0018641136 and rounded to three decimals: x
			// 7000 gives 3000 × 0.0018641136 ≈ 5.5923, shown as 5.592.
			float miles = transform.parent.position.x*3f/7f * 0.0018641136f;
			miles = Mathf.Round(miles * 1000f) / 1000f;
			string milestext = miles.ToString();
			milestraversed = milestext;
			mileswalked.GetComponent<TextMesh>().text = milestext;

			// Cause -1 is tested on its own, outside the chain below; codes with no branch, such
			// as 0, 1, 10, 11 or 16, leave the killer and tip texts as they were.
			if (dropreason == -1)
			{
				killedby.GetComponent<TextMesh>().text = "2 much trap";
				protipline1.GetComponent<TextMesh>().text = "clear all the traps with your bat.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " bear trap";
			}

			if (dropreason == 2)
			{
				killedby.GetComponent<TextMesh>().text = "A brown bear";
				protipline1.GetComponent<TextMesh>().text = "Smash beehives to get Honeys";
				// The tip's x is 2.183409 for causes 2 and 3 and 2.825405 for the others; its y is
				// always kept.
				protipline1.transform.localPosition = new Vector3(2.183409f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " brown bear";
			}
			else if (dropreason == 3)
			{
				killedby.GetComponent<TextMesh>().text = "A Punchdrunk pig";
				protipline1.GetComponent<TextMesh>().text = "Don't get too close to cops.";
				protipline1.transform.localPosition = new Vector3(2.183409f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Punchdrunk Pig";
			}
			else if (dropreason == 4)
			{
				killedby.GetComponent<TextMesh>().text = "A wide load pig";
				protipline1.GetComponent<TextMesh>().text = "Max out your swagger to hustle.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Wide Load Pig";
			}
			else if (dropreason == 5)
			{
				killedby.GetComponent<TextMesh>().text = "some Fat chick";
				protipline1.GetComponent<TextMesh>().text = "get weapons and press the numbers.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = "n Ostrich ";
			}
			else if (dropreason == 6)
			{
				killedby.GetComponent<TextMesh>().text = "A Dark Knight";
				protipline1.GetComponent<TextMesh>().text = "Hit their wings then right click.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Dark Knight";
			}
			else if (dropreason == 7)
			{
				killedby.GetComponent<TextMesh>().text = "A Baseball Bat";
				protipline1.GetComponent<TextMesh>().text = "kill baller bats to get they lengz.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Baseball Bat";
			}
			else if (dropreason == 8)
			{
				killedby.GetComponent<TextMesh>().text = "a badman boar";
				protipline1.GetComponent<TextMesh>().text = "Baseball bats hit faster than saws.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Badman Boar";
			}
			else if (dropreason == 9)
			{
				killedby.GetComponent<TextMesh>().text = "Big Leng Boar";
				protipline1.GetComponent<TextMesh>().text = "Dodge as soon as you see a bang.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Big Leng Boar";
			}
			else if (dropreason == 12)
			{
				killedby.GetComponent<TextMesh>().text = "a Furry wet Beaver";
				protipline1.GetComponent<TextMesh>().text = "Time your hits to kill them quick.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Furry Beaver";
			}
			else if (dropreason == 13)
			{
				killedby.GetComponent<TextMesh>().text = "A beaver with teeth";
				protipline1.GetComponent<TextMesh>().text = "Fucking chainsaw beavers. fuck.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Chainsaw Beaver";
			}
			else if (dropreason == 14)
			{
				killedby.GetComponent<TextMesh>().text = "A Flyin' Lion";
				protipline1.GetComponent<TextMesh>().text = "Move back and take cheap shots.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Flyin' Lion";
			}
			else if (dropreason == 15)
			{
				killedby.GetComponent<TextMesh>().text = "A Glockodile";
				protipline1.GetComponent<TextMesh>().text = "Time dodges, don't try to run past.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Glockodile";
			}
			else if (dropreason == 17)
			{
				killedby.GetComponent<TextMesh>().text = "The Cyberdemon";
				protipline1.GetComponent<TextMesh>().text = "To defeat it, hit it until it dies.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Cyberdemon";
			}
			else if (dropreason == 18)
			{
				killedby.GetComponent<TextMesh>().text = "Trident Lion";
				protipline1.GetComponent<TextMesh>().text = "Run away like a bitch then hit it.";
				protipline1.transform.localPosition = new Vector3(2.825405f, protipline1.transform.localPosition.y, 2.895109f);
				killername = " Trident Lion";
			}
		}
    }

    void FixedUpdate()
    {
		if (down)
		{
			// Each step closes 10% of the gap to the target, ypos when down and ypos+10 otherwise,
			// so a gap of 10 shrinks to 9, then 8.1.
			transform.position += new Vector3 (0, (ypos - transform.position.y) * 0.1f, 0);
		}
		else
		{
			transform.position += new Vector3 (0, (ypos+10 - transform.position.y) * 0.1f, 0);
		}
    }
    // Update is called once per frame
    void Update () 
	{
		// Buttons respond only while down; Fire1 is read as an axis, so holding it repeats the
		// chosen action every frame the ray stays on a button.
		if (down)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if (Input.GetAxis("Fire1") > 0.1f)
				{
					// Buttons are matched by GameObject name, so a renamed scene object loses its
					// action.
					if (hit.collider.gameObject.name == "pussyout")
					{
						Application.Quit();
					}
					else if (hit.collider.gameObject.name == "Rewind")
					{
                        // Every Paper-tagged object must carry enemybob; each is marked dead,
                        // which starts its death drift, and is destroyed 2 s later.
                        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Paper");
                        foreach (GameObject enemy in enemies)
                        {
                            enemy.GetComponent<enemybob>().dead = true;
                            Destroy(enemy, 2f);
                        }

                        print ("Rewind");
						player.GetComponent<Bob> ().walkbob = 0f;
						player.GetComponent<Bob> ().rewinding = true;
						manager.GetComponent<Gameplay> ().Rewind ();
						// Clearing down lets FixedUpdate raise the panel and lets the next Drop
						// run.
						down = false;
					}
					else if (hit.collider.gameObject.name == "tweetit")
					{
						// Only enables the Demo component; nothing in this class turns it off
						// again.
						demo.GetComponent<Demo>().enabled = true;
					}
				}
				
			}
		}
    }
}
