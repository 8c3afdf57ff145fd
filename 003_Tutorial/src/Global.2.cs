using UnityEngine;

public class Global : MonoBehaviour
{
}
