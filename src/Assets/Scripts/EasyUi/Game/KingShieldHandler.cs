/*
 * Hosts the three king shield tabs. Start sets the tab captions, publishes this object as the
 * static instance, and fills the property and task panels once. onToggleBtnClick shows the panel
 * that matches the clicked tab's object name.
 */
using I10NLibrary.Extensions;
using UnityEngine;
using Y4;

public class KingShieldHandler : ExtendedMonoBehaviour
{
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;

    public UILabel BaseInfoLabel;
    public UILabel PropLabel;
    public UILabel KingTaskLabel;

    public static KingShieldHandler instance;

	void Start ()
	{
	    BaseInfoLabel.text = _("基础信息");
        PropLabel.text = _("属性加成");
        KingTaskLabel.text = _("王者任务");
	    instance = this;
        panel2.GetComponent<KingShieldPropPanel>().setData();
        panel3.GetComponent<ShieldTaskPanel>().setData();
		
	}

    /// <summary>
    /// Only the names "baseInfo", "prop" and "kingTask" are handled; any other name leaves the
    /// panels as they are.
    /// </summary>
    public void onToggleBtnClick(GameObject obj)
    {
        if (obj.name == "baseInfo")
        {
            panel1.SetActive(true);
            panel2.SetActive(false);
            panel3.SetActive(false);
        }
        else if (obj.name == "prop")
        {
            panel1.SetActive(false);
            panel2.SetActive(true);
            panel3.SetActive(false);

        }
        else if (obj.name == "kingTask")
        {
            panel1.SetActive(false);
            panel2.SetActive(false);
            panel3.SetActive(true);

        }
    }

	
}
