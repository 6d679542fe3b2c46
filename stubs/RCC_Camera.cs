// Stand-in for the camera script of an outside car-controller asset, which can't be had here.
// LevelController only turns it off, so an empty behaviour is all it needs.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
}
