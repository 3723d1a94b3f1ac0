/*
 * Component exposing a public color list, editable in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ColorPick : MonoBehaviour
{
    public List<Color> SeasonColor = new List<Color>();
}
