/*
 * Component that holds an optional color, which is null when no color is stored.
 */
using UnityEngine;

public class ChangeAlpha : MonoBehaviour
{
	public Color? OriginColor;
}
