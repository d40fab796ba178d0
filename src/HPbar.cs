/*
 * Animates seven named child pieces of an HP display up and down. Start finds the children by
 * name, stores each resting height and lifts the last three by 5 units. HPdown, HPup and
 * Resethealth only set per-piece target flags, and FixedUpdate eases each piece toward its target
 * every physics step. Changing the index 6 piece flips the other six and calls Swag or Swagoff on
 * the player's Bob.
 */
using UnityEngine;

public class HPbar : MonoBehaviour
{
    private GameObject S;
    private GameObject W;
    private GameObject A;
    private GameObject G1;
    private GameObject G2;
    private GameObject E;
    private GameObject Swagger;
    private GameObject[] Allpieces;
    public GameObject player;
    /// <summary>
    /// Per-piece target: 1 eases to the resting height, -1 to 5 units above it; indexes match
    /// Allpieces.
    /// </summary>
    private int[] rising;
    private float[] restheights;

    void Start()
    {
        foreach (Transform child in transform)
        {
            if (child.name == "S")
            {
                S = child.gameObject;
            }
            else if (child.name == "W")
            {
                W = child.gameObject;
            }
            else if (child.name == "A")
            {
                A = child.gameObject;
            }
            else if (child.name == "G1")
            {
                G1 = child.gameObject;
            }
            else if (child.name == "G2")
            {
                G2 = child.gameObject;
            }
            else if (child.name == "E")
            {
                E = child.gameObject;
            }
            else if (child.name == "SWAGGER")
            {
                Swagger = child.gameObject;
            }
        }
        // All seven children must exist, or reading their positions on the next lines throws.
        Allpieces = new GameObject[] { S, W, A, G1, G2, E, Swagger }; 
        rising = new int[] { 1, 1, 1, 1, -1, -1, -1 };
        restheights = new float[] {S.transform.position.y, W.transform.position.y, A.transform.position.y, G1.transform.position.y, G2.transform.position.y, E.transform.position.y, Swagger.transform.position.y };
        // Puts these three where their initial -1 flags aim, so they start raised.
        G2.transform.position = G2.transform.position + new Vector3(0, 5, 0);
        E.transform.position = E.transform.position + new Vector3(0, 5, 0);
        Swagger.transform.position = Swagger.transform.position + new Vector3(0, 5, 0);
    }

    public void HPdown(int newhp)
    {
        print(newhp);
        // newhp must be 0 to 6, since it indexes the seven pieces.
        rising[newhp] = -1;
        if (newhp == 6)
        {
            rising[0] = 1; rising[1] = 1; rising[2] = 1; rising[3] = 1; rising[4] = 1; rising[5] = 1;
            player.GetComponent<Bob>().Swagoff();
        }
        print("Hp just went down");
    }

    public void HPup(int newhp)
    {
        print(newhp);
        // Shifted down by one, so an argument of 7 targets the index 6 piece.
        newhp--;
        rising[newhp] = 1;
        if (newhp == 6)
        {
            rising[0] = -1; rising[1] = -1; rising[2] = -1; rising[3] = -1; rising[4] = -1; rising[5] = -1;
            player.GetComponent<Bob>().Swag();
        }
        print("Hp just went down");
    }

    public void Resethealth() {
        rising[0] = 1;
        rising[1] = 1;
        rising[2] = 1;
        rising[3] = 1;
        rising[4] = -1;
        rising[5] = -1;
        rising[6] = -1;
    }

    void FixedUpdate()
    {
        for (int i = 0; i < Allpieces.Length; i++)
            if (rising[i] == -1)
            {
               // Closes 5% of the remaining gap each step: with a resting height of 0 and current
               // 0, it moves +0.25 and then +0.2375, nearing 5 without reaching it.
               Allpieces[i].transform.position = Allpieces[i].transform.position + new Vector3(0, (restheights[i] + 5.0f - Allpieces[i].transform.position.y) * 0.05f, 0);
            }
            else if (rising[i] == 1)
            {
                Allpieces[i].transform.position = Allpieces[i].transform.position + new Vector3(0, (restheights[i] - Allpieces[i].transform.position.y) * 0.05f, 0);
            }
    }

    void Update()
    {
        
    }
}
