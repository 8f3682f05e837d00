// Small working replacement of 2D Toolkit's tk2dUIItem: a UI button object (only its transform is used).
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
}
