using UnityEngine;
using System.Collections.Generic;

public class TestStarter : MonoBehaviour
{

    public List<int> heroIds;

    public List<int> npcIds;

    public int kaerSkillID = 1;

    public GameObject testUI;

    void OnEnable()
    {
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }




}
