/*
 * Shows a two-tab notice panel fetched from UrlManager.NoticeUrl before moving on to the login
 * scene. Load downloads a JSON array, keeps its entries and opens the first tab; btnClick swaps
 * the visible view by moving the other one to (1000,1000) and fills each table once, splitting
 * entries by their type field. A repeating Check brings the panel to local origin once every
 * announcement row has finished loading. A failed download, or a click on the background, loads
 * the login scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using I10NLibrary.Extensions;


public class NoticeHandler : ExtendedMonoBehaviour
{

    public UILabel[] btnName;
    public List<GameObject> btnList;
    public List<GameObject> viewList;
    public UITable activeTable;
    public GameObject activeItem;
    public UITable noticeTable;
    public GameObject noticeItem;
    public GameObject bg;


    List<JsonData> itemJsonList;
    /// <summary>
    /// Holds only the NoticeItem rows created for noticeTable; Check waits on these.
    /// </summary>
    List<NoticeItem> activeList = new List<NoticeItem>();
    // Use this for initialization
    void Start()
    {
        btnName[0].text = "[EAE0B5]" + _("Activity");
        btnName[1].text = _("Activity");
        btnName[2].text = "[EAE0B5]" + _("Announcement");
        btnName[3].text = _("Announcement");
        for (int i = 0; i < btnList.Count; i++)
        {
            UIEventListener.Get(btnList[i]).onClick = btnClick;
        }
        UIEventListener.Get(bg).onClick = LoginHandler;
    }

    /// <summary>
    /// An empty list counts as complete, so with no announcement rows the panel moves into view on
    /// the first check, one second after Load starts.
    /// </summary>
    void Check()
    {
        bool complate = true;
        for (int i = 0; i < activeList.Count; i++)
        {
            if (!activeList[i].loadComplete)
            {
                complate = false;
                break;
            }
        }
        if (complate)
        {
            if (transform.localPosition.y != 0)
            {
                transform.localPosition = new Vector3(0, 0, 0);
            }
        }
    }
    public IEnumerator Load()
    {
        // Check first runs after 1 s and then every 0.5 s.
        InvokeRepeating("Check", 1.0f, 0.5f);
        string url = UrlManager.NoticeUrl;
        WWW noticeWww = new WWW(url);
        yield return noticeWww;

        if (noticeWww.error == null)
        {
            JsonData noJosn = LitJson.JsonMapper.ToObject(noticeWww.text);
            itemJsonList = new List<JsonData>();
            // A non-array response leaves the list empty, so both tabs open with no rows.
            if (noJosn.IsArray)
            {
                for (int i = 0; i < noJosn.Count; i++)
                {
                    itemJsonList.Add(noJosn[i]);
                }
            }
            // btnList[0] takes the non-1 branch of btnClick, so noticeTable is built first.
            btnClick(btnList[0]);
        }
        else
        {
            LoginHandler(null);
        }
    }

    void LoginHandler(GameObject go)
    {
        Application.LoadLevel("login");
    }
    void btnClick(GameObject go)
    {
        // Index 1 shows viewList[1] and fills activeTable; any other listed button shows
        // viewList[0] and fills noticeTable. A table that already has children is not rebuilt, so
        // each tab is populated once.
        int i = btnList.IndexOf(go);
        if (i == -1) return;
        if (i == 1)
        {
            viewList[1].transform.localPosition = new Vector3(0, 0, 0);
            viewList[0].transform.localPosition = new Vector3(1000, 1000, 0);
            if (activeTable.transform.childCount > 0) return;
            StartCoroutine(LoadItem(1));
        }
        else
        {
            viewList[1].transform.localPosition = new Vector3(1000, 1000, 0);
            viewList[0].transform.localPosition = new Vector3(0, 0, 0);
            if (noticeTable.transform.childCount > 0) return;
            StartCoroutine(LoadItem(2));
        }
    }

    /// <summary>
    /// Type 1 builds NoticeActiveItem rows for entries whose type is not "2"; otherwise NoticeItem
    /// rows for entries whose type is not "1", so an entry with any other type value, such as "3",
    /// appears in both tabs.
    /// </summary>
    IEnumerator LoadItem(int type)
    {
        if (type == 1)
        {
            for (int i = 0; i < itemJsonList.Count; i++)
            {
                if (itemJsonList[i]["type"].ToString() == "2")
                {
                    continue;
                }
                GameObject gam = NGUITools.AddChild(activeTable.gameObject, activeItem);
                NoticeActiveItem item = gam.GetComponent<NoticeActiveItem>();
                StartCoroutine(item.SetInfo(itemJsonList[i]));
            }

            activeTable.Reposition();
        }
        else
        {

            for (int i = 0; i < itemJsonList.Count; i++)
            {
                if (itemJsonList[i]["type"].ToString() == "1")
                {
                    continue;
                }
                GameObject gam = NGUITools.AddChild(noticeTable.gameObject, noticeItem);
                NoticeItem item = gam.GetComponent<NoticeItem>();
                // Registered so Check waits for this row's loadComplete.
                activeList.Add(item);
                StartCoroutine(item.SetInfo(itemJsonList[i]));
            }

            noticeTable.Reposition();
        }
        yield return 0;
    }
}
