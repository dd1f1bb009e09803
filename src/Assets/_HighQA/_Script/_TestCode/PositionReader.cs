using UnityEngine;

public class PositionReader : MonoBehaviour
{
    private SceneMonsterPos monsterPos;

    // Use this for initialization
    void Start()
    {
    }
    public void readPosInfo()
    {
    }

}
