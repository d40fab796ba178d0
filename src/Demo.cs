using UnityEngine;

public class Demo : MonoBehaviour
{
}
