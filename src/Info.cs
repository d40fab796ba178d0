/*
 * Shows the manager's Gameplay hp as "HP = n" each frame.
 */
using UnityEngine;

public class Info : MonoBehaviour
{
    public GameObject manager;
    void Update()
    {
        gameObject.GetComponent<GUIText>().text = ("HP = " + manager.GetComponent<Gameplay>().hp.ToString());
    }
}
