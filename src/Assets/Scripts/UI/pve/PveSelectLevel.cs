/*
 * Holds inspector fields for a level-selection view and private camera and layer state, with no
 * behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class PveSelectLevel : MonoBehaviour
{
    public List<PveLevel> levelList = new List<PveLevel>();
    public UILabel remainNumLbl;
    [System.NonSerialized]
    public int CPId;
    List<Camera> uiCamList = new List<Camera>();
    int layerMask;
    Camera cam;
}
