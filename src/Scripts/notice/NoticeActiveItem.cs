/*
 * Fills an activity row's title, time and detail labels from a notice JSON entry.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class NoticeActiveItem : MonoBehaviour
{
    public UILabel titleLb;
    public UILabel timeLb;
    public Transform arrow;
    public UILabel detailLb;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Each value gets the NGUI color tag prefix, e.g. title Event becomes [EAE0B5]Event; yields
    /// once after all labels are set.
    /// </summary>
    public IEnumerator SetInfo(LitJson.JsonData data)
    {
        titleLb.text = string.Format("[{0}]" + data["title"].ToString(), "EAE0B5");
        timeLb.text = string.Format("[{0}]" + data["time"].ToString(), "EAE0B5");
        detailLb.text = string.Format("[{0}]" + data["url"].ToString(), "EAE0B5");
        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
