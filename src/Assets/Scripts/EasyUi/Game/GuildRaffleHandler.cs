/*
 * Switches between two raffle panels. The general button shows panel1 and the senior button shows
 * panel2, each hiding the other panel. Each then calls setRaffleBtnInfo on the panel it shows,
 * passing 1 for general and 2 for senior.
 */
using I10NLibrary.Extensions;
using UnityEngine;
public class GuildRaffleHandler : ExtendedMonoBehaviour
{

    public GameObject panel1;
    public GameObject panel2;

    public GameObject generalBtn_OnClick;
    public GameObject seniorBtn_OnClick;

    private void Start()
    {
        UIEventListener.Get(generalBtn_OnClick).onClick = GeneralOnClick;
        generalBtn_OnClick.transform.FindChild("Label").GetComponent<UILabel>().text = _("普通抽奖");

        UIEventListener.Get(seniorBtn_OnClick).onClick = SeniorOnClick;
        seniorBtn_OnClick.transform.FindChild("Label").GetComponent<UILabel>().text = _("高级抽奖");
    }

    private void GeneralOnClick(GameObject go)
    {
        panel1.SetActive(true);
        panel1.GetComponent<RafflePanel>().setRaffleBtnInfo(1);
        panel2.SetActive(false);
    }

    private void SeniorOnClick(GameObject go)
    {
        panel1.SetActive(false);
        panel2.SetActive(true);
        panel2.GetComponent<RafflePanel>().setRaffleBtnInfo(2);
    }



}
