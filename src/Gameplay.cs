/*
 * Builds a side-scrolling strip of 150 ground tiles, each with a sky tile above it. It puts random
 * props on grass tiles and spawns animal enemies whose type and stats depend on how far along the
 * strip they stand. Startgame, run from Start, creates the tiles and fills parkints, park, misc
 * and sky. Reset, Switchup and Switchdown index those arrays, so Startgame must run first. Reset
 * re-rolls props and enemies in place, while Switchup and Switchdown shift one 75-tile half
 * forward or back along x, with Switchup optionally repopulating the moved half. Enemies from the
 * tile loops go through Spawnsequence, which picks a type code and writes its stats onto the
 * enemybob component, and spawnchance is shared state that these loops keep raising.
 */
using UnityEngine;

public class Gameplay : MonoBehaviour {

	/// <summary>
	/// Terrain code per tile index: 1 to 4 are grass variants, and 6, 7 and 8 are the first, middle
	/// and last pieces of a pond. Reset and Switchup treat codes of 6 and above as water.
	/// </summary>
	int[] parkints;
	/// <summary>
	/// Ground tile objects by index, each named with its index and parented to this object. Props
	/// are instantiated as their children.
	/// </summary>
	private GameObject[] park;
	/// <summary>
	/// Prop roll (1 to 9) stored per tile by Startgame and Reset. It stays 0 on pond tiles after
	/// Startgame.
	/// </summary>
	int[] misc;
	/// <summary>
	/// Sky tiles, parallel to park; every shift in Switchup and Switchdown moves both arrays
	/// together.
	/// </summary>
	private GameObject[] sky;
	
	public GameObject skytex;
	/// <summary>
	/// Set in the inspector. Startgame measures width from it and then reassigns it to each tile's
	/// grass prefab, and its rotation is used for all tiles and props made afterwards.
	/// </summary>
	public GameObject floor;
	
	/// <summary>
	/// Spacing between tiles, 10 times floor's x scale. Tile f sits at x = f * width, and
	/// Spawnsequence places an enemy at parkcount * width.
	/// </summary>
	float width;

	/// <summary>
	/// Prefab picked by the current Spawnsequence or Spawnenemyatstart call and instantiated at the
	/// end of that same call.
	/// </summary>
	private GameObject npc;
	public GameObject sheep;

	public GameObject bear;
	public GameObject lion;
	public GameObject lionlance;

	public GameObject flamingo;
	
	public GameObject duck;
	public GameObject pig;
	public GameObject gunpig;
	
	public GameObject boar;
	public GameObject rocketboar;
	
	public GameObject beaver;
	public GameObject chainsawbeaver;
	
	public GameObject bat;
	public GameObject ballerbat;
	
	public GameObject ostrich;
	
	public GameObject goat;
	
	public GameObject crocodile;

	public GameObject tridentlion;
	
	public GameObject cyborg;
	
	bool thuglife = false;

	/// <summary>
	/// Counts tile rolls that spawned nothing since the last spawn; Spawnsequence sets it back to
	/// 0.
	/// </summary>
	int withoutspawn = 0;
	/// <summary>
	/// Per-tile spawn probability. It starts at 0.4 and gains 0.01 on each index with f % 15 == 1,
	/// which happens ten times over 150 tiles. Startgame and Reset set it back to 0.4 first, but
	/// Switchup does not, so repeated calls keep raising it, and above 1 every tile spawns with
	/// extras.
	/// </summary>
	float spawnchance = 0.4f;
	
	public GameObject bench;
	public GameObject tree;
	public GameObject grass1;
	public GameObject grass2;
	public GameObject grass3;
	public GameObject grass4;
	
	float difficulty;

	public GameObject water1;
	public GameObject water2;
	public GameObject water3;
	
	public GameObject beehive;
	public GameObject bin;
	public GameObject beartrap;
	
	public int civmas = 0;
	
	
	
	/// <summary>
	/// Six flags created by Startgame with only index 0 true. Reset clears indices 1 to 5 and
	/// leaves index 0 as it is.
	/// </summary>
	public bool[] weapons;
	
	
	public int hp = 4;
	
	public GameObject camera;

	/// <summary>
	/// Becomes true the first time Spawnsequence hands out type 7. From then on, bear traps can
	/// appear on prop roll 3, and the bands from parkcount 80 up no longer force type 7.
	/// </summary>
	bool firstballer = false;
	bool firstgun = false;
	bool firstsaw = false;
	bool firstshotty = false;
	bool firstrocket = false;
	bool firstlance = false;

	/// <summary>
	/// Pond state for Startgame: 0 on grass, 1 after a pond's first piece and while middle pieces
	/// continue, 2 when the last piece is due, 3 on the last piece, and back to 0 on the next tile.
	/// </summary>
	int water;

	
	/// <summary>
	/// Re-rolls props and enemies over the existing tiles without creating new ones. It also
	/// restores hp, civmas, spawnchance and weapons 1 to 5.
	/// </summary>
	public void Reset(){
		
		
		firstballer = false;
		firstgun = false;
		firstsaw = false;
		firstshotty = false;
		firstrocket = false;
		firstlance = false;
		
		civmas = 0;
		
		hp = 4;
		spawnchance = 0.4f;
		weapons[1] = false;
		weapons[2] = false;
		weapons[3] = false;
		weapons[4] = false;
		weapons[5] = false;
		
		// Same ramp as Startgame: 0.4 at tile 0, 0.41 from tile 1, 0.42 from tile 16, up to 0.5
		// from tile 136.
		for(int f = 0; f < park.Length; f++){
			if(f % 15 == 1){
				spawnchance += 0.01f;
				
			}
			
			int h = parkints[f];
		// Tiles 0 to 3 get neither props nor enemies.
		if(f > 3){
			int k = Random.Range (1, 10); 
			
			GameObject tile = park[f];
			
			// Only grass tiles are cleared and redecorated; pond tiles keep their children.
			// Random.Range with ints excludes the upper bound, so k is 1 to 9, and rolls 5 to 9
			// leave the tile bare.
			if(h < 6){
				foreach (Transform child in tile.transform) {
					Destroy(child.gameObject);
				}
				misc[f] = k;
				if(k == 1 ){
					GameObject prop = Instantiate(bench, tile.transform.position,floor.transform.rotation) as GameObject; 
					
					prop.transform.parent = tile.transform;
				} else if (k == 2){
					GameObject prop = Instantiate(tree, tile.transform.position,floor.transform.rotation) as GameObject; 
					
					prop.transform.parent = tile.transform;
					
					// Random.Range(1, 3) returns 1 or 2, so half of all trees get a beehive.
					if(Random.Range (1, 3) == 1){
					
					
					GameObject beehives = Instantiate(beehive, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						beehives.transform.parent = tile.transform;
					
					}
					
					
					
				} else if(k == 3){
					if(firstballer && (Random.value < 0.3f)){
						GameObject beartraps = Instantiate(beartrap, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						beartraps.transform.parent = tile.transform;
						
					}
				} else if(k == 4){
					
					
					if(Random.value < 0.5f){
					GameObject bins = Instantiate(bin, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						bins.transform.parent = tile.transform;
						
					}
				}
			}
			float rando = Random.value;
			
				
				bool bridge = false;
			// Pond tiles draw from the pond table in Spawnsequence.
			if (h >= 6){
					bridge = true;
				}
				
				// Runs only once spawnchance exceeds 1, adding one spawn per whole step above 1,
				// each a little behind the tile. Example: with spawnchance 2.5, f2 takes the
				// values 2.5 and 1.5, giving spawns at f - 0.4 and f - 0.667 before the normal
				// roll.
				for(float f2 = spawnchance; f2 > 1; f2--){
					Spawnsequence(f-1f/f2, bridge);
				}
				
				
				// A roll of 0.05 or less places two enemies a quarter tile either side of the
				// tile; any other roll up to spawnchance places one on it.
				if (rando <= spawnchance){
					if(rando <= 0.05){
						Spawnsequence(f-0.25f, bridge);
				Spawnsequence(f+0.25f, bridge);
						
					} else { 
				Spawnsequence(f, bridge);
					}
				
				} else {
					
					withoutspawn++;
				}
			
			}
		
		}
		
			
			// Only the first Player-tagged object is used because of the break, and its parent
			// must carry a Bob component. With no players, nothing happens.
			GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		for(int j = 0; j < players.Length; j++){
			
			GameObject player = players[j];
			player.transform.parent.GetComponent<Bob>().clawreset = false;
			break; 
		}
	}
	
	/// <summary>
	/// Sets the rewind flag on the camera's Cameramove component, which the camera object must
	/// have.
	/// </summary>
	public void Rewind(){
		camera.GetComponent<Cameramove>().rewind = true;
	}
	
	/// <summary>
	/// Builds the whole strip. It creates a tile and a sky tile per index, chains pond pieces
	/// together, and adds props and enemies from tile 4 on.
	/// </summary>
	public void Startgame () {
		
		firstballer = false;
		firstgun = false;
		firstsaw = false;
		firstshotty = false;
		firstrocket = false;
		firstlance = false;
		
		civmas = 0;
		
		weapons = new bool[6]; 
		
		weapons[0] = true;
		
		hp = 4;
		thuglife = false;
		spawnchance = 0.4f;
		parkints = new int[150];
		park = new GameObject[150];
		misc = new int[150];
		sky = new GameObject[150];
		// Measured before the loop reassigns floor. On a later call, floor is the grass prefab
		// that the previous run left in it.
		width = 10f * floor.transform.localScale.x;
		
		water = 0;

		for(int f = 0; f < park.Length; f++){
			// The last pond piece was placed on the previous tile, so the state returns to grass.
			if(water == 3){
				water = 0;
			}
			if(f % 15 == 1){
				spawnchance += 0.01f;

			}

			int j = Random.Range(1, 5);
			
			if(water == 0 && (f < 147)){ //Make a knobby edge on the pond, then a bridge, then more water
				// Each grass tile with f < 147 has a 5 percent chance to start a pond. The bound
				// leaves room for the middle and last pieces before tile 150.
				if(Random.value < 0.05f){
					
					water = 1;
					j = 6;
					
				}
				
				
			} else if(water == 1){
				
				j = 7;
				
				// A middle piece repeats with a 10 percent chance per tile, and at f == 148 it
				// always stops. Example: a pond started at 146 has middles at 147 and possibly
				// 148, and its last piece lands on 149 at the latest.
				if((Random.value > 0.1f) || (f == 148) ){
					water = 2;
				}
			} else if(water == 2){
				j = 8;
				
				water = 3;
			}
			
			parkints[f] = j;
			
			// Pond codes fall through to grass1 here, but the tile itself comes from a water
			// prefab below.
			if(j == 1){
				floor = grass1;
			} else if( j == 2){
				floor = grass2;
			} else if ( j == 3){
				floor = grass3;
			} else if (j == 4){
				floor = grass4;
			} else {
				floor = grass1;
			}
			GameObject tile;
			if (j <= 4){
			 tile = Instantiate (floor, new Vector3 (0, 0, 0), floor.transform.rotation) as GameObject;
			} else if(j == 6){
				tile = Instantiate (water1, new Vector3 (0, 0, 0), floor.transform.rotation) as GameObject;
				
			} else if(j == 7){
				tile = Instantiate (water2, new Vector3 (0, 0, 0), floor.transform.rotation) as GameObject;
				
			} else {

				tile = Instantiate (water3, new Vector3 (0, 0, 0), floor.transform.rotation) as GameObject;
				
			}
			
			park [f] = tile;
			
			// Instantiated at the origin and then offset, so tile f ends at x = f * width, y = -3.
			tile.transform.position = tile.transform.position + new Vector3(f * width, -3f, 0);
			
			tile.name = f.ToString();
			tile.transform.parent = transform;
			
			GameObject skytile = Instantiate (skytex, new Vector3 (0, 0, 0), floor.transform.rotation) as GameObject;
			
			sky [f] = skytile;
			
			// The sky tile sits above its ground tile at y = 4.
			skytile.transform.position = skytile.transform.position + new Vector3(f * width, 4f, 0);
			
			skytile.name = f.ToString();
			skytile.transform.parent = transform;
			
			if(f > 3){
				// water is 0 only on grass tiles, because the first pond piece sets it to 1 and
				// the last sets it to 3 before this check. No props go on pond tiles.
				if(water == 0){
					int k = Random.Range (1, 10); 
					
					
					
					misc[f] = k;
					
					
					//Put bushes and things here
					
					if(k == 1 ){
						GameObject prop = Instantiate(bench, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						prop.transform.parent = tile.transform;
						
						
						
					} else if (k == 2){
						GameObject prop = Instantiate(tree, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						prop.transform.parent = tile.transform;
						
						
						
						if(Random.Range (1, 3) == 1){
							
							
							GameObject beehives = Instantiate(beehive, tile.transform.position,floor.transform.rotation) as GameObject; 
							
							beehives.transform.parent = tile.transform;
							
						}
						
						
					}
					
					else if(k == 3){
						if(firstballer && (Random.value < 0.3f)){
							GameObject beartraps = Instantiate(beartrap, tile.transform.position,floor.transform.rotation) as GameObject; 
							
							beartraps.transform.parent = tile.transform;
							
						}
						
						
					} else if(k == 4){
						if(Random.value < 0.5f){
							GameObject bins = Instantiate(bin, tile.transform.position,floor.transform.rotation) as GameObject; 
							
							bins.transform.parent = tile.transform;
							
						}
					}
				}
				
				
				
				float rando = Random.value;
				
				
				bool bridge = false;
				// Every pond piece, including the last one where water is 3, spawns from the pond
				// table.
				if (water > 0){
					bridge = true;
				}
				
				// Same extra-spawn loop as in Reset.
				for(float f2 = spawnchance; f2 > 1; f2--){
					Spawnsequence(f-1f/f2, bridge);
				}
				
				
				if (rando <= spawnchance){
					if(rando <= 0.05){ //Spawns two sheep
						
						Spawnsequence(f-0.25f, bridge);
						Spawnsequence(f+0.25f, bridge);
					} else {
					Spawnsequence(f, bridge);
					}
				} else {
					
					withoutspawn++;
				}
				
				
				
				
			}
		}
		
		
	}

	

	
	/// <summary>
	/// Unity calls this once before the first frame, and it builds the strip.
	/// </summary>
	void Start () {
		
		
		Startgame();
		
	}
	
	/// <summary>
	/// Moves tiles 0 to 74 (firsthalf) or 75 to 149 forward by 1050 along x, together with their
	/// sky tiles. With highest set, it also redecorates the moved grass tiles and spawns enemies
	/// along them.
	/// </summary>
	public void Switchup(bool firsthalf, bool highest){
		
		print("Switchup");
		
		
		
		
		if(firsthalf){
			
			for(int f = 0; f < 75; f++){
				park[f].transform.position = park[f].transform.position + new Vector3(1050, 0, 0);
				
				sky[f].transform.position = sky[f].transform.position + new Vector3(1050, 0, 0);
			}
			
		}
		else {
			for(int f = 75; f < 150; f++){
				park[f].transform.position = park[f].transform.position + new Vector3(1050, 0, 0);
				sky[f].transform.position = sky[f].transform.position + new Vector3(1050, 0, 0);
			}
		}
		
		if(highest){
			
			int g = 0;
			int top = 75;
			if(!firsthalf){
				g = 75;
				top = 150; 
			}
			
			// The first moved tile's new x divided by 7, used as a parkcount for spawning. It
			// rises by one per tile, so tile g + n spawns at lowest + n. Example: x = 1050 gives
			// 150.
			float lowest = park[g].transform.position.x/7;
		
		for(int f = g; f < top; f++){
			
			
			
			
			// Continues from the current spawnchance. Each half contains five indices with f % 15
			// == 1, so one call adds 0.05.
			if(f % 15 == 1){
				spawnchance += 0.01f;
				
			}
			
			GameObject tile = park[f];
			
			int h = parkints[f];
			if(h < 6){
				foreach (Transform child in tile.transform) {
					Destroy(child.gameObject);
				}
				
				
				// Unlike Reset and Startgame, this roll is not written to misc.
				int k = Random.Range (1, 10); 
				if(k == 1 ){
					GameObject prop = Instantiate(bench, tile.transform.position,floor.transform.rotation) as GameObject; 
					
					prop.transform.parent = tile.transform;
				} else if (k == 2){
					GameObject prop = Instantiate(tree, tile.transform.position,floor.transform.rotation) as GameObject; 
					
					prop.transform.parent = tile.transform;
					
					if(Random.Range (1, 3) == 1){
						
						
						GameObject beehives = Instantiate(beehive, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						beehives.transform.parent = tile.transform;
						
					}
					
				} else if(k == 3){
					if(firstballer && (Random.value < 0.3f)){
						GameObject beartraps = Instantiate(beartrap, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						beartraps.transform.parent = tile.transform;
						
					}
				} else if(k == 4){
					
					
					if(Random.value < 0.5f){
						GameObject bins = Instantiate(bin, tile.transform.position,floor.transform.rotation) as GameObject; 
						
						bins.transform.parent = tile.transform;
						
					}
				}
				
			}
			
			float rando = Random.value;
			
			
			
			
			bool bridge = false;
			if (h >= 6){
				bridge = true;
			}
			
			// Extra spawns once spawnchance exceeds 1, offset from lowest as in Reset.
			for(float f2 = spawnchance; f2 > 1; f2--){
				Spawnsequence(lowest-1f/f2, bridge);
			}
			
			if (rando <= spawnchance){
				
				if(rando <= 0.05){
					Spawnsequence(lowest-0.25f, bridge);
					Spawnsequence(lowest+0.25f, bridge);
					
				} else {
					Spawnsequence(lowest, bridge);
				}
				
			} else {
				
				withoutspawn++;
				
			}
			lowest++;
			
		}
		
		
	}
	}
	
	
	/// <summary>
	/// Moves one half back by 1050 along x, the reverse of Switchup's shift. Nothing is destroyed
	/// or spawned.
	/// </summary>
	public void Switchdown(bool firsthalf){
		
		print("Switchdown");
		
		if(firsthalf){
			
			for(int f = 0; f < 75; f++){
				park[f].transform.position = park[f].transform.position - new Vector3(1050, 0, 0);
				sky[f].transform.position = sky[f].transform.position - new Vector3(1050, 0, 0);
			}
		}
		else{
			for(int f = 75; f < 150; f++){
				park[f].transform.position = park[f].transform.position - new Vector3(1050, 0, 0);
				sky[f].transform.position = sky[f].transform.position - new Vector3(1050, 0, 0);
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Picks a type code s from bands of parkcount, using separate tables for land and pond. It
	/// then instantiates the matching prefab and copies its stats onto enemybob.
	/// </summary>
	void Spawnsequence(float parkcount, bool pondpiece){
		
		withoutspawn = 0;
		
		int s = 0;
		
		
		
		if(!pondpiece){
			if(parkcount < 15){
				// roller is Random.value scaled to 0 to 100, so each threshold step is a
				// percentage. Here, 0.1 percent of rolls give type 17, 89.9 percent type 1, and 10
				// percent type 16.
				float roller = Random.value;
				roller = roller * 100;
				if(roller <0.1f){
					s = 17;
				} else if (roller < 90){
					s = 1;
				} else {
					s = 16;
				}
			} else if (parkcount < 25){
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 30){
					s = 3;
				} else if (roller < 95){
					s = 1;
				} else {
					s = 16;
				}
			} else if (parkcount < 35){
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 60){
					s = 3;
				} else if (roller < 80){
					// Both of these branches give type 6, so rolls from 60 to 97 all produce it.
					s = 6;
				} else if (roller < 97){
					s = 6;
					
				} else {
					s = 16;
				}
				
			}	else if (parkcount < 55){
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 60){
					s = 3;
				} else if (roller < 75){
					s = 6;
				} else if (roller < 85){
					s = 7;
				} else if (roller < 98){
					s = 5;
				} else {
					s = 16;
				}
				
			}else if (parkcount < 80){
				float roller = Random.value;
				roller = roller * 100;
				
				// In this band, only the first roll below 30 gives type 7 and sets firstballer;
				// later rolls below 30 give type 6.
				if(roller < 30){
					if(!firstballer){
					s = 7;
					firstballer = true;
					} else {s = 6;}
				} else if (roller < 40){
					s = 5;
				} else if (roller < 60){
					s = 2;
				} else if (roller < 80){
					s = 8;
				} else if (roller < 90){
					s = 3;
				} else if (roller < 99){
					s = 3;
				} else {
					s = 16;
				}
				
			}	else if (parkcount < 100){
				float roller = Random.value;
				roller = roller * 100;
				// While firstballer is false, the first land spawn in this band is type 7 whatever
				// the roll. After that, type 7 comes only from rolls below 15.
				if(!firstballer || (roller < 15)){
					s = 7;
					firstballer = true;
				} else if (roller < 30){
					s = 6;
				} else if (roller < 40){
					s = 5;
				} else if (roller < 60){
					s = 2;
				} else if (roller < 80){
					s = 8;
				} else if (roller < 99){
					s = 4;
				} else {
					s = 16;
				}
				
			} 
			else if (parkcount < 120){
				
				
				float roller = Random.value;
				roller = roller * 100;
				
				if(!firstballer || (roller < 15)){
					s = 7;
					firstballer = true;
				} else if (roller < 30){
					s = 6;
				} else if (roller < 40){
					s = 5;
				} else if (roller < 60){
					s = 2;
				} else if (roller < 80){
					s = 8;
				} else if (roller < 99){
					s = 4;
				} else {
					s = 16;
				}
				
			} else if (parkcount < 135){
				
				
				float roller = Random.value;
				roller = roller * 100;
				
				if(!firstballer || (roller < 15)){
					s = 7;
					firstballer = true;
				} else if (roller < 30){
					s = 8;
				} else if (roller < 40){
					s = 5;
				} else if (roller < 60){
					s = 2;
				} else if (roller < 99){
					s = 4;
				} else {
					s = 16;
				}
				
			} else if (parkcount < 150){
				
				
				float roller = Random.value;
				roller = roller * 100;
				
				if(!firstballer || (roller < 15)){
					s = 7;
					firstballer = true;
				} else if (roller < 30){
					s = 6;
				} else if (roller < 40){
					s = 5;
				} else if (roller < 60){
					s = 2;
				} else if (roller < 99){
					s = 4;
				} else {
					s = 16;
				}
				
			} else if (parkcount < 165){
				
				
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 10){
					s = 7;
				} else if (roller < 30){
					s = 4;
				} else if (roller < 50){
					s = 8;
				} else if (roller < 60){
					s = 9;
				} else if (roller < 99){
					s = 7;
				} else {
					s = 16;
				}
				
			} else if (parkcount < 200){
				
				
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 5){
					s = 17;
				} else if (roller < 10){
					s = 18;
				} else if (roller < 50){
					s = 8;
				} else if (roller < 60){
					s = 9;
				} else if (roller < 70){
					s = 14;
				} else if (roller < 90){
					s = 5;
				} else if(roller < 95){
					s = 3;
				} else if(roller < 99){
					s = 7;
				} else {
					s = 16;
				}
				
			} else if (parkcount < 210){
				
				
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 99){
					s = 2;
				} else {
					s = 16;
				}
				
			} else if (parkcount < 250){
				
				
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 5){
					s = 17;
				} else if (roller < 15){
					s = 18;
				} else if (roller < 50){
					s = 8;
				} else if (roller < 60){
					s = 9;
				} else if (roller < 70){
					s = 14;
				} else if (roller < 90){
					s = 5;
				} else if(roller < 95){
					s = 3;
				} else if(roller < 99){
					s = 7;
				} else {
					s = 16;
				}
				
			} else {
				
				
				float roller = Random.value;
				roller = roller * 100;
				if(roller < 10){
					s = 17;
				} else if (roller < 30){
					s = 18;
				} else if (roller < 50){
					s = 8;
				} else if (roller < 60){
					s = 9;
				} else if (roller < 70){
					s = 14;
				} else if (roller < 90){
					s = 5;
				} else if(roller < 95){
					s = 3;
				} else if(roller < 99){
					s = 7;
				} else {
					s = 16;
				}
				
			}
		} else {
			
			// The s = 1 here is replaced right after by 11 or 10.
			if(parkcount < 40){
				s = 1;
				float roller = Random.value;
				roller = roller * 100;
				
				if(roller < 20){
					s = 11;
				} else { 
					s = 10;
				}
			} else if(parkcount < 80){
				float roller = Random.value;
				roller = roller * 100;
				
				if(roller < 20){
					s = 11;
				} else if(roller < 30){ 
					s = 10;
				} else { 
					s= 12;
				}
			} else if (parkcount < 120){
				float roller = Random.value;
				roller = roller * 100;
				
				if(roller < 20){
					s = 11;
				} else if (roller < 60){ 
					s = 12;
				} else {
					s = 13;
				}
				
			} else if (parkcount < 160){
				float roller = Random.value;
				roller = roller * 100;
				
				if(roller < 10){
					s = 11;
				} else if (roller < 30){ 
					s = 12;
				} else {
					s = 13;
				}
				
			} else if (parkcount < 200){
				float roller = Random.value;
				roller = roller * 100;
				
				if(roller < 10){
					s = 11;
				} else if (roller < 60){ 
					s = 13;
				} else {
					s = 15;
				}
				
				
			} else {
				float roller = Random.value;
				roller = roller * 100;
				
				if(roller < 5){
					s = 11;
				} else if (roller < 50){ 
					s = 13;
				} else {
					s = 15;
				}
				
			}
			
		}
		
		// Defaults for any stat a type branch below does not set.
		int aggression = -1;
		float maxhp = 2;
		float extradist = 0;
		float delay = 0f;
		bool gunhaver = false;
		
		float speedmod = 1f;
		float dph = 1f;
		
		
		
		// Types 1 to 16 form one chain, while 17 and 18 are separate checks. Each type code maps
		// to one prefab.
		if(s == 1){
			npc = sheep;
			
			aggression = -1;
			maxhp = 3;
			
			
			
		} else if (s == 2){
			
			npc = bear;
			aggression = 1;
			maxhp = 3;
			
		
		} else if (s == 3){
			
			
			npc = pig;
			aggression = 2;
			delay = 0.2f;
			maxhp = 2f;
			
			
		} else if (s == 4){
			
			
			npc = gunpig;
			aggression = 2;
			delay = 1f;
			maxhp = 2f;
			gunhaver = true;
			
			
		} else if (s == 5){
			npc = ostrich;
			aggression = 4;
			
			
			
			maxhp = 2f;
			speedmod = 3f;
			
			delay = 0.5f;
			
			
		} else if (s == 6){
			
			
			npc = bat;
			aggression = 1;
			
			
			maxhp = 3;
			
			
			extradist = 2;
			
		} else if (s == 7){
			
			
			npc = ballerbat;
			aggression = 1;
			
			
			maxhp = 3;
			extradist = 2;
			dph = 2f;
			
			
		} else if (s == 8){
			npc = boar;
			aggression = 1;
			
			
			maxhp = 4;
			
			
		} else if (s == 9){
			npc = rocketboar;
			aggression = 2;
			
			
			maxhp = 4;
			dph = 3f;
			
			gunhaver = true;
			
			delay = 0.9f;
			
		} else if (s == 10){
			
			
			npc = flamingo;
			aggression = 0;
			
			
			maxhp = 4;
			
			
			speedmod = 2.1f;
			
			
		} else if (s == 11){
			
			
			npc = duck;
			aggression = -1;
			
			
			maxhp = 1;
			
			
		} else if (s == 12){
			
			npc = beaver;
			aggression = 1;
			
			
			maxhp = 1;
			
			
			speedmod = 3;
			
		} else if (s == 13){
			
			
			npc = chainsawbeaver;
			aggression = 1;
			
			
			maxhp = 1;
			
			
			speedmod = 3;
			
			dph = 3f;
			
		} else if (s == 14){
			npc = lion;
			aggression = 4;
			
			
			maxhp = 10;
			
			
			speedmod = 1.5f;
			extradist = 2;
			
		} else if (s == 15){
			npc = crocodile;
			aggression = 3;
			
			
			maxhp = 3;
			
			
			speedmod = 1f;
			delay = 1.1f;
			dph = 2f;
			
			gunhaver = true;
			
		} else if (s == 16){
			
			npc = goat;
			aggression = -1;
			
			
			maxhp = 4;
			
			
			speedmod = 1.5f;
			
			
			
		}
		
		if(s == 17){
			npc = cyborg;
			aggression = 1;
			maxhp = 20;
			speedmod = 0.8f;
			dph = 5;
			
		}
		
		
		if(s == 18){
			npc = tridentlion;
			aggression = 4;
			
			
			maxhp = 10;
			
			
			speedmod = 1.5f;
			extradist = 2;
			
			dph = 4;
		}
		
		
		// Instantiated at the origin, so the offset below puts it at world x = parkcount * width.
		// Example: parkcount 10.75 with width 10 gives x = 107.5, and z = -0.5.
		GameObject animal = Instantiate(npc, new Vector3(0, 0, 0), npc.transform.rotation) as GameObject;
		
		
		animal.transform.parent = transform;
		
		
		animal.transform.position = animal.transform.position + new Vector3(parkcount * width, 0, -0.5f);
		
		// Types 1, 15 and 16 move a further 0.5 on z, to -1 in total. The s == 2 branch changes
		// nothing.
		if((s == 1) || (s == 15) || (s == 16)){
			
			animal.transform.position = animal.transform.position + new Vector3(0, 0, -0.5f);
			
		} else if(s == 2){
			
			
		}
		
		// Types with aggression 4 (5, 14 and 18) start 3 units higher.
		if(aggression == 4){
			
			animal.transform.position = animal.transform.position + new Vector3(0, 3, 0);
		}
		
		// maxhp is assigned before Maxouthp is called.
		animal.GetComponent<enemybob>().aggression = aggression;
		
		animal.GetComponent<enemybob>().type = s;
		
		animal.GetComponent<enemybob>().maxhp = maxhp;
		animal.GetComponent<enemybob>().Maxouthp();
		
		animal.GetComponent<enemybob>().extradistance = extradist;
		
		animal.GetComponent<enemybob>().sleuth = delay;
		
		animal.GetComponent<enemybob>().dph= dph;
		animal.GetComponent<enemybob>().speedmod = speedmod;
		
		animal.GetComponent<enemybob>().gunhaver = gunhaver;
		
	}
	
	/// <summary>
	/// Shares Spawnsequence's stat table with s fixed at 15, so only the crocodile branch runs. In
	/// this copy, types 4 and 8 would also get extradist 0.3.
	/// </summary>
	void Spawnenemyatstart(){
		
		// This method always spawns a crocodile at x = -7. Like Spawnsequence, it hands gunhaver on
		// to the enemy.
		int s = 15;
		
		int aggression = 0;
		float maxhp = 3;
		float extradist = 0;
		float delay = 0f;
		bool gunhaver = false;
		float speedmod = 1f;
		float dph = 1f;
		
		if(s == 1){
			npc = sheep;
			
			aggression = -1;
			maxhp = 3;
			
			
			
		} else if (s == 2){
			
			npc = bear;
			aggression = 1;
			maxhp = 3;
			
			
		} else if (s == 3){
			
			
			npc = pig;
			
			aggression = 2;
			delay = 0.2f;
			maxhp = 2f;
			
			
		} else if (s == 4){
			
			
			npc = gunpig;
			
			aggression = 2;
			delay = 1f;
			maxhp = 2f;
			gunhaver = true;
			extradist = 0.3f;
			
			
		} else if (s == 5){
			npc = ostrich;
			aggression = 4;
			
			
			
			maxhp = 2f;
			speedmod = 3f;
			
			delay = 0.5f;
			
			
		} else if (s == 6){
			
			
			npc = bat;
			
			aggression = 1;
			
			
			maxhp = 3;
			
			
			extradist = 2;
			
		} else if (s == 7){
			
			
			npc = ballerbat;
			
			aggression = 1;
			
			
			maxhp = 3;
			extradist = 2;
			dph = 2f;
			
			
		} else if (s == 8){
			npc = boar;
			aggression = 1;
			
			
			maxhp = 4;
			extradist = 0.3f;
			
			
		} else if (s == 9){
			npc = rocketboar;
			
			aggression = 2;
			
			
			maxhp = 4;
			dph = 3f;
			
			gunhaver = true;
			
			delay = 0.9f;
			
		} else if (s == 10){
			
			
			npc = flamingo;
			
			aggression = 0;
			
			
			maxhp = 4;
			
			
			speedmod = 2.1f;
			
			
		} else if (s == 11){
			
			
			npc = duck;
			aggression = -1;
			
			
			maxhp = 1;
			
			
		} else if (s == 12){
			
			npc = beaver;
			
			aggression = 1;
			
			
			maxhp = 1;
			
			
			speedmod = 3;
			
		} else if (s == 13){
			
			
			npc = chainsawbeaver;
			aggression = 1;
			
			
			maxhp = 1;
			
			
			speedmod = 3;
			
			dph = 3f;
			
		} else if (s == 14){
			npc = lion;
			
			aggression = 4;
			
			
			maxhp = 10;
			
			
			speedmod = 1.5f;
			extradist = 2;
			
			
		} else if (s == 15){
			npc = crocodile;
			
			aggression = 3;
			
			
			maxhp = 3;
			
			
			speedmod = 1f;
			delay = 1.1f;
			dph = 2f;
			
			gunhaver = true;
			
			
		} else if (s == 16){
			
			npc = goat;
			aggression = -1;
			
			
			maxhp = 4;
			
			
			speedmod = 1.5f;
			
			
			
		}
		if(s == 17){
			npc = cyborg;
			aggression = 1;
			maxhp = 20;
			speedmod = 0.8f;
			dph = 5;
			
		}
		
		
		if(s == 18){
			npc = tridentlion;
			aggression = 4;
			
			
			maxhp = 10;
			
			
			speedmod = 1.5f;
			extradist = 2;
			
			dph = 4;
		}
		GameObject animal = Instantiate(npc, new Vector3(0, 0, 0), npc.transform.rotation) as GameObject;
		
		
		animal.transform.parent = transform;
		
		
		animal.transform.position = animal.transform.position + new Vector3(-7f, 0, -0.5f);
		
		// Type 15 matches here, so the crocodile ends at z = -1.
		if((s == 1) || (s == 15) || (s == 16)){
			
			animal.transform.position = animal.transform.position + new Vector3(0, 0, -0.5f);
			
		} else if(s == 2){
			
			
		}
		
		if(aggression == 4){
			
			animal.transform.position = animal.transform.position + new Vector3(0, 3, 0);
		}
		
		animal.GetComponent<enemybob>().aggression = aggression;
		
		animal.GetComponent<enemybob>().type = s;
		
		animal.GetComponent<enemybob>().maxhp = maxhp;
		animal.GetComponent<enemybob>().Maxouthp();
		
		animal.GetComponent<enemybob>().extradistance = extradist;
		
		animal.GetComponent<enemybob>().sleuth = delay;
		
		animal.GetComponent<enemybob>().dph= dph;
		animal.GetComponent<enemybob>().speedmod = speedmod;
		
		animal.GetComponent<enemybob>().gunhaver = gunhaver;
		
	}
	
	// Update is called once per frame
	void Update () {
		
}
}
